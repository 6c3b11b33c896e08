// The start: does the engine's part for the scripts in src/. It builds the scene of shared/scene.md
// in code, loads PlayerPrefs, then plays typed commands, one a line, in frames of 1/60 s, and
// saves PlayerPrefs at the end of the input.
using System;
using System.Globalization;
using System.IO;
using System.Reflection;
using UnityEngine;

public static class Play {
	/// <summary>
	/// play [prefs file] [test]: PlayerPrefs are kept in the file (PlayerPrefs.txt where none is
	/// given); "test" starts GoldenNumbers in its Test mode.
	/// </summary>
	public static void Main (string[] args) {
		PlayerPrefs.Load (args.Length > 0 ? args [0] : "PlayerPrefs.txt");
		Build (args.Length > 1 && args [1] == "test");
		string line;
		while ((line = Console.In.ReadLine ()) != null)
			Command (line, Console.Out);
		PlayerPrefs.Save ();
	}

	public static void Command (string line, TextWriter output) {
		string[] words = line.Split (' ', StringSplitOptions.RemoveEmptyEntries);
		switch (words.Length == 0 ? "" : words [0]) {
		case "tap":
			Press (words [1], 0, output);
			break;
		case "drag":
			Press (words [1], float.Parse (words [2], CultureInfo.InvariantCulture), output);
			break;
		case "wait":
			for (int i = int.Parse (words [1]); i > 0; i--)
				Engine.Frame ();
			break;
		case "show":
			Show (words [1], output);
			break;
		default:
			output.WriteLine ("commands: tap NAME, drag NAME DY, wait N, show NAME");
			break;
		}
	}

	/// <summary>
	/// The pointer goes down on the object, moves dy pixels up over the held frames (one for a tap,
	/// five for a drag), then goes up. Only an active object with an enabled BoxCollider2D is hit.
	/// </summary>
	static void Press (string name, float dy, TextWriter output) {
		GameObject target = GameObject.Find (name);
		BoxCollider2D collider = target == null ? null : target.GetComponent<BoxCollider2D> ();
		if (collider == null || !collider.enabled) {
			output.WriteLine (name + ": nothing was hit");
			return;
		}
		Input.mousePosition = Camera.main.WorldToScreenPoint (target.transform.position);
		Input.held = true;
		target.SendMessage ("OnMouseEnter");
		target.SendMessage ("OnMouseDown");
		int frames = dy == 0 ? 1 : 5;
		for (int i = 0; i < frames; i++) {
			Input.mousePosition.y += dy / frames;
			Engine.Frame ();
		}
		Input.held = false;
		target.SendMessage ("OnMouseUp");
		target.SendMessage ("OnMouseExit");
	}

	/// <summary>
	/// Prints the object and everything under it, one a line: active or not, position, sprite and
	/// colour, and what its Animator, ParticleSystem or AudioSource plays.
	/// </summary>
	static void Show (string name, TextWriter output) {
		GameObject go = FindAny (name);
		if (go == null)
			output.WriteLine (name + ": no such object");
		else
			Describe (go.transform, "", output);
	}

	/// <summary>The first object of the scene with this name, active or not.</summary>
	public static GameObject FindAny (string name) {
		foreach (GameObject go in Engine.All (false))
			if (go.name == name)
				return go;
		return null;
	}

	static void Describe (Transform t, string indent, TextWriter output) {
		GameObject go = t.gameObject;
		string line = indent + go.name + (go.activeSelf ? " active " : " inactive ") + t.position;
		SpriteRenderer renderer = go.GetComponent<SpriteRenderer> ();
		if (renderer != null)
			line += " sprite " + (renderer.sprite == null ? "none" : renderer.sprite.name) + (renderer.enabled ? "" : " hidden") + " colour " + renderer.material.color;
		Animator animator = go.GetComponent<Animator> ();
		if (animator != null)
			line += FormattableString.Invariant ($" animator {animator.state ?? "idle"} speed {animator.speed:0.##}");
		ParticleSystem particles = go.GetComponent<ParticleSystem> ();
		if (particles != null)
			line += particles.isPlaying ? " particles playing" : " particles still";
		AudioSource audio = go.GetComponent<AudioSource> ();
		if (audio != null)
			line += (audio.isPlaying ? " sound played" : " sound silent") + FormattableString.Invariant ($" volume {audio.volume:0.##}");
		output.WriteLine (line);
		for (int i = 0; i < t.childCount; i++)
			Describe (t.GetChild (i), indent + "  ", output);
	}

