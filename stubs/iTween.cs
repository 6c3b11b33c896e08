// Stand-in for iTween: no registry serves it. Only ValueTo, MoveTo and Stop, run on the same
// frame steps as the DOTween stand-in.
using System;
using System.Collections;
using DG.Tweening;
using UnityEngine;

public class iTween {
	public enum EaseType { easeInSine, easeOutSine }

	/// <summary>Pairs of key and value; keys are matched whatever their case.</summary>
	public static Hashtable Hash (params object[] args) {
		Hashtable table = new Hashtable (StringComparer.OrdinalIgnoreCase);
		for (int i = 0; i < args.Length; i += 2)
			table[args[i]] = args[i + 1];
		return table;
	}

	/// <summary>Sends "onupdate" the eased value each frame, to "onupdatetarget" or else the target.</summary>
	public static void ValueTo (GameObject target, Hashtable args) {
		float from = Convert.ToSingle (args["from"]), to = Convert.ToSingle (args["to"]);
		GameObject updateTarget = (GameObject)(args["onupdatetarget"] ?? target);
		Add (target, args, () => { }, t => updateTarget.SendMessage ((string)args["onupdate"], Tweener.Lerp (from, to, t)));
	}

	/// <summary>Moves the target's world y to "y".</summary>
	public static void MoveTo (GameObject target, Hashtable args) {
		float from = 0, to = Convert.ToSingle (args["y"]);
		Add (target, args, () => from = target.transform.position.y, t => {
			Vector3 p = target.transform.position;
			target.transform.position = new Vector3 (p.x, Tweener.Lerp (from, to, t), p.z);
		});
	}

	/// <summary>Eases over "time" seconds, then sends "oncomplete" to "oncompletetarget" or else the target.</summary>
	static void Add (GameObject target, Hashtable args, Action begin, Action<float> apply) {
		bool easeIn = (EaseType)args["easetype"] == EaseType.easeInSine;
		Tweener tween = new Tweener (Convert.ToSingle (args["time"]), begin,
			t => apply (easeIn ? 1 - (float)Math.Cos (t * Math.PI / 2) : (float)Math.Sin (t * Math.PI / 2)));
		tween.owner = target;
		if (args["oncomplete"] != null) {
			GameObject completeTarget = (GameObject)(args["oncompletetarget"] ?? target);
			tween.OnComplete (() => completeTarget.SendMessage ((string)args["oncomplete"]));
		}
	}

	/// <summary>Ends the iTween tweens that run on the target.</summary>
	public static void Stop (GameObject target) {
		foreach (Tweener tween in Tweener.all)
			if (tween.owner == target)
				tween.killed = true;
	}
}
