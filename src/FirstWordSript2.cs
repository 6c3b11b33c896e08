using UnityEngine;
using DG.Tweening;

/// <summary>
/// Tutorial words that start unseen and fade in when Show() is called.
/// </summary>
public class FirstWordSript2 : MonoBehaviour {
	void Start () {
		GetComponent<SpriteRenderer> ().material.color = new Color (1, 1, 1, 0);
	}
	public void Show () {
		GetComponent<SpriteRenderer> ().material.DOColor (new Color (1, 1, 1, 1), 0.5f);
	}
}
