/*
 * When pressed, it plays a sound and dims its sprite. When released, it slides the menu popup off
 * to the left, brings the donate popup to the centre and puts the upgrade button in its Donate
 * state, so that button's back action returns to the menu.
 */
using UnityEngine;

public class goToDonate : MonoBehaviour {

	GameObject menu_popup, donate_popup, upgrades_btn;
	// Use this for initialization
	void Start () {
		menu_popup = GameObject.Find ("Menu_popup");
		donate_popup = GameObject.Find("Donate_popup");
		upgrades_btn = GameObject.Find ("UpgradeButton");
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	void OnMouseUp(){
		menu_popup.GetComponent<UIpositions> ().goLeft ();
		donate_popup.GetComponent<UIpositions> ().goMid ();
		upgrades_btn.GetComponent<UpgradeBtn> ().ToTheDonateState ();
		GetComponent<SpriteRenderer> ().material.color = new Color (1, 1, 1, 1);
	}
	void OnMouseDown(){
		GetComponent<AudioSource> ().Play ();
		GetComponent<SpriteRenderer> ().material.color = new Color (1, 1, 1, 0.5f);
	}
}
