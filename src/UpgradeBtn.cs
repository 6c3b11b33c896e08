/*
 * Runs a screen state machine kept in the public State string (Regular, UpgradesList,
 * UpgradesDetails, Menu, Donate). It slides popups through UIpositions and switches the button
 * sprite between the upgrade and back icons. Other buttons change State through the ToThe methods,
 * and OpenDetails moves from the list to one upgrade's detail view. While startOfGame is true, a
 * tap only plays the sound; Show ends that mode and fades the button in. Opening the list resets
 * the scroll container and refreshes its tabs.
 */
using DG.Tweening;
using UnityEngine;


public class UpgradeBtn : MonoBehaviour
{
	public string State;
	public Sprite upgrSprite;
	public Sprite backSprite;
	GameObject upgr_list, menu, donate, details_list;
	public bool startOfGame = true;
	// Use this for initialization
	void Start () {

		// Only a StagePrograess of exactly 667 on the stats object keeps the button in opening
		// mode.
		if (GameObject.Find ("CurrentStats").GetComponent<GoldenNumbers>().StagePrograess != 667) {
			startOfGame = false;
		}
		State = "Regular";
		upgr_list = GameObject.Find ("UpgradesList_popup").gameObject;
		menu = GameObject.Find ("Menu_popup").gameObject;
		donate = GameObject.Find ("Donate_popup").gameObject;
		details_list = GameObject.Find ("UpgradesDetails_popup").gameObject;
		// The button and its first child start fully transparent; Show fades them in.
		GetComponent<SpriteRenderer> ().material.color = new Color(1, 1, 1, 0);
		transform.GetChild (0).gameObject.GetComponent<SpriteRenderer> ().material.color = new Color(1, 1, 1, 0);
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	public void OpenDetails(int IndexOfDetailedUpgrade){
		// The index is set on the detail popup before it slides in, so the detail view knows which
		// upgrade to show.
		details_list.GetComponent<DetailedUpgradeScript> ().UpgradeIndex = IndexOfDetailedUpgrade;
		State = "UpgradesDetails";
		upgr_list.GetComponent<UIpositions> ().goLeft ();
		details_list.GetComponent<UIpositions> ().goMid ();
	}
	public void FormList(){
		//resetting the list to the top position
		GameObject.Find("DragContainer").transform.localPosition = new Vector3(GameObject.Find("DragContainer").transform.localPosition.x, 0.78f, GameObject.Find("DragContainer").transform.localPosition.z);
		//Updating types of buy buttons
		for(int i = 1; i<GameObject.Find ("DragContainer").transform.childCount; i++){
			// The loop starts at 1, so the container's first child is skipped and only the later
			// children are refreshed as TabTap tabs.
			GameObject.Find("DragContainer").transform.GetChild(i).GetComponent<TabTap>().RefreshTab();
		}
	}
	void OnMouseUp(){
		if (!startOfGame) {
			transform.GetChild (0).GetComponent<SpriteRenderer> ().material.color = new Color (1, 1, 1, 1);
			GetComponent<SpriteRenderer> ().material.color = new Color (1, 1, 1, 1);
			// Each state leads to the next one: Regular opens the list, the list goes back to
			// Regular, details go back to the list, Menu goes to Regular and Donate goes back to
			// Menu.
			switch (State) {
			case "Regular":
				State = "UpgradesList";
				gameObject.GetComponent<SpriteRenderer> ().sprite = backSprite;
				upgr_list.GetComponent<UIpositions> ().goMid ();
				FormList ();
				break;
			case "UpgradesList":
				State = "Regular";
				gameObject.GetComponent<SpriteRenderer> ().sprite = upgrSprite;
				upgr_list.GetComponent<UIpositions> ().goRight ();
				details_list.GetComponent<UIpositions> ().goRight ();
				break;
			case "UpgradesDetails":
				State = "UpgradesList";
				details_list.GetComponent<UIpositions> ().goRight ();
				upgr_list.GetComponent<UIpositions> ().goMid ();
				// Coming back from details refreshes the tabs but, unlike FormList, keeps the
				// scroll position.
				for(int i = 1; i<GameObject.Find ("DragContainer").transform.childCount; i++)GameObject.Find("DragContainer").transform.GetChild(i).GetComponent<TabTap>().RefreshTab();
				break;
			case "Menu":
				State = "Regular";
				gameObject.GetComponent<SpriteRenderer> ().sprite = upgrSprite;
				menu.GetComponent<UIpositions> ().goRight ();
				break;
			case "Donate":
				State = "Menu";
				menu.GetComponent<UIpositions> ().goMid ();
				donate.GetComponent<UIpositions> ().goRight ();
				break;
			}
		}
	}
	public void ToTheMenuState(){
		State = "Menu";
		gameObject.GetComponent<SpriteRenderer> ().sprite = backSprite;
	}
	public void ToTheRegularState(){
		State = "Regular";
		gameObject.GetComponent<SpriteRenderer> ().sprite = upgrSprite;
	}
	public void ToTheDonateState(){
		State = "Donate";
		gameObject.GetComponent<SpriteRenderer>().sprite = backSprite;
	}
	void OnMouseDown(){
		GetComponent<AudioSource> ().Play ();
		if (!startOfGame) {
			// The child dims to half alpha and the button itself to 0.8; OnMouseUp sets both back
			// to opaque, but only outside opening mode.
			transform.GetChild (0).GetComponent<SpriteRenderer> ().material.color = new Color (1, 1, 1, 0.5f);
			GetComponent<SpriteRenderer> ().material.color = new Color (1, 1, 1, 0.8f);
		}
	}
	/// <summary>
	/// Runs the same transition twice with no startOfGame check. From Regular it opens the list and
	/// closes it again; from UpgradesList it ends back in the list; from UpgradesDetails it goes to
	/// the list and then to Regular. Menu and Donate match no case and stay as they are.
	/// </summary>
	public void FirstWordsTwist(){
		switch (State) {
		case "Regular":
			State = "UpgradesList";
			gameObject.GetComponent<SpriteRenderer> ().sprite = backSprite;
			upgr_list.GetComponent<UIpositions> ().goMid ();
			FormList ();
			break;
		case "UpgradesList":
			State = "Regular";
			gameObject.GetComponent<SpriteRenderer> ().sprite = upgrSprite;
			upgr_list.GetComponent<UIpositions> ().goRight ();
			details_list.GetComponent<UIpositions> ().goRight ();
			break;
		case "UpgradesDetails":
			State = "UpgradesList";
			details_list.GetComponent<UIpositions> ().goRight ();
			upgr_list.GetComponent<UIpositions> ().goMid ();
			for(int i = 1; i<GameObject.Find ("DragContainer").transform.childCount; i++)GameObject.Find("DragContainer").transform.GetChild(i).GetComponent<TabTap>().RefreshTab();
			break;
		}
		switch (State) {
		case "Regular":
			State = "UpgradesList";
			gameObject.GetComponent<SpriteRenderer> ().sprite = backSprite;
			upgr_list.GetComponent<UIpositions> ().goMid ();
			FormList ();
			break;
		case "UpgradesList":
			State = "Regular";
			gameObject.GetComponent<SpriteRenderer> ().sprite = upgrSprite;
			upgr_list.GetComponent<UIpositions> ().goRight ();
			details_list.GetComponent<UIpositions> ().goRight ();
			break;
		case "UpgradesDetails":
			State = "UpgradesList";
			details_list.GetComponent<UIpositions> ().goRight ();
			upgr_list.GetComponent<UIpositions> ().goMid ();
			for(int i = 1; i<GameObject.Find ("DragContainer").transform.childCount; i++)GameObject.Find("DragContainer").transform.GetChild(i).GetComponent<TabTap>().RefreshTab();
			break;
		}

	}
	public void Show(){
		startOfGame = false;
		// The collider is enabled at once, but both sprites fade to opaque only after a 1 s delay,
		// so the button takes taps before it is visible.
		GetComponent<BoxCollider2D>().enabled = true;
		gameObject.GetComponent<SpriteRenderer> ().material.DOColor (new Color (1, 1, 1, 1), 0.5f).SetDelay(1f);
		transform.GetChild (0).gameObject.GetComponent<SpriteRenderer> ().material.DOColor (new Color (1, 1, 1, 1), 0.5f).SetDelay(1f);
	}
}
