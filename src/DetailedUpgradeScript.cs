/*
 * Drives the detail panel for one upgrade, selected by UpgradeIndex. Every frame, Update reads
 * that upgrade's stored level, dig rate and base cost from the GoldenNumbers component on
 * "CurrentStats". It uses them to switch the panel's children on and off and to draw three numbers
 * as digit sprites: the level, rate times level, and the cost from countCost. A purchase runs as a
 * chain: TryUpgrade checks gold, deducts the cost and starts a scale tween. The tween's completion
 * calls makeUpgrade, which raises the stored level and starts a fade. The fade's completion calls
 * resetAlphaScale, which restores the overlay and unlocks the next purchase. Start must run before
 * Update, because Update uses the child references that Start caches.
 */
using UnityEngine;
using DG.Tweening;

public class DetailedUpgradeScript : MonoBehaviour
{

	public Sprite Num0;
	public Sprite Num1;
	public Sprite Num2;
	public Sprite Num3;
	public Sprite Num4;
	public Sprite Num5;
	public Sprite Num6;
	public Sprite Num7;
	public Sprite Num8;
	public Sprite Num9;
	/// <summary>
	/// Sprite at index 10 of each digit sprite array, used for blanked leading zeros.
	/// </summary>
	public Sprite NumNull;
	public Sprite DigNum0;
	public Sprite DigNum1;
	public Sprite DigNum2;
	public Sprite DigNum3;
	public Sprite DigNum4;
	public Sprite DigNum5;
	public Sprite DigNum6;
	public Sprite DigNum7;
	public Sprite DigNum8;
	public Sprite DigNum9;
	public Sprite Upgrade01;
	public Sprite Upgrade02;
	public Sprite Upgrade03;
	public Sprite Upgrade04;
	/// <summary>
	/// Position of this upgrade in the GoldenNumbers arrays and in the title and detail sprite
	/// arrays. Indices 1, 5, 11 and 17 get a separate icon layout in Update.
	/// </summary>
	public int UpgradeIndex;
	/// <summary>
	/// Displayed level, one less than the stored value in GoldenNumbers.ArrayOfUpgrades. Refreshed
	/// each frame, so countCost and TryUpgrade use the value from the last Update.
	/// </summary>
	private int upgradeLevel;
	private int digGrowRate;
	private int upgradeCost;
	/// <summary>
	/// True from the start of a purchase tween until resetAlphaScale runs. While true, TryUpgrade
	/// refuses another purchase.
	/// </summary>
	private bool isUpgrading;
	private int Razryad0;
	private int Razryad1;
	/// <summary>
	/// Units and tens sprites for the level, cached from children 6 and 5 in Start.
	/// </summary>
	private GameObject Digit0;
	private GameObject Digit1;
	private int DigRazryad0;
	private int DigRazryad1;
	private int DigRazryad2;
	private int DigRazryad3;
	private int DigRazryad4;
	private int DigRazryad5;
	private int DigRazryad6;
	private int DigRazryad7;
	private int DigRazryad8;
	private int DigRazryad9;
	private GameObject DigDigit0;
	private GameObject DigDigit1;
	private GameObject DigDigit2;
	private GameObject DigDigit3;
	private GameObject DigDigit4;
	private GameObject DigDigit5;
	private GameObject DigDigit6;
	private GameObject DigDigit7;
	private GameObject DigDigit8;
	private GameObject DigDigit9;
	private int DigRazryad2_0;
	private int DigRazryad2_1;
	private int DigRazryad2_2;
	private int DigRazryad2_3;
	private int DigRazryad2_4;
	private int DigRazryad2_5;
	private int DigRazryad2_6;
	private int DigRazryad2_7;
	private int DigRazryad2_8;
	private int DigRazryad2_9;
	private GameObject DigDigit2_0;
	private GameObject DigDigit2_1;
	private GameObject DigDigit2_2;
	private GameObject DigDigit2_3;
	private GameObject DigDigit2_4;
	private GameObject DigDigit2_5;
	private GameObject DigDigit2_6;
	private GameObject DigDigit2_7;
	private GameObject DigDigit2_8;
	private GameObject DigDigit2_9;
	/// <summary>
	/// Child 0 holds the seven digits of rate times level. numsContainer2 (child 1) holds the seven
	/// cost digits.
	/// </summary>
	public Transform numsContainer;
	public int totalRazryads;
	public Transform numsContainer2;
	public int totalRazryads2;
	/// <summary>
	/// Local position of child 0 when Start runs, used as the anchor when Update repositions
	/// numsContainer.
	/// </summary>
	private Vector3 NumsStart;
	/// <summary>
	/// Indexed directly by UpgradeIndex in Update, so each index in use needs an entry here and in
	/// ArrayOfDetailsSprites.
	/// </summary>
	public Sprite[] ArrayOfTitleSprites = new Sprite[18];
	public Sprite[] ArrayOfDetailsSprites = new Sprite[18];
	void Start ()
	{
		// Child order is fixed: 0 and 1 are the digit containers and 5 and 6 are the level digits.
		// Each container is read only for its first seven children, matching the seven digits
		// Update writes.
		NumsStart = transform.GetChild (0).localPosition;
		Digit0 = gameObject.transform.GetChild (5).gameObject;
		Digit1 = gameObject.transform.GetChild (6).gameObject;
		numsContainer = gameObject.transform.GetChild (0);
		DigDigit0 = numsContainer.GetChild (0).gameObject;
		DigDigit1 = numsContainer.GetChild (1).gameObject;
		DigDigit2 = numsContainer.GetChild (2).gameObject;
		DigDigit3 = numsContainer.GetChild (3).gameObject;
		DigDigit4 = numsContainer.GetChild (4).gameObject;
		DigDigit5 = numsContainer.GetChild (5).gameObject;
		DigDigit6 = numsContainer.GetChild (6).gameObject;
		numsContainer2 = gameObject.transform.GetChild (1);
		DigDigit2_0 = numsContainer2.GetChild (0).gameObject;
		DigDigit2_1 = numsContainer2.GetChild (1).gameObject;
		DigDigit2_2 = numsContainer2.GetChild (2).gameObject;
		DigDigit2_3 = numsContainer2.GetChild (3).gameObject;
		DigDigit2_4 = numsContainer2.GetChild (4).gameObject;
		DigDigit2_5 = numsContainer2.GetChild (5).gameObject;
		DigDigit2_6 = numsContainer2.GetChild (6).gameObject;
	}

