/*
 * Plays a closing sequence. MakeSplash flashes this sprite to opaque white in 0.1 s. makeBack then
 * swaps the scene sprites and starts the camera shake and particles while the flash fades. When
 * the audio fade ends, ShowAd darkens the screen and activates the AD object, which Start hid
 * along with making the black screen transparent.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.Advertisements;

public class WhiteSplash : MonoBehaviour {

	public GameObject adv;
	// Use this for initialization
	void Start () {
		adv = GameObject.Find ("AD").gameObject;
		// The AD object is found and stored before it is deactivated, because GameObject.Find
		// can't locate inactive objects.
		adv.SetActive (false);
		gameObject.GetComponent<SpriteRenderer> ().material.color = new Color (1, 1, 1, 0);
		GameObject.Find ("BlackScreen").GetComponent<SpriteRenderer> ().material.color = new Color (1, 1, 1, 0);
	}

	// Update is called once per frame
	void Update () {

	}
	public void MakeSplash(){
		gameObject.GetComponent<SpriteRenderer> ().material.DOColor (new Color (1, 1, 1, 1), 0.1f).OnComplete(makeBack);
	}
	void makeBack(){
		// The shake lasts 10 s with strength 0.02, vibrato 100 and randomness 80.
		Camera.main.DOShakePosition (10.0f, .02f, 100, 80);
		GameObject.Find ("Planet").gameObject.GetComponent<SpriteRenderer> ().enabled = true;
		GameObject.Find ("Planet0").gameObject.GetComponent<SpriteRenderer> ().enabled = false;
		GameObject.Find ("FinalWords0").gameObject.GetComponent<SpriteRenderer> ().enabled = false;
		GameObject.Find ("DotsAnim").gameObject.SetActive (false);
		GameObject.Find ("FinalWords").gameObject.GetComponent<SpriteRenderer> ().enabled = true;
		GameObject.Find ("Glowing").gameObject.GetComponent<ParticleSystem> ().Play ();
		GameObject.Find ("Glowing2").gameObject.GetComponent<ParticleSystem> ().Play ();
		GameObject.Find ("FinalWords2").gameObject.GetComponent<SpriteRenderer> ().enabled = true;
		// The flash fades to transparent over 5 s after a 1 s delay.
		gameObject.GetComponent<SpriteRenderer> ().material.DOColor (new Color (1, 0.5f, 0.5f, 0), 5f).SetDelay(1f);
		//movinng to the Advertisement
		gameObject.GetComponent<AudioSource> ().DOFade (0.05f, 10f).SetDelay(1).OnComplete(ShowAd);
	}
	void ShowAd(){
		// The color is reset to transparent black first, so the 3 s tween darkens the screen
		// instead of starting from the faded tint; the black screen fades in after those 3 s.
		gameObject.GetComponent<SpriteRenderer> ().material.color = new Color (0, 0, 0, 0);
		gameObject.GetComponent<SpriteRenderer> ().material.DOColor(new Color(0, 0, 0, 0.95f), 3f);
		GameObject.Find ("BlackScreen").GetComponent<SpriteRenderer> ().material.DOColor (new Color (1, 1, 1, 1), 1f).SetDelay (3f);
		// The AD object is activated right away, while both darkening fades are still running.
		adv.SetActive (true);
	}
}
