/*
 * Slides its object with a 0.3 s DOTween move to one of three fixed world positions: the centre,
 * two units left or two units right, all at the same height and depth.
 */
using UnityEngine;
using DG.Tweening;

public class UIpositions : MonoBehaviour {

	public enum Element{UpgradesList, UpgradesDetails};
	public Element element;
	// Use this for initialization
	void Start () {
		switch (element) {
		case Element.UpgradesList:
			break;
		case Element.UpgradesDetails:
			break;
		}
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	public void goMid(){
		transform.DOMove (new Vector3 (0, -0.08f, -20), 0.3f);
	}
	public void goLeft(){
		transform.DOMove (new Vector3 (-2, -0.08f, -20), 0.3f);
	}
	public void goRight(){
		transform.DOMove (new Vector3 (2, -0.08f, -20), 0.3f);
	}
}