	void Update ()
	{
		// Looked up by name every frame. If no active object is named "Detail", Find returns null
		// and this line throws.
		GameObject.Find ("Detail").GetComponent<SpriteRenderer> ().sprite = ArrayOfDetailsSprites [UpgradeIndex];
		// Tints the title on child 8: gold for indices 1 and 4, white for 0, 2 and 3. Other
		// indices keep their last color. Later lines change only its alpha and copy the rgb
		// across.
		switch (UpgradeIndex) {

		case 0:
			transform.GetChild (8).GetComponent<SpriteRenderer> ().material.color = new Color (1f, 1f, 1f, 1f);
			break;
		case 3:
			transform.GetChild (8).GetComponent<SpriteRenderer> ().material.color = new Color (1f, 1f, 1f, 1f);
			break;
		case 2:
			transform.GetChild (8).GetComponent<SpriteRenderer> ().material.color = new Color (1f, 1f, 1f, 1f);
			break;
		case 1:
			transform.GetChild (8).GetComponent<SpriteRenderer> ().material.color = new Color (1f, 0.8f, 0.35f, 1f);
			break;
		case 4:
			transform.GetChild (8).GetComponent<SpriteRenderer> ().material.color = new Color (1f, 0.8f, 0.35f, 1f);
			break;
		}

		// Subtracting one turns the stored count into the displayed level, so a stored value of 1
		// means level 0.
		upgradeLevel = GameObject.Find ("CurrentStats").GetComponent<GoldenNumbers> ().ArrayOfUpgrades [UpgradeIndex] - 1;
		digGrowRate = GameObject.Find ("CurrentStats").GetComponent<GoldenNumbers> ().ArrayOfDigRates [UpgradeIndex];
		upgradeCost = GameObject.Find ("CurrentStats").GetComponent<GoldenNumbers> ().ArrayOfUpgradeCosts [UpgradeIndex];
		// Level 0 state: the cost (child 1) stays visible while the level digits and number group
		// are hidden. Child 9 is dimmed to a translucent cyan and the title alpha drops to 0.6.
		if (upgradeLevel == 0) {
			transform.GetChild (14).gameObject.SetActive (false);
			transform.GetChild (0).gameObject.SetActive (false);
			transform.GetChild (1).gameObject.SetActive (true);
			transform.GetChild (5).gameObject.SetActive (false);
			transform.GetChild (6).gameObject.SetActive (false);
			transform.GetChild (7).gameObject.SetActive (false);
			transform.GetChild (4).gameObject.SetActive (true);
			transform.GetChild (9).GetComponent<SpriteRenderer> ().material.color = new Color (0.6f, 1f, 1f, 0.5f);
			transform.GetChild (10).gameObject.SetActive (false);
			transform.GetChild (11).gameObject.SetActive (true);
			transform.GetChild (13).gameObject.SetActive (true);
			transform.GetChild (3).gameObject.SetActive (false);
			transform.GetChild (8).GetComponent<SpriteRenderer> ().material.color =
			new Color (transform.GetChild (8).GetComponent<SpriteRenderer> ().material.color.r,
				transform.GetChild (8).GetComponent<SpriteRenderer> ().material.color.g,
				transform.GetChild (8).GetComponent<SpriteRenderer> ().material.color.b, 0.6f);




			// The four special indices swap child 13 for child 14 and show their own sprite,
			// Upgrade01 to Upgrade04. The rgb is copied from child 13's material and alpha is set
			// to 0.3 while the upgrade is not bought yet.
			if (UpgradeIndex == 1) {
				transform.GetChild (14).gameObject.SetActive (true);
				transform.GetChild (13).gameObject.SetActive (false);
				transform.GetChild (14).gameObject.GetComponent<SpriteRenderer> ().material.color =
				new Color (transform.GetChild (13).gameObject.GetComponent<SpriteRenderer> ().material.color.r,
					transform.GetChild (13).gameObject.GetComponent<SpriteRenderer> ().material.color.g,
					transform.GetChild (13).gameObject.GetComponent<SpriteRenderer> ().material.color.b, 0.3f);

				transform.GetChild (14).GetComponent<SpriteRenderer> ().sprite = Upgrade01;


			}

			if (UpgradeIndex == 5) {
				transform.GetChild (14).gameObject.SetActive (true);
				transform.GetChild (13).gameObject.SetActive (false);
				transform.GetChild (14).gameObject.GetComponent<SpriteRenderer> ().material.color =
				new Color (transform.GetChild (13).gameObject.GetComponent<SpriteRenderer> ().material.color.r,
					transform.GetChild (13).gameObject.GetComponent<SpriteRenderer> ().material.color.g,
					transform.GetChild (13).gameObject.GetComponent<SpriteRenderer> ().material.color.b, 0.3f);

				transform.GetChild (14).GetComponent<SpriteRenderer> ().sprite = Upgrade02;
			}

			if (UpgradeIndex == 11) {
				transform.GetChild (14).gameObject.SetActive (true);
				transform.GetChild (13).gameObject.SetActive (false);
				transform.GetChild (14).gameObject.GetComponent<SpriteRenderer> ().material.color =
				new Color (transform.GetChild (13).gameObject.GetComponent<SpriteRenderer> ().material.color.r,
					transform.GetChild (13).gameObject.GetComponent<SpriteRenderer> ().material.color.g,
					transform.GetChild (13).gameObject.GetComponent<SpriteRenderer> ().material.color.b, 0.3f);

				transform.GetChild (14).GetComponent<SpriteRenderer> ().sprite = Upgrade03;
			}

			if (UpgradeIndex == 17) {
				transform.GetChild (14).gameObject.SetActive (true);
				transform.GetChild (13).gameObject.SetActive (false);
				transform.GetChild (14).gameObject.GetComponent<SpriteRenderer> ().material.color =
				new Color (transform.GetChild (13).gameObject.GetComponent<SpriteRenderer> ().material.color.r,
					transform.GetChild (13).gameObject.GetComponent<SpriteRenderer> ().material.color.g,
					transform.GetChild (13).gameObject.GetComponent<SpriteRenderer> ().material.color.b, 0.3f);

				transform.GetChild (14).GetComponent<SpriteRenderer> ().sprite = Upgrade04;
			}


		}

		// Owned state: the title alpha goes to 0.9 and child 9 turns opaque white. Child 10
		// replaces 11, and 13 is hidden.
		if (upgradeLevel >= 1) {

			transform.GetChild (9).GetComponent<SpriteRenderer> ().material.color = new Color (1f, 1f, 1f, 1f);
			transform.GetChild (8).GetComponent<SpriteRenderer> ().material.color =
			new Color (transform.GetChild (8).GetComponent<SpriteRenderer> ().material.color.r,
				transform.GetChild (8).GetComponent<SpriteRenderer> ().material.color.g,
				transform.GetChild (8).GetComponent<SpriteRenderer> ().material.color.b, 0.9f);

			transform.GetChild (9).gameObject.SetActive (true);
			transform.GetChild (1).gameObject.SetActive (true);

			transform.GetChild (10).gameObject.SetActive (true);
			transform.GetChild (11).gameObject.SetActive (false);
			transform.GetChild (13).gameObject.SetActive (false);
			// Runs before the index 5, 11 and 17 blocks below. Those blocks then hide the number
			// group again and show the icon. That override only works because they come after this
			// one.
			if (UpgradeIndex != 1) {
				transform.GetChild (0).gameObject.SetActive (true);
				transform.GetChild (5).gameObject.SetActive (true);
				transform.GetChild (6).gameObject.SetActive (true);
				transform.GetChild (7).gameObject.SetActive (true);
				transform.GetChild (4).gameObject.SetActive (true);
				transform.GetChild (3).gameObject.SetActive (false);

				transform.GetChild (7).gameObject.SetActive (true);
				transform.GetChild (8).gameObject.SetActive (true);
				transform.GetChild (10).gameObject.SetActive (true);
				transform.GetChild (9).gameObject.SetActive (true);
				transform.GetChild (1).gameObject.SetActive (true);
				transform.GetChild (14).gameObject.SetActive (false);
			}
			// For the special indices, the owned look is the full-alpha icon plus child 3. The
			// cost and child 10 are hidden.
			if (UpgradeIndex == 1) {
				transform.GetChild (0).gameObject.SetActive (false);
				transform.GetChild (4).gameObject.SetActive (false);
				transform.GetChild (5).gameObject.SetActive (false);
				transform.GetChild (6).gameObject.SetActive (false);
				transform.GetChild (7).gameObject.SetActive (false);


				transform.GetChild (14).gameObject.SetActive (true);
				transform.GetChild (14).GetComponent<SpriteRenderer> ().sprite = Upgrade01;
				transform.GetChild (14).gameObject.GetComponent<SpriteRenderer> ().material.color = 
				new Color (transform.GetChild (13).gameObject.GetComponent<SpriteRenderer> ().material.color.r, 
				transform.GetChild (13).gameObject.GetComponent<SpriteRenderer> ().material.color.g, 
				transform.GetChild (13).gameObject.GetComponent<SpriteRenderer> ().material.color.b, 1f);
				transform.GetChild (3).gameObject.SetActive (true);

				transform.GetChild (10).gameObject.SetActive (false);
				transform.GetChild (11).gameObject.SetActive (false);
				transform.GetChild (1).gameObject.SetActive (false);
			}

			if (UpgradeIndex == 5) {
				transform.GetChild (0).gameObject.SetActive (false);
				transform.GetChild (4).gameObject.SetActive (false);
				transform.GetChild (5).gameObject.SetActive (false);
				transform.GetChild (6).gameObject.SetActive (false);
				transform.GetChild (7).gameObject.SetActive (false);
				transform.GetChild (14).gameObject.SetActive (true);
				transform.GetChild (14).gameObject.GetComponent<SpriteRenderer> ().material.color = 
				new Color (transform.GetChild (13).gameObject.GetComponent<SpriteRenderer> ().material.color.r, 
				transform.GetChild (13).gameObject.GetComponent<SpriteRenderer> ().material.color.g, 
				transform.GetChild (13).gameObject.GetComponent<SpriteRenderer> ().material.color.b, 1f);
				transform.GetChild (14).GetComponent<SpriteRenderer> ().sprite = Upgrade02;
				transform.GetChild (3).gameObject.SetActive (true);

				transform.GetChild (10).gameObject.SetActive (false);
				transform.GetChild (11).gameObject.SetActive (false);
				transform.GetChild (1).gameObject.SetActive (false);
			}

			if (UpgradeIndex == 11) {
				transform.GetChild (0).gameObject.SetActive (false);
				transform.GetChild (4).gameObject.SetActive (false);
				transform.GetChild (5).gameObject.SetActive (false);
				transform.GetChild (6).gameObject.SetActive (false);
				transform.GetChild (7).gameObject.SetActive (false);
				transform.GetChild (14).gameObject.SetActive (true);
				transform.GetChild (14).gameObject.GetComponent<SpriteRenderer> ().material.color = 
				new Color (transform.GetChild (13).gameObject.GetComponent<SpriteRenderer> ().material.color.r, 
				transform.GetChild (13).gameObject.GetComponent<SpriteRenderer> ().material.color.g, 
				transform.GetChild (13).gameObject.GetComponent<SpriteRenderer> ().material.color.b, 1f);
				transform.GetChild (14).GetComponent<SpriteRenderer> ().sprite = Upgrade03;
				transform.GetChild (3).gameObject.SetActive (true);

				transform.GetChild (10).gameObject.SetActive (false);
				transform.GetChild (11).gameObject.SetActive (false);
				transform.GetChild (1).gameObject.SetActive (false);
			}

			if (UpgradeIndex == 17) {
				transform.GetChild (0).gameObject.SetActive (false);
				transform.GetChild (4).gameObject.SetActive (false);
				transform.GetChild (5).gameObject.SetActive (false);
				transform.GetChild (6).gameObject.SetActive (false);
				transform.GetChild (7).gameObject.SetActive (false);
				transform.GetChild (14).gameObject.SetActive (true);
				transform.GetChild (14).gameObject.GetComponent<SpriteRenderer> ().material.color = 
				new Color (transform.GetChild (13).gameObject.GetComponent<SpriteRenderer> ().material.color.r, 
				transform.GetChild (13).gameObject.GetComponent<SpriteRenderer> ().material.color.g, 
				transform.GetChild (13).gameObject.GetComponent<SpriteRenderer> ().material.color.b, 1f);
				transform.GetChild (14).GetComponent<SpriteRenderer> ().sprite = Upgrade04;
				transform.GetChild (3).gameObject.SetActive (true);

				transform.GetChild (10).gameObject.SetActive (false);
				transform.GetChild (11).gameObject.SetActive (false);
				transform.GetChild (1).gameObject.SetActive (false);
			}
				
		}

		// Runs after the owned block, so at level 99 child 3 is shown and the cost, 9, 10 and 11
		// are hidden for every index.
		if (upgradeLevel == 99) {
			transform.GetChild (3).gameObject.SetActive (true);
			transform.GetChild (10).gameObject.SetActive (false);
			transform.GetChild (11).gameObject.SetActive (false);
			transform.GetChild (9).gameObject.SetActive (false);
			transform.GetChild (1).gameObject.SetActive (false);

		}


		gameObject.transform.GetChild (8).GetComponent<SpriteRenderer> ().sprite = ArrayOfTitleSprites [UpgradeIndex];



		int numInput0 = upgradeLevel;
		int[] numOutput0 = new int[2];
		Sprite[] spritesArray0 = new Sprite[]{ Num0, Num1, Num2, Num3, Num4, Num5, Num6, Num7, Num8, Num9, NumNull };
		// Splits the level into tens and units, highest place first. Example for 37: j = 1 gives
		// 37 / 10 = 3 with 7 left, then j = 0 gives 7.
		for (int j = 1; j >= 0; j--) {
			numOutput0 [j] = numInput0 / Mathf.FloorToInt (Mathf.Pow (10, j));
			numInput0 -= numOutput0 [j] * Mathf.FloorToInt (Mathf.Pow (10, j));
		}
		Digit0.GetComponent<SpriteRenderer> ().sprite = spritesArray0 [numOutput0 [0]];
		Digit1.GetComponent<SpriteRenderer> ().sprite = spritesArray0 [numOutput0 [1]];


		// Rate times level, split into seven digits. Zeros ahead of the first nonzero digit become
		// index 10, the blank sprite, and each one lowers totalRazryads.
		int numInput = digGrowRate * upgradeLevel;
		int[] numOutput = new int[7];
		Sprite[] spritesArray = new Sprite[]{ DigNum0, DigNum1, DigNum2, DigNum3, DigNum4, DigNum5, DigNum6, DigNum7, DigNum8, DigNum9, NumNull };
		totalRazryads = 7;
		for (int i = 6; i >= 0; i--) {
			numOutput [i] = numInput / Mathf.FloorToInt (Mathf.Pow (10, i));
			numInput -= numOutput [i] * Mathf.FloorToInt (Mathf.Pow (10, i));
			// A zero stays a real zero only if some higher slot holds a digit from 1 to 9. Example
			// for 450: slots 6 to 3 turn into 10 and totalRazryads falls to 3. Slot 0 stays 0
			// because slot 1 holds 5. For an input of 0, all seven slots blank and the count ends
			// at 0.
			if (numOutput [i] == 0) {
				numOutput [i] = 10;
				for (int k = i + 1; k <= 6; k++) {
					if (numOutput [k] != 0 && numOutput [k] != 10) {
						numOutput [i] = 0;
					}
				}
				if (numOutput [i] == 10) {
					totalRazryads -= 1;
				}
			}
		}
		// The shift per blank digit is multiplied by 0, so the container stays at NumsStart.x
		// whatever the digit count.
		numsContainer.localPosition = new Vector3 (NumsStart.x + 0f * (7 - totalRazryads), NumsStart.y, numsContainer.localPosition.z);


		DigDigit0.GetComponent<SpriteRenderer> ().sprite = spritesArray [numOutput [0]];
		DigDigit1.GetComponent<SpriteRenderer> ().sprite = spritesArray [numOutput [1]];
		DigDigit2.GetComponent<SpriteRenderer> ().sprite = spritesArray [numOutput [2]];
		DigDigit3.GetComponent<SpriteRenderer> ().sprite = spritesArray [numOutput [3]];
		DigDigit4.GetComponent<SpriteRenderer> ().sprite = spritesArray [numOutput [4]];
		DigDigit5.GetComponent<SpriteRenderer> ().sprite = spritesArray [numOutput [5]];
		DigDigit6.GetComponent<SpriteRenderer> ().sprite = spritesArray [numOutput [6]];


		// Next level to show, held at 99 once the cap is reached.
		int numInput0_0;
		if (upgradeLevel < 99) {
			numInput0_0 = upgradeLevel + 1;
		} else {
			numInput0_0 = upgradeLevel;
		}
		int[] numOutput0_0 = new int[2];
		Sprite[] spritesArray0_0 = new Sprite[]{ Num0, Num1, Num2, Num3, Num4, Num5, Num6, Num7, Num8, Num9, NumNull };
		for (int j = 1; j >= 0; j--) {
			numOutput0_0 [j] = numInput0_0 / Mathf.FloorToInt (Mathf.Pow (10, j));
			numInput0_0 -= numOutput0_0 [j] * Mathf.FloorToInt (Mathf.Pow (10, j));
		}



		// The cost uses the same seven-digit blanking as the rate above, drawn into the
		// numsContainer2 digits.
		int numInput2 = countCost();
		int[] numOutput2 = new int[7];
		Sprite[] spritesArray2 = new Sprite[]{ DigNum0, DigNum1, DigNum2, DigNum3, DigNum4, DigNum5, DigNum6, DigNum7, DigNum8, DigNum9, NumNull };
		totalRazryads2 = 7;
		for (int i = 6; i >= 0; i--) {
			numOutput2 [i] = numInput2 / Mathf.FloorToInt (Mathf.Pow (10, i));
			numInput2 -= numOutput2 [i] * Mathf.FloorToInt (Mathf.Pow (10, i));
			if (numOutput2 [i] == 0) {
				numOutput2 [i] = 10;
				for (int k = i + 1; k <= 6; k++) {
					if (numOutput2 [k] != 0 && numOutput2 [k] != 10) {
						numOutput2 [i] = 0;
					}
				}
				if (numOutput2 [i] == 10) {
					totalRazryads2 -= 1;
				}
			}
		}
			
		DigDigit2_0.GetComponent<SpriteRenderer> ().sprite = spritesArray2 [numOutput2 [0]];
		DigDigit2_1.GetComponent<SpriteRenderer> ().sprite = spritesArray2 [numOutput2 [1]];
		DigDigit2_2.GetComponent<SpriteRenderer> ().sprite = spritesArray2 [numOutput2 [2]];
		DigDigit2_3.GetComponent<SpriteRenderer> ().sprite = spritesArray2 [numOutput2 [3]];
		DigDigit2_4.GetComponent<SpriteRenderer> ().sprite = spritesArray2 [numOutput2 [4]];
		DigDigit2_5.GetComponent<SpriteRenderer> ().sprite = spritesArray2 [numOutput2 [5]];
		DigDigit2_6.GetComponent<SpriteRenderer> ().sprite = spritesArray2 [numOutput2 [6]];



	}




