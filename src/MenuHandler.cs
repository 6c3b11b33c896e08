/*
 * Drives a corner menu button that opens and closes the menu popup, reading and setting the
 * upgrade button's State string so both buttons agree on which screen is open. The button starts
 * invisible and unclickable. Start reveals it at once when saved progress shows the opening is
 * over; otherwise Show reveals it later.
 */
using UnityEngine;
using DG.Tweening;

public class menuHandler : MonoBehaviour {
	GameObject upgrade_btn;
	GameObject menu_popup;
	public bool startOfGame = true;
	// Use this for initialization
	void Start () {
		// Puts the button one-fifteenth of the screen width in from the left and top edges, 100
		// units in front of the camera; on a 1500 px wide screen that is 100 px in.
		transform.position = Camera.main.ScreenToWorldPoint (new Vector3(Camera.main.pixelWidth/15f, Camera.main.pixelHeight - Camera.main.pixelWidth/15f, 100));
		upgrade_btn = GameObject.Find ("UpgradeButton");
		menu_popup = GameObject.Find ("Menu_popup");
		GetComponent<BoxCollider2D> ().enabled = false;
		GetComponent<SpriteRenderer>().material.color = new Color(1, 1, 1, 0);
		// A saved progress of 0–500 with a FirstRun value other than 0, or exactly 668, counts as
		// a resumed game; missing keys read as 0.
		if (PlayerPrefs.GetInt ("StagePrograess") >= 0 && PlayerPrefs.GetInt("StagePrograess") <= 500 && PlayerPrefs.GetInt("FirstRun") != 0) {
			startOfGame = false;
			ShowFast ();
		}
		if (PlayerPrefs.GetInt ("StagePrograess") == 668) {
			startOfGame = false;
			ShowFast ();
		}
	}

	// Update is called once per frame
	void Update () {
		
	}
	void ShowFast(){
		gameObject.GetComponent<SpriteRenderer> ().material.DOColor (new Color (1, 1, 1, 1), 0.5f);
		GetComponent<BoxCollider2D> ().enabled = true;
	}
	void OnMouseUp(){
		// In any other State (list, details, donate) the release does nothing, so the menu can't
		// be toggled while those screens are open.
		switch (upgrade_btn.GetComponent<UpgradeBtn>().State) {
		case "Menu":
			upgrade_btn.GetComponent<UpgradeBtn> ().ToTheRegularState ();
			menu_popup.GetComponent<UIpositions> ().goRight ();
			GetComponent<SpriteRenderer> ().material.color = new Color (1, 1, 1, 1);
			break;
		case "Regular":
			upgrade_btn.GetComponent<UpgradeBtn> ().ToTheMenuState ();
			menu_popup.GetComponent<UIpositions> ().goMid ();
			GetComponent<SpriteRenderer> ().material.color = new Color (1, 1, 1, 1);
			break;
		}
	}
	void OnMouseDown(){
		if (upgrade_btn.GetComponent<UpgradeBtn> ().State == "Regular" || upgrade_btn.GetComponent<UpgradeBtn> ().State == "Menu") {
			GetComponent<AudioSource> ().Play ();
			// During the opening the press still plays the sound, but the sprite is not dimmed.
			if (!startOfGame) {
				GetComponent<SpriteRenderer> ().material.color = new Color (1, 1, 1, 0.5f);
			}
		}
	}
	public void Show(){
		startOfGame = false;
		// The fade waits 4 s, and the collider is enabled only when the 0.5 s fade ends, so the
		// button can't be tapped until it is fully shown.
		gameObject.GetComponent<SpriteRenderer> ().material.DOColor (new Color (1, 1, 1, 1), 0.5f).SetDelay(4f).OnComplete(ShowCollider);
	}
	void ShowCollider(){
		GetComponent<BoxCollider2D> ().enabled = true;
	}
}
