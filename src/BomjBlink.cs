/*
 * Flashes the sprite by fading its material to 30% alpha and back, with each tween's completion
 * callback starting the next.
 */
using UnityEngine;
using DG.Tweening;

public class bomjBlink : MonoBehaviour {
	int counter;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	public void blink () {
		gameObject.GetComponent<SpriteRenderer> ().material.DOColor (new Color (1, 1, 1, 0.3f), 0.09f).OnComplete(blinkBack);
	}
	public void blinkBack(){
		// counter makes one blink call dim twice: the first callback (1) restores and dims again,
		// and the second (2) restores and resets counter to 0.
		counter++;
		if (counter < 2) {
			gameObject.GetComponent<SpriteRenderer> ().material.DOColor (new Color (1, 1, 1, 1), 0.09f).OnComplete(blink);
		} else {
			gameObject.GetComponent<SpriteRenderer> ().material.DOColor (new Color (1, 1, 1, 1), 0.09f);
			counter = 0;
		}
	}
}
