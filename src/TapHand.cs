/*
 * Reacts to taps in a way chosen by stateB: each of the values 0–4 starts an animation, a child
 * particle effect or a stats call. In state 2, Update copies rot_speed into the Animator speed
 * every frame. A tap in that state tweens the speed up to 2 and then back to 1 through iTween
 * callbacks.
 */
using UnityEngine;

public class TapHand : MonoBehaviour {
	public int stateB;
	public float rot_speed;
	// Use this for initialization
	void Start () {
		rot_speed = 1f;
	}
	
	// Update is called once per frame
	void Update () {
		if (stateB == 2) {
			GetComponent<Animator> ().speed = rot_speed;
		}
	}
	public void resumeRotation(){
		// Eases rot_speed from its current value back to 1 over 1 s. iTween calls this by name
		// when the speed-up tween finishes.
		iTween.ValueTo (gameObject, iTween.Hash (
			"from", rot_speed,
			"to", 1f,
			"time", 1f, 
			"onupdatetarget", gameObject,
			"onupdate", "tweenOnUpdateCallBack",
			"easetype", iTween.EaseType.easeInSine
		));
	}
	void OnMouseDown(){
		if (stateB == 1) {
			GetComponent<Animator> ().Play ("lapa_tap");
		}
		if (stateB == 2) {
			// Raises rot_speed to 2 over 0.5 s. Update applies it to the Animator, and
			// resumeRotation then brings it back down.
			iTween.ValueTo (gameObject, iTween.Hash (
				"from", rot_speed,
				"to", 2f,
				"time", 0.5f, 
				"onupdatetarget", gameObject,
				"onupdate", "tweenOnUpdateCallBack",
				"easetype", iTween.EaseType.easeOutSine,
				"onComplete", "resumeRotation",
				"onCompleteTarget", gameObject
			));
			transform.GetChild (1).gameObject.GetComponent<ParticleSystem> ().Play ();
		}
		if (stateB == 3){
			transform.GetChild (1).gameObject.GetComponent<ParticleSystem> ().Play ();
		}
		if (stateB == 4) {
			GetComponent<Animator> ().Play ("antennas_tap");
			transform.GetChild (4).gameObject.GetComponent<ParticleSystem> ().Play ();
		}
		if (stateB == 0) {
			GetComponent<Animator> ().Play ("StationShiveringHigh");
			GameObject.Find ("CurrentStats").GetComponent<GoldenNumbers> ().DigSome ();
		}
	}
	/// <summary>
	/// Receives each interpolated value from both ValueTo calls, which refer to it by its name
	/// string.
	/// </summary>
	void tweenOnUpdateCallBack(float newValue){
		rot_speed = newValue;
	}
}