	/// <summary>
	/// Builds the price for the next purchase by starting from the base cost and compounding once
	/// per level already bought. Index 0 adds 1 plus 7 percent (floored) each step. Example with
	/// base 10 at level 2: 10, then 11, then 12. Every other index from 1 up adds the base plus 7
	/// percent. Example with base 10 at level 2: 20, then 20 + 10 + 1 = 31. At level 0, or for a
	/// negative index, it returns the base unchanged.
	/// </summary>
	int countCost()
	{
		int thisUpgradeCost = upgradeCost;
		switch (UpgradeIndex) {

		case 0:
			for (int i = 1; i <= upgradeLevel; i++) {
				thisUpgradeCost += 1 + Mathf.FloorToInt (thisUpgradeCost*0.07f);
			}
			break;
		case 1:
			for (int i = 1; i <= upgradeLevel; i++) {
				thisUpgradeCost += upgradeCost + Mathf.FloorToInt (thisUpgradeCost*0.07f);
			}
			break;
		case 2:
			for (int i = 1; i <= upgradeLevel; i++) {
				thisUpgradeCost += upgradeCost + Mathf.FloorToInt (thisUpgradeCost*0.07f);
			}
			break;
		case 3:
			for (int i = 1; i <= upgradeLevel; i++) {
				thisUpgradeCost += upgradeCost + Mathf.FloorToInt (thisUpgradeCost*0.07f);
			}
			break;
		}
		// Indices above 3 use the same formula as 1 to 3.
		if (UpgradeIndex > 3) {
			for (int i = 1; i <= upgradeLevel; i++) {
				thisUpgradeCost += upgradeCost + Mathf.FloorToInt (thisUpgradeCost*0.07f);
			}
		}
		return thisUpgradeCost;
	}

