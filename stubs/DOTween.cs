// Stand-in for DOTween: no registry serves it. Only the tweens the scripts start, moving each value
// in a straight line from where it stands to its target.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening {
	public delegate void TweenCallback ();

	/// <summary>Moves a value from where it stands, when its delay is over, to its target over its
	/// duration, one step a frame; then calls OnComplete.</summary>
	public class Tweener {
		internal static List<Tweener> all = new List<Tweener> ();
		/// <summary>The object an iTween tween runs on; null for DOTween's.</summary>
		internal GameObject owner;
		internal bool killed;
		float duration, delay, elapsed;
		bool begun;
		Action begin;
		Action<float> apply;
		TweenCallback complete;

		internal Tweener (float duration, Action begin, Action<float> apply) {
			this.duration = duration;
			this.begin = begin;
			this.apply = apply;
			all.Add (this);
		}
		public Tweener OnComplete (TweenCallback action) { complete = action; return this; }
		public Tweener SetDelay (float delay) { this.delay = delay; return this; }

		internal static void Step (float dt) {
			foreach (Tweener tween in all.ToArray ())
				if (!tween.killed)
					tween.Advance (dt);
			all.RemoveAll (tween => tween.killed);
		}
		void Advance (float dt) {
			elapsed += dt;
			if (elapsed < delay)
				return;
			if (!begun) {
				begun = true;
				begin ();
			}
			float t = duration > 0 ? Math.Min (1, (elapsed - delay) / duration) : 1;
			apply (t);
			if (t >= 1) {
				killed = true;
				if (complete != null)
					complete ();
			}
		}
		internal static float Lerp (float from, float to, float t) { return from + (to - from) * t; }
	}

	public static class ShortcutExtensions {
		public static Tweener DOColor (this Material target, Color endValue, float duration) {
			Color from = target.color;
			return new Tweener (duration, () => from = target.color, t => target.color = new Color (Tweener.Lerp (from.r, endValue.r, t),
				Tweener.Lerp (from.g, endValue.g, t), Tweener.Lerp (from.b, endValue.b, t), Tweener.Lerp (from.a, endValue.a, t)));
		}
		public static Tweener DOMove (this Transform target, Vector3 endValue, float duration) {
			Vector3 from = target.position;
			return new Tweener (duration, () => from = target.position, t => target.position = new Vector3 (Tweener.Lerp (from.x, endValue.x, t),
				Tweener.Lerp (from.y, endValue.y, t), Tweener.Lerp (from.z, endValue.z, t)));
		}
		public static Tweener DOScale (this Transform target, Vector3 endValue, float duration) {
			Vector3 from = target.localScale;
			return new Tweener (duration, () => from = target.localScale, t => target.localScale = new Vector3 (Tweener.Lerp (from.x, endValue.x, t),
				Tweener.Lerp (from.y, endValue.y, t), Tweener.Lerp (from.z, endValue.z, t)));
		}
		/// <summary>Moves the camera off its place by up to strength, less as the shake ends, and puts
		/// it back at the end; vibrato and randomness are not modelled.</summary>
		public static Tweener DOShakePosition (this Camera target, float duration, float strength, int vibrato, float randomness) {
			Vector3 from = target.transform.localPosition;
			return new Tweener (duration, () => from = target.transform.localPosition, t => target.transform.localPosition = t >= 1 ? from :
				new Vector3 (from.x + UnityEngine.Random.Range (-strength, strength) * (1 - t), from.y + UnityEngine.Random.Range (-strength, strength) * (1 - t), from.z));
		}
		public static Tweener DOFade (this AudioSource target, float endValue, float duration) {
			float from = target.volume;
			return new Tweener (duration, () => from = target.volume, t => target.volume = Tweener.Lerp (from, endValue, t));
		}
	}
}