	/// <summary>
	/// Builds the scene in the order of shared/scene.md (Menu before CurrentStats before
	/// UpgradeButton) and runs its first frame, in which every Start runs.
	/// </summary>
	public static void Build (bool test) {
		Engine.Reset ();
		Make ("MainCamera", null, 0, 0, -10).AddComponent<Camera> ();

		GameObject menu = Sprited ("Menu", null, -1.3f, 0.8f);
		menu.AddComponent<menuHandler> ();
		menu.AddComponent<BoxCollider2D> ();
		menu.AddComponent<AudioSource> ();

		GoldenNumbers stats = Art (Make ("CurrentStats", null, 0, 0, 0).AddComponent<GoldenNumbers> ());
		stats.Test = test;
		stats.ArrayOfDigRates = new int[] { 1, 2, 3, 4, 5, 6, 8, 10, 12, 15, 18, 22, 26, 30, 35, 40, 50, 60 };
		stats.ArrayOfUpgradeCosts = new int[] { 10, 25, 30, 40, 50, 60, 80, 100, 130, 160, 200, 250, 300, 380, 460, 550, 650, 750 };
		GameObject prefab = Make ("NumFieldTapped", null, 0, 0, 0);
		Art (prefab.AddComponent<NumField> ());
		prefab.AddComponent<Rigidbody2D> ();
		Row ("Tapped", prefab.transform, 0);
		Engine.roots.Remove (prefab);
		stats.NumFieldTapped = prefab;
		Row ("Digit", null, 0.85f);
		Row ("Dig", null, 0.7f);

		GameObject button = Sprited ("UpgradeButton", null, 1.3f, -0.8f);
		Art (button.AddComponent<UpgradeBtn> ());
		button.AddComponent<AudioSource> ();
		button.AddComponent<BoxCollider2D> ();
		Sprited ("UpgradeIcon", button.transform, 0, 0);

		Sprited ("FirstWords1", null, 0, 0.3f).AddComponent<FirstWordSript1> ();
		Sprited ("FirstArrow", null, 0, 0.1f).AddComponent<FirstWordSript1> ();
		Sprited ("FirstWords2", null, 0, 0.3f).AddComponent<FirstWordSript2> ();
		Sprited ("FirstWords3", null, 0, 0.3f).AddComponent<FirstWordSript3> ();

		GameObject list = Make ("UpgradesList_popup", null, 2, -0.08f, -20);
		list.AddComponent<UIpositions> ().element = UIpositions.Element.UpgradesList;
		Transform container = Make ("DragContainer", list.transform, 0, 0.78f, 0).transform;
		Make ("ListHead", container, 0, 0, 0);
		for (int i = 0; i < 18; i++) {
			GameObject tab = Sprited ("Tab" + i, container, 0, -0.3f * i);
			TabTap tabTap = Art (tab.AddComponent<TabTap> ());
			tabTap.detailsIndex = i;
			// Sections are the one-time upgrades; one tab in each later group is a star.
			tabTap.typeOfTab = i == 1 || i == 5 || i == 11 || i == 17 ? 1 : i % 6 == 4 ? 2 : 0;
			tab.AddComponent<BoxCollider2D> ();
			Row ("Growth", Make ("TabGrowth", tab.transform, 0, -0.05f, 0).transform, 0);
			foreach (string part in new string[] { "TabNote", "TabTitle", "TabLock", "TabFrame" })
				Sprited (part, tab.transform, 0, 0);
		}

		GameObject details = Make ("UpgradesDetails_popup", null, 2, -0.08f, -20);
		Art (details.AddComponent<DetailedUpgradeScript> ());
		details.AddComponent<UIpositions> ().element = UIpositions.Element.UpgradesDetails;
		details.AddComponent<AudioSource> ();
		Row ("Rate", Make ("DigRate", details.transform, 0, 0.2f, 0).transform, 0);
		Transform cost = Make ("Cost", details.transform, 0, -0.2f, 0).transform;
		Row ("Cost", cost, 0);
		for (int i = 0; i < 7; i++)
			cost.GetChild (i).gameObject.AddComponent<bomjBlink> ();
		Sprited ("BuyBar", details.transform, 0, -0.4f).transform.localScale = new Vector3 (0, 1, 1);
		foreach (string part in new string[] { "MaxedSign", "RateLabel", "LevelOnes", "LevelTens", "LevelLabel", "Title", "CostLabel",
			"BuyButton", "UnlockButton", "Detail", "Picture", "SpecialPicture" })
			Sprited (part, details.transform, 0, 0);
		foreach (int i in new int[] { 10, 11 }) {
			details.transform.GetChild (i).gameObject.AddComponent<LevelUpButton> ();
			details.transform.GetChild (i).gameObject.AddComponent<BoxCollider2D> ();
		}
		GameObject.Find ("Detail").AddComponent<AudioSource> ();

		GameObject menuPopup = Make ("Menu_popup", null, 2, -0.08f, -20);
		menuPopup.AddComponent<UIpositions> ();
		GameObject donate = Sprited ("DonateButton", menuPopup.transform, 0, 0);
		donate.AddComponent<goToDonate> ();
		donate.AddComponent<AudioSource> ();
		donate.AddComponent<BoxCollider2D> ();
		Make ("Donate_popup", null, 2, -0.08f, -20).AddComponent<UIpositions> ();

		foreach (string name in new string[] { "AD", "BlackScreen", "Planet", "Planet0", "FinalWords0", "FinalWords", "FinalWords2" })
			Sprited (name, null, 0, 0);
		foreach (string name in new string[] { "Planet", "FinalWords", "FinalWords2" })
			GameObject.Find (name).GetComponent<SpriteRenderer> ().enabled = false;
		Make ("DotsAnim", null, 0, 0, 0);
		Make ("Glowing", null, 0, 0, 0).AddComponent<ParticleSystem> ();
		Make ("Glowing2", null, 0, 0, 0).AddComponent<ParticleSystem> ();
		GameObject splash = Sprited ("WhiteSplash", null, 0, 0);
		splash.AddComponent<WhiteSplash> ();
		splash.AddComponent<AudioSource> ();
		Sprited ("Black", null, 0, 0).AddComponent<Fade> ().splash = splash.GetComponent<WhiteSplash> ();

		// One TapHand for each stateB; 2 and 3 play particles on child 1, 4 on child 4.
		string[] hands = { "Station", "Paw", "Rotor", "Sparks", "Antennas" };
		for (int i = 0; i < 5; i++) {
			GameObject hand = Make (hands [i], null, -1 + 0.5f * i, -0.5f, 0);
			hand.AddComponent<TapHand> ().stateB = i;
			hand.AddComponent<Animator> ();
			hand.AddComponent<BoxCollider2D> ();
			int particles = i == 4 ? 4 : i >= 2 ? 1 : -1;
			for (int c = 0; c <= particles; c++) {
				GameObject part = Make (hands [i] + "Part" + c, hand.transform, 0, 0, 0);
				if (c == particles)
					part.AddComponent<ParticleSystem> ();
			}
		}
		Engine.Frame ();
	}

