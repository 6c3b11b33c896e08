using UnityEngine;

/// <summary>
/// The number that pops up where the station is tapped: children 0..6 draw the amount dug as
/// sprite digits, units first.
/// </summary>
public class NumField : MonoBehaviour {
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
	public Sprite NumNull;

	public void ShowNumber (int number) {
		int tempnum = number;
		int[] numarr = new int[7];
		Sprite[] SpriteNums = { Num0, Num1, Num2, Num3, Num4, Num5, Num6, Num7, Num8, Num9, NumNull };
		// Leading zeros become the blank sprite, index 10; the units digit is always drawn.
		for (int i = 6; i >= 0; i--) {
			numarr [i] = tempnum / (Mathf.FloorToInt (Mathf.Pow (10, i)));
			tempnum -= numarr [i] * (Mathf.FloorToInt (Mathf.Pow (10, i)));
			if (numarr [i] == 0 && i != 0) {
				numarr [i] = 10;
				for (int j = i + 1; j <= 6; j++) {
					if (numarr [j] != 0 && numarr [j] != 10) {
						numarr [i] = 0;
					}
				}
			}
		}
		for (int i = 0; i <= 6; i++) {
			transform.GetChild (i).GetComponent<SpriteRenderer> ().sprite = SpriteNums [numarr [i]];
		}
	}
}
