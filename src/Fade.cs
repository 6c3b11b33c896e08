using UnityEngine;
using DG.Tweening;

/// <summary>
/// The black cover that starts the ending: it fades in, then hands on to the white splash.
/// </summary>
public class Fade : MonoBehaviour {
	public WhiteSplash splash;
	void Start () {
		GetComponent<SpriteRenderer> ().material.color = new Color (1, 1, 1, 0);
	}
	public void FadePlease () {
		GetComponent<SpriteRenderer> ().material.DOColor (new Color (1, 1, 1, 1), 2f).OnComplete (splash.MakeSplash);
	}
	/// <summary>
	/// A run resumed at the ending covers the scene at once, with no slow fade.
	/// </summary>
	public void FadePlease2 () {
		GetComponent<SpriteRenderer> ().material.color = new Color (1, 1, 1, 1);
		splash.MakeSplash ();
	}
}