	static GameObject Make (string name, Transform parent, float x, float y, float z) {
		GameObject go = new GameObject (name);
		go.transform.parent = parent;
		go.transform.localPosition = new Vector3 (x, y, z);
		return go;
	}

	/// <summary>An object with a SpriteRenderer whose blank sprite is named after it.</summary>
	static GameObject Sprited (string name, Transform parent, float x, float y) {
		GameObject go = Make (name, parent, x, y, 0);
		go.AddComponent<SpriteRenderer> ().sprite = new Sprite { name = name };
		return go;
	}

	/// <summary>Seven digit sprites, PREFIX0 (units) to PREFIX6, right to left.</summary>
	static void Row (string prefix, Transform parent, float y) {
		for (int i = 0; i < 7; i++)
			Sprited (prefix + i, parent, 0.3f - 0.1f * i, y);
	}

	/// <summary>Fills each Sprite field of the script with a blank sprite named after the field, as
	/// the editor would hold the art.</summary>
	static T Art<T> (T script) where T : MonoBehaviour {
		foreach (FieldInfo field in typeof (T).GetFields ()) {
			if (field.FieldType == typeof (Sprite))
				field.SetValue (script, new Sprite { name = field.Name });
			if (field.GetValue (script) is Sprite[] sprites)
				for (int i = 0; i < sprites.Length; i++)
					sprites [i] = new Sprite { name = field.Name + i };
		}
		return script;
	}
}
