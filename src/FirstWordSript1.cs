using UnityEngine;
using DG.Tweening;

/// <summary>
/// The first tutorial words and arrow: seen from the start, faded out once 20 gold is dug.
/// </summary>
public class FirstWordSript1 : MonoBehaviour {
	public void Hide () {
		GetComponent<SpriteRenderer> ().material.DOColor (new Color (1, 1, 1, 0), 0.5f);
	}
}