	/// <summary>
	/// Button entry point. Affordability is checked against TotalGold, but the cost is subtracted
	/// from tempGoldFloat. The gold is deducted at the click, while the level rises only when the
	/// tween finishes.
	/// </summary>
	public void TryUpgrade()
	{
		int totalGold = GameObject.Find ("CurrentStats").GetComponent<GoldenNumbers> ().TotalGold;

		// On a failed purchase, the cost digits blink and this object's own AudioSource plays.
		if (totalGold < countCost ()) {
			showThatYouAreBOMJ ();
			gameObject.GetComponent<AudioSource> ().Play ();
		}
		// The stored value is checked against 100, which is level 99 shown, so the last purchase
		// reaches level 99 and none goes past it. isUpgrading blocks a second purchase while the
		// animation is still running.
		if (totalGold >= countCost () && GameObject.Find ("CurrentStats").GetComponent<GoldenNumbers> ().ArrayOfUpgrades [UpgradeIndex] < 100 && !isUpgrading) {
			GameObject.Find ("Detail").gameObject.GetComponent<AudioSource>().Play();
			// Grows child 2 to full scale over 0.5 seconds. makeUpgrade runs only when that tween
			// completes.
			transform.GetChild (2).DOScale (new Vector3 (1f, 1f, 1f), 0.5f).OnComplete (makeUpgrade);
		
			// Set right after the tween starts and before the gold deduction, so another press
			// during the animation fails the check above.
			isUpgrading = true;
			GameObject.Find ("CurrentStats").GetComponent<GoldenNumbers> ().tempGoldFloat = GameObject.Find ("CurrentStats").GetComponent<GoldenNumbers> ().tempGoldFloat - countCost ();


		}
	}

	/// <summary>
	/// Calls blink on each of the seven cost digits, so each of those children needs a bomjBlink
	/// component.
	/// </summary>
	public void showThatYouAreBOMJ()
	{
		DigDigit2_0.GetComponent<bomjBlink> ().blink ();
		DigDigit2_1.GetComponent<bomjBlink> ().blink ();
		DigDigit2_2.GetComponent<bomjBlink> ().blink ();
		DigDigit2_3.GetComponent<bomjBlink> ().blink ();
		DigDigit2_4.GetComponent<bomjBlink> ().blink ();
		DigDigit2_5.GetComponent<bomjBlink> ().blink ();
		DigDigit2_6.GetComponent<bomjBlink> ().blink ();

	}

	/// <summary>
	/// Tween callback. The increment goes into the shared array, so the next Update picks up the
	/// new level, rate display and cost. Child 2 then fades to transparent over 0.2 seconds before
	/// resetAlphaScale.
	/// </summary>
	public void makeUpgrade()
	{

		GameObject.Find ("CurrentStats").GetComponent<GoldenNumbers> ().ArrayOfUpgrades [UpgradeIndex]++;
		transform.GetChild(2).gameObject.GetComponent<SpriteRenderer> ().material.DOColor (new Color (1f, 1f, 1f, 0f), 0.2f).OnComplete (resetAlphaScale);

	}

	/// <summary>
	/// Final step of the purchase chain. It restores child 2 to opaque white and collapses its x
	/// scale to 0, so the next purchase's tween grows it again from zero width. Clearing
	/// isUpgrading here re-enables TryUpgrade.
	/// </summary>
	public void resetAlphaScale()
	{

		transform.GetChild (2).gameObject.GetComponent<SpriteRenderer> ().material.color = new Color (1f, 1f, 1f, 1f);
		transform.GetChild (2).localScale = new Vector3 (0f, 1f, 1f);
		isUpgrading = false;
	}
}
