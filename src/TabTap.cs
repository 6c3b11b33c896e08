/*
 * Drives one tab in a vertically scrolling upgrade list. Each frame Update reads this tab's
 * upgrade level and dig rate from the GoldenNumbers component on the CurrentStats object. It draws
 * the resulting grow rate as up to seven digit sprites and scrolls the parent object by press,
 * drag and fling, clamped between boundsYmin and boundsYmax. The mouse callbacks share
 * isDraggingTest, isReallyDragging, overThis and BaseColor with Update: a press starts a drag
 * test, Update turns it into a drag once the pointer has moved far enough, and a release with no
 * drag opens details through UpgradeBtn. RefreshTab restyles the tab's children for level 0, level
 * 1 and higher levels according to typeOfTab.
 */
using UnityEngine;

public class TabTap : MonoBehaviour {

	public int detailsIndex;		// Тот же, что и индекс в UpgradeBtn
	/// <summary>
	/// Overwritten every frame in Update from GoldenNumbers.ArrayOfUpgrades, so values set in the
	/// Inspector do not last; 0 gives the locked look and blocks taps, 1 and 2 or more get their
	/// own styling in the Refresh methods.
	/// </summary>
	public int upgradeLevel;		

	/// <summary>
	/// Recomputed every frame in Update; it is the number drawn by the seven digit sprites.
	/// </summary>
	public int digGrowRate;
		
	public int typeOfTab;			// Вкладка Секции - 1, Механики - 0, Звёзды - 2
	
	public Sprite Num0;	//////////////////////////           Спрайты чисел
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
	/// Only NumNull from this set is used here, as index 10 of the digit table in Update, where it
	/// stands in for each blank leading place.
	/// </summary>
	public Sprite NumNull;
	
	/// <summary>
	/// Indices 0 to 9 of the digit table in Update, so DigNum5 is drawn for a place holding 5.
	/// </summary>
	public Sprite DigNum0;	//////////////////////////           Спрайты чисел роста
	public Sprite DigNum1;
	public Sprite DigNum2;
	public Sprite DigNum3;
	public Sprite DigNum4;
	public Sprite DigNum5;
	public Sprite DigNum6;
	public Sprite DigNum7;
	public Sprite DigNum8;
	public Sprite DigNum9;
	private int Razryad0;
	private int Razryad1;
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
	/// <summary>
	/// DigDigit0 draws the ones place and DigDigit6 the millions place; Start takes them from
	/// children 0 to 6 of numsContainer in that order.
	/// </summary>
	private GameObject DigDigit0;
	private GameObject DigDigit1;
	private GameObject DigDigit2;
	private GameObject DigDigit3;
	private GameObject DigDigit4;
	private GameObject DigDigit5;
	private GameObject DigDigit6;
	/// <summary>
	/// Public, but Start replaces whatever is assigned with child 0 of this tab.
	/// </summary>
	public Transform numsContainer;
	/// <summary>
	/// Set in Update to the count of places actually drawn, 0 to 7, and used there to shift the
	/// digit row.
	/// </summary>
	public int totalRazryads;
	public bool overThis;				// Курсор над вкладкой
	/// <summary>
	/// Child 0's local position captured in Start; every shift of the digit row in Update is
	/// measured from this fixed anchor, so shifts never add up across frames.
	/// </summary>
	private Vector3 NumsStart;

	public Sprite title1;
	public Sprite title2;
	public Sprite title3;
	public Sprite title4;
	public Sprite title5;
	public Sprite title6;
	public Sprite title7;
	public Sprite title8;
	public Sprite title9;
	public Sprite title10;
	public Sprite title11;
	public Sprite title12;
	public Sprite title13;
	public Sprite title14;
	public Sprite title15;
	public Sprite title16;
	public Sprite title17;
	public Sprite title18;
	/// <summary>
	/// Rebuilt in Start from title1 to title18 and indexed by detailsIndex, so detailsIndex must
	/// stay within 0 to 17.
	/// </summary>
	public Sprite[] ArrayOfTitleSprites;
	
	
	
	
	/////////////////////    Перетаскивание
	
	private bool isDraggingTest;
	/// <summary>
	/// isDraggingTest is true from a press until the pointer crosses rangeOfDragStart or the button
	/// is released; isReallyDragging is then true until release, and while it is set a release does
	/// not open details.
	/// </summary>
	private bool isReallyDragging;
	
	/// <summary>
	/// Restored after the half-alpha press highlight; the Refresh methods replace it with a blue
	/// tint at level 1 and above, and level 0 tabs keep whatever value it already had.
	/// </summary>
	private Color BaseColor = new Color(1.0f, 1.0f, 1.0f, 1.0f);		// изначальный цвет вкладки
	
	
		////////////////////////
	
		private Vector3 mouseTouchPosition = new Vector3(0, 0, 0);			// точка где произошло нажатие мышки
		/// <summary>
		/// Both captured in Update at the moment the threshold is crossed, not at the press, so the
		/// parent does not jump by the first 0.03 units of movement.
		/// </summary>
		private Vector3 mouseBeginDragPosition = new Vector3(0, 0, 0);
		private Vector3 DragContainerStartPosition = new Vector3(0, 0, 0);
		
		/// <summary>
		/// Written each dragging frame just before the parent is moved, so on release it holds the
		/// last frame's position.
		/// </summary>
		private Vector3 PreviousContainerPosition = new Vector3(0, 0, 0);
		/// <summary>
		/// Vertical distance in world units the pointer must move from the press point before a
		/// press becomes a drag.
		/// </summary>
		private float rangeOfDragStart = 0.03f;		// Территория дрёга
	
		/// <summary>
		/// Upper clamp for the parent's local y; Refresh1 lowers it by stage, and nothing shown
		/// raises it again.
		/// </summary>
		private float boundsYmax = 6.3f;
		/// <summary>
		/// Lower clamp for the parent's local y; if boundsYmax equals it, the list cannot scroll at
		/// all.
		/// </summary>
		private float boundsYmin = 0.78f;
		
		
	
	
	
	
	void Start () {
		
		// Array order fixes the mapping, so detailsIndex 0 shows title1 and detailsIndex 17 shows
		// title18.
		ArrayOfTitleSprites = new Sprite [] { title1, title2, title3, title4, title5, title6, title7, title8, title9, title10, title11, title12,
												title13, title14, title15, title16, title17, title18};
		
		// Child 0 is also numsContainer, set below, so this is the digit row's resting position
		// before Update first moves it.
		NumsStart = this.transform.GetChild(0).localPosition;
		Digit0 = this.gameObject.transform.GetChild(0).gameObject;
		Digit1 = this.gameObject.transform.GetChild(1).gameObject;
		
		numsContainer = this.gameObject.transform.GetChild(0);
		// The container needs at least seven children; their order sets the place value each one
		// draws.
		DigDigit0 = numsContainer.GetChild(0).gameObject;
		DigDigit1 = numsContainer.GetChild(1).gameObject;
		DigDigit2 = numsContainer.GetChild(2).gameObject;
		DigDigit3 = numsContainer.GetChild(3).gameObject;
		DigDigit4 = numsContainer.GetChild(4).gameObject;
		DigDigit5 = numsContainer.GetChild(5).gameObject;
		DigDigit6 = numsContainer.GetChild(6).gameObject;
		
		
		
		
		
		
	
	}
	
	
	
	
	
	void Update () {
		
		
		// Looks up CurrentStats by name every frame; upgradeLevel, and therefore the Refresh
		// methods, always work from the most recent frame's value.
		upgradeLevel = GameObject.Find("CurrentStats").GetComponent<GoldenNumbers>().ArrayOfUpgrades[detailsIndex];
		// Level 0 or 1 gives 0; for example level 3 with a dig rate of 25 gives (3 - 1) * 25 = 50.
		digGrowRate = Mathf.Max(0, upgradeLevel - 1) * GameObject.Find("CurrentStats").GetComponent<GoldenNumbers>().ArrayOfDigRates[detailsIndex];
		
		
		int kolvo = digGrowRate;
		// rr[i] holds the digit for 10^i, or 10 for a blank place, which the table below maps to
		// NumNull.
		int[] rr = new int[7];
		Sprite[] NumVista = new Sprite[11] { DigNum0, DigNum1, DigNum2, DigNum3, DigNum4, DigNum5, DigNum6, DigNum7, DigNum8, DigNum9, NumNull };
		// Starts at seven and drops by one for each blank leading place found in the loop.
		totalRazryads = 7;

		// Goes from the millions place down, so each place's higher places are already final when
		// it is tested.
		for(int i = 6; i >= 0; i--)
		{
			// Integer division takes the digit and the next line removes it; for 305, rr[2] = 305
			// / 100 = 3 and 5 remains, then rr[1] = 0 and rr[0] = 5.
			rr[i] = kolvo / Mathf.FloorToInt(Mathf.Pow(10, i));
			kolvo -= rr[i] * Mathf.FloorToInt(Mathf.Pow(10, i));
			if(rr[i] == 0)
			{
				// A zero place becomes blank unless some higher place holds a real digit 1 to 9;
				// for 305, places 6 to 3 turn blank and the tens stays 0, giving totalRazryads 3.
				// A value of 0 blanks all seven places, including the ones place, so totalRazryads
				// becomes 0.
				rr[i] = 10; for(int ii = i+1; ii <= 6; ii++) {if(rr[ii] != 0 && rr[ii] != 10){rr[i] = 0;}}
				// если нет единиц то сравнить для всех равных 0 
				// До конца если не найдётся помимо нулей то обработать 
				if(rr[i] == 10){totalRazryads--;}
			}
		}
	
			
		// Each place is drawn on its own child of numsContainer, blank places showing NumNull.
		DigDigit0.GetComponent<SpriteRenderer>().sprite = NumVista[rr[0]];
		DigDigit1.GetComponent<SpriteRenderer>().sprite = NumVista[rr[1]];
		DigDigit2.GetComponent<SpriteRenderer>().sprite = NumVista[rr[2]];
		DigDigit3.GetComponent<SpriteRenderer>().sprite = NumVista[rr[3]];
		DigDigit4.GetComponent<SpriteRenderer>().sprite = NumVista[rr[4]];
		DigDigit5.GetComponent<SpriteRenderer>().sprite = NumVista[rr[5]];
		DigDigit6.GetComponent<SpriteRenderer>().sprite = NumVista[rr[6]];
					
				
		// Shifts the row left 0.065 units for each blank place; 305 has four blanks, so the row
		// moves 0.26 left, and a value of 0 moves it 0.455 left.
		numsContainer.localPosition = new Vector3(NumsStart.x - 0.065f * (7 - totalRazryads), NumsStart.y, numsContainer.localPosition.z );
			
			
			
			
			
		
		///////////////////////////// Кнопка мыши опущена
		
		if(!Input.GetMouseButton(0))
		{
			
			
			// Runs only on the first frame after a drag ends, since both flags are cleared just
			// below.
			if(isReallyDragging)		// если нажатие означает перемещение
			{
	
				// PreviousContainerPosition holds the parent's position from the last drag frame, so
				// this difference is the per-frame scroll speed.
								// если отодвинулся от позиции предыдущего кадра
				if(Mathf.Abs(this.transform.parent.localPosition.y - PreviousContainerPosition.y) >= 0.01f )
				{
					// Flings the list 15 times the last frame's movement, eased out over 0.5
					// seconds; a last-frame move of 0.04 sends the target 0.6 further, and the
					// clamp below stops the tween if it crosses a bound.
					iTween.MoveTo(this.transform.parent.gameObject, iTween.Hash( "y", this.transform.parent.localPosition.y + (this.transform.parent.localPosition.y - PreviousContainerPosition.y) * 15 , 
																		"easetype", iTween.EaseType.easeOutSine,
																		"time", 0.5f)); 
				}
			}
			
			// Also clears a pending drag test, so a release before the threshold counts as a tap
			// for OnMouseUp.
			isDraggingTest = false;
			isReallyDragging = false;
		}
		
		
		///////////////////////////// Кнопка мыши нажата
		if(isDraggingTest)		// Персонаж нажал на эту кнопку
		{
			// Only vertical pointer movement counts toward starting a drag.
			if(Mathf.Abs(mouseTouchPosition.y - Camera.main.ScreenToWorldPoint(Input.mousePosition).y ) >= rangeOfDragStart)	// пересёк порог
			{	
				isReallyDragging = true;
				mouseBeginDragPosition = Camera.main.ScreenToWorldPoint(Input.mousePosition);		// Обновление позиции мыши
				DragContainerStartPosition = this.transform.parent.localPosition;					// Начало позиции перемещения 
				
				isDraggingTest = false;
				
				// Undoes the half-alpha press highlight from OnMouseDown, since a drag is not a
				// tap.
				this.gameObject.GetComponent<SpriteRenderer>().material.color = BaseColor;
				
			}
		}
		
		
		if(isReallyDragging)
		{
			// Saved before the move so the fling on release can use the last frame's change.
			PreviousContainerPosition = this.transform.parent.localPosition;
			
			// The parent follows the pointer's vertical travel since the drag began, with x and z
			// held at their drag-start values.
			this.transform.parent.localPosition = new Vector3(DragContainerStartPosition.x, 
																DragContainerStartPosition.y - ( mouseBeginDragPosition.y - Camera.main.ScreenToWorldPoint(Input.mousePosition).y ), 
																DragContainerStartPosition.z);
		}

		
		
		
		// Clamps both drag and iTween motion, and stops only this list's tweens, not the whole
		// scene's.
		if(this.transform.parent.localPosition.y >= boundsYmax)
		{
			// Stopping the tween keeps an active fling from pushing the list past the bound again
			// on later frames.
			iTween.Stop(this.transform.parent.gameObject);
			
			// x and z come from DragContainerStartPosition, which is only set when a drag begins;
			// before the first drag it is still zero.
			this.transform.parent.localPosition = new Vector3(DragContainerStartPosition.x, boundsYmax, DragContainerStartPosition.z);
		}
		 
		
		// When boundsYmax equals boundsYmin both checks fire in the same frame, and the list stays
		// pinned at boundsYmin.
		if(this.transform.parent.localPosition.y <= boundsYmin)
		{
			iTween.Stop(this.transform.parent.gameObject);
			
			this.transform.parent.localPosition = new Vector3(DragContainerStartPosition.x, boundsYmin, DragContainerStartPosition.z);
		} 
		
	}
	
	///////////////////////////////////////////////////////////////////////////////////////////////////////// Типы отображения
	private void Refresh1()		// Секции
	{
		// Stage 1, 2 and 3 allow scrolling up to 1.75, 4 and 6.3; any other value leaves
		// boundsYmax as it was, starting at 6.3.
		switch(GameObject.Find("CurrentStats").GetComponent<GoldenNumbers>().StagePrograess)
		{
		// Setting the max to the min stops the section list from scrolling.
		case 0:			// Заблокированный до даунлоада
		{ boundsYmax = boundsYmin; } break;
		case 668:		// Заблокированный
		{ boundsYmax = boundsYmin; } break;
		case 1:			
		{ boundsYmax = 1.75f; } break;
		case 2:
		{ boundsYmax = 4f; } break;
		case 3:
		{ boundsYmax = 6.3f; } break;
		}
		
		// The orange tint is set first so the later alpha-only edits keep its rgb.
		this.transform.GetChild(2).GetComponent<SpriteRenderer>().material.color = new Color(1.0f, 0.8f, 0.35f, 0.8f); // Оранжевый
		
		// Level 0 moves the tab to local x 100 and shows child 3 in place of child 4.
		if(upgradeLevel == 0)
		{		
			this.transform.localPosition = new Vector3(100f, this.transform.localPosition.y, this.transform.localPosition.z );
			
			this.transform.GetChild(0).gameObject.SetActive(false); 
			this.transform.GetChild(1).gameObject.SetActive(false);		
			this.transform.GetChild(4).gameObject.SetActive(false);
			this.transform.GetChild(3).gameObject.SetActive(true);
			
			this.transform.GetChild(2).GetComponent<SpriteRenderer>().material.color = 
						new Color(	this.transform.GetChild(2).GetComponent<SpriteRenderer>().material.color.r,
									this.transform.GetChild(2).GetComponent<SpriteRenderer>().material.color.g,
									this.transform.GetChild(2).GetComponent<SpriteRenderer>().material.color.b,
									0.3f );
			// Child 3 takes child 4's rgb at alpha 0.15.
			this.transform.GetChild(3).GetComponent<SpriteRenderer>().material.color = 
						new Color(	this.transform.GetChild(4).GetComponent<SpriteRenderer>().material.color.r,
									this.transform.GetChild(4).GetComponent<SpriteRenderer>().material.color.g,
									this.transform.GetChild(4).GetComponent<SpriteRenderer>().material.color.b,
									0.15f );
			// Child 1 gets the title rgb at alpha 0.4 even though it was hidden just above.
			this.transform.GetChild(1).GetComponent<SpriteRenderer>().material.color = 
						new Color(	this.transform.GetChild(2).GetComponent<SpriteRenderer>().material.color.r,
									this.transform.GetChild(2).GetComponent<SpriteRenderer>().material.color.g,
									this.transform.GetChild(2).GetComponent<SpriteRenderer>().material.color.b,
									0.4f );
			
			
			
		}
		// Level 1 puts the tab back at x 0 and shows the title sprite at alpha 0.8.
		if(upgradeLevel == 1)
		{
			this.transform.localPosition = new Vector3(0f, this.transform.localPosition.y, this.transform.localPosition.z );
						
			// detailsIndex must be 0 to 17 to index the title array.
			this.transform.GetChild(2).GetComponent<SpriteRenderer>().sprite = ArrayOfTitleSprites[detailsIndex];
			this.transform.GetChild(2).GetComponent<SpriteRenderer>().material.color = 
						new Color(	this.transform.GetChild(2).GetComponent<SpriteRenderer>().material.color.r,
									this.transform.GetChild(2).GetComponent<SpriteRenderer>().material.color.g,
									this.transform.GetChild(2).GetComponent<SpriteRenderer>().material.color.b,
									0.8f );
			this.transform.GetChild(4).GetComponent<SpriteRenderer>().material.color = 
						new Color(	this.transform.GetChild(4).GetComponent<SpriteRenderer>().material.color.r,
									this.transform.GetChild(4).GetComponent<SpriteRenderer>().material.color.g,
									this.transform.GetChild(4).GetComponent<SpriteRenderer>().material.color.b,
									0.2f );
			
			BaseColor = new Color(0.4f, 0.6f, 0.8f, 1f);			// Базовый цвет
			this.gameObject.GetComponent<SpriteRenderer>().material.color = BaseColor;
			
			
			
			
			
			this.transform.GetChild(0).gameObject.SetActive(false); 
			this.transform.GetChild(1).gameObject.SetActive(false);
			// Only at level 1 is the section title moved back to local y 0.
			this.transform.GetChild(2).localPosition = new Vector3(this.transform.GetChild(2).localPosition.x, 0, this.transform.GetChild(2).localPosition.z);
			this.transform.GetChild(4).gameObject.SetActive(true);
			this.transform.GetChild(3).gameObject.SetActive(false);
			
		}
		// Level 2 and up matches level 1 except the title is fully opaque and its y is left as is.
		if(upgradeLevel >= 2)
		{
			this.transform.localPosition = new Vector3(0f, this.transform.localPosition.y, this.transform.localPosition.z );
						
			this.transform.GetChild(2).GetComponent<SpriteRenderer>().sprite = ArrayOfTitleSprites[detailsIndex];
			this.transform.GetChild(2).GetComponent<SpriteRenderer>().material.color = 
						new Color(	this.transform.GetChild(2).GetComponent<SpriteRenderer>().material.color.r,
									this.transform.GetChild(2).GetComponent<SpriteRenderer>().material.color.g,
									this.transform.GetChild(2).GetComponent<SpriteRenderer>().material.color.b,
									1f );
			
			this.transform.GetChild(0).gameObject.SetActive(false); 
			this.transform.GetChild(1).gameObject.SetActive(false);
			this.transform.GetChild(4).gameObject.SetActive(true);
			this.transform.GetChild(3).gameObject.SetActive(false);
			
			
			BaseColor = new Color(0.4f, 0.6f, 0.8f, 1f);			// Базовый цвет
			this.gameObject.GetComponent<SpriteRenderer>().material.color = BaseColor;

			this.transform.GetChild(4).GetComponent<SpriteRenderer>().material.color = 
						new Color(	this.transform.GetChild(4).GetComponent<SpriteRenderer>().material.color.r,
									this.transform.GetChild(4).GetComponent<SpriteRenderer>().material.color.g,
									this.transform.GetChild(4).GetComponent<SpriteRenderer>().material.color.b,
									0.2f );
		}
	}
	
	
	
	
	
	
	
	
	private void Refresh2()		// Звёзды
	{
		// Pink tint set first so the alpha edits below keep its rgb.
		this.transform.GetChild(2).GetComponent<SpriteRenderer>().material.color = new Color(1f, 0.5f, 1f, 0.8f); // Ярко розовым
		
		// Level 0 is styled the same as a locked section.
		if(upgradeLevel == 0)
		{		
			this.transform.localPosition = new Vector3(100f, this.transform.localPosition.y, this.transform.localPosition.z );
			
			this.transform.GetChild(0).gameObject.SetActive(false); 
			this.transform.GetChild(1).gameObject.SetActive(false);		
			this.transform.GetChild(4).gameObject.SetActive(false);
			this.transform.GetChild(3).gameObject.SetActive(true);
			
			this.transform.GetChild(2).GetComponent<SpriteRenderer>().material.color = 
						new Color(	this.transform.GetChild(2).GetComponent<SpriteRenderer>().material.color.r,
									this.transform.GetChild(2).GetComponent<SpriteRenderer>().material.color.g,
									this.transform.GetChild(2).GetComponent<SpriteRenderer>().material.color.b,
									0.3f );
			this.transform.GetChild(3).GetComponent<SpriteRenderer>().material.color = 
						new Color(	this.transform.GetChild(4).GetComponent<SpriteRenderer>().material.color.r,
									this.transform.GetChild(4).GetComponent<SpriteRenderer>().material.color.g,
									this.transform.GetChild(4).GetComponent<SpriteRenderer>().material.color.b,
									0.15f );
			this.transform.GetChild(1).GetComponent<SpriteRenderer>().material.color = 
						new Color(	this.transform.GetChild(2).GetComponent<SpriteRenderer>().material.color.r,
									this.transform.GetChild(2).GetComponent<SpriteRenderer>().material.color.g,
									this.transform.GetChild(2).GetComponent<SpriteRenderer>().material.color.b,
									0.4f );
		}
		if(upgradeLevel == 1)
		{
			this.transform.localPosition = new Vector3(0f, this.transform.localPosition.y, this.transform.localPosition.z );
						
			this.transform.GetChild(2).GetComponent<SpriteRenderer>().sprite = ArrayOfTitleSprites[detailsIndex];
			this.transform.GetChild(2).GetComponent<SpriteRenderer>().material.color = 
						new Color(	this.transform.GetChild(2).GetComponent<SpriteRenderer>().material.color.r,
									this.transform.GetChild(2).GetComponent<SpriteRenderer>().material.color.g,
									this.transform.GetChild(2).GetComponent<SpriteRenderer>().material.color.b,
									0.8f );
			this.transform.GetChild(4).GetComponent<SpriteRenderer>().material.color = 
						new Color(	this.transform.GetChild(4).GetComponent<SpriteRenderer>().material.color.r,
									this.transform.GetChild(4).GetComponent<SpriteRenderer>().material.color.g,
									this.transform.GetChild(4).GetComponent<SpriteRenderer>().material.color.b,
									0.2f );
			
			
			BaseColor = new Color(0.4f, 0.6f, 0.8f, 1f);			// Базовый цвет
			this.gameObject.GetComponent<SpriteRenderer>().material.color = BaseColor;
			
			
			
			this.transform.GetChild(0).gameObject.SetActive(false); 
			// At level 1 child 1 is shown in place of the digit row.
			this.transform.GetChild(1).gameObject.SetActive(true);
			this.transform.GetChild(4).gameObject.SetActive(true);
			this.transform.GetChild(3).gameObject.SetActive(false);
			
		}
		if(upgradeLevel >= 2)
		{
			this.transform.localPosition = new Vector3(0f, this.transform.localPosition.y, this.transform.localPosition.z );
						
			this.transform.GetChild(2).GetComponent<SpriteRenderer>().sprite = ArrayOfTitleSprites[detailsIndex];
			this.transform.GetChild(2).GetComponent<SpriteRenderer>().material.color = 
						new Color(	this.transform.GetChild(2).GetComponent<SpriteRenderer>().material.color.r,
									this.transform.GetChild(2).GetComponent<SpriteRenderer>().material.color.g,
									this.transform.GetChild(2).GetComponent<SpriteRenderer>().material.color.b,
									1f );
			
			// From level 2 the digit row, child 0, is shown with the grow rate Update draws.
			this.transform.GetChild(0).gameObject.SetActive(true);
			this.transform.GetChild(1).gameObject.SetActive(false);
			this.transform.GetChild(4).gameObject.SetActive(true);
			this.transform.GetChild(3).gameObject.SetActive(false);
			
			
			BaseColor = new Color(0.4f, 0.6f, 0.8f, 1f);			// Базовый цвет
			this.gameObject.GetComponent<SpriteRenderer>().material.color = BaseColor;

			// The assignment below replaces this one, leaving child 4 at alpha 0.2.
			this.transform.GetChild(4).GetComponent<SpriteRenderer>().material.color = 
						new Color(	this.transform.GetChild(4).GetComponent<SpriteRenderer>().material.color.r,
									this.transform.GetChild(4).GetComponent<SpriteRenderer>().material.color.g,
									this.transform.GetChild(4).GetComponent<SpriteRenderer>().material.color.b,
									0.8f );
			
			this.transform.GetChild(4).GetComponent<SpriteRenderer>().material.color = 
						new Color(	this.transform.GetChild(4).GetComponent<SpriteRenderer>().material.color.r,
									this.transform.GetChild(4).GetComponent<SpriteRenderer>().material.color.g,
									this.transform.GetChild(4).GetComponent<SpriteRenderer>().material.color.b,
									0.2f );
		}
	}
	
	
	
	/// <summary>
	/// Has no tint step and no bounds change; child 2 keeps its material's current rgb, and only
	/// its alpha is changed.
	/// </summary>
	private void Refresh0()		// Оставшиеся вкладки
	{
		if(upgradeLevel == 0)
		{		
			this.transform.localPosition = new Vector3(100f, this.transform.localPosition.y, this.transform.localPosition.z );
			
			this.transform.GetChild(0).gameObject.SetActive(false); 
			// Unlike sections and stars, a level 0 tab here keeps child 1 shown.
			this.transform.GetChild(1).gameObject.SetActive(true);		
			this.transform.GetChild(4).gameObject.SetActive(false);
			this.transform.GetChild(3).gameObject.SetActive(true);
			
			this.transform.GetChild(2).GetComponent<SpriteRenderer>().material.color = 
						new Color(	this.transform.GetChild(2).GetComponent<SpriteRenderer>().material.color.r,
									this.transform.GetChild(2).GetComponent<SpriteRenderer>().material.color.g,
									this.transform.GetChild(2).GetComponent<SpriteRenderer>().material.color.b,
									0.3f );
			this.transform.GetChild(3).GetComponent<SpriteRenderer>().material.color = 
						new Color(	this.transform.GetChild(4).GetComponent<SpriteRenderer>().material.color.r,
									this.transform.GetChild(4).GetComponent<SpriteRenderer>().material.color.g,
									this.transform.GetChild(4).GetComponent<SpriteRenderer>().material.color.b,
									0.15f );
			this.transform.GetChild(1).GetComponent<SpriteRenderer>().material.color = 
						new Color(	this.transform.GetChild(2).GetComponent<SpriteRenderer>().material.color.r,
									this.transform.GetChild(2).GetComponent<SpriteRenderer>().material.color.g,
									this.transform.GetChild(2).GetComponent<SpriteRenderer>().material.color.b,
									0.4f );
			
			
			
		}
		if(upgradeLevel == 1)
		{
			this.transform.localPosition = new Vector3(0f, this.transform.localPosition.y, this.transform.localPosition.z );
						
			this.transform.GetChild(2).GetComponent<SpriteRenderer>().sprite = ArrayOfTitleSprites[detailsIndex];
			this.transform.GetChild(2).GetComponent<SpriteRenderer>().material.color = 
						new Color(	this.transform.GetChild(2).GetComponent<SpriteRenderer>().material.color.r,
									this.transform.GetChild(2).GetComponent<SpriteRenderer>().material.color.g,
									this.transform.GetChild(2).GetComponent<SpriteRenderer>().material.color.b,
									0.8f );
			this.transform.GetChild(4).GetComponent<SpriteRenderer>().material.color = 
						new Color(	this.transform.GetChild(4).GetComponent<SpriteRenderer>().material.color.r,
									this.transform.GetChild(4).GetComponent<SpriteRenderer>().material.color.g,
									this.transform.GetChild(4).GetComponent<SpriteRenderer>().material.color.b,
									0.2f );
			
			
			BaseColor = new Color(0.4f, 0.6f, 0.8f, 1f);			// Базовый цвет
			this.gameObject.GetComponent<SpriteRenderer>().material.color = BaseColor;
			
			
			this.transform.GetChild(0).gameObject.SetActive(false); 
			this.transform.GetChild(1).gameObject.SetActive(true);
			this.transform.GetChild(4).gameObject.SetActive(true);
			this.transform.GetChild(3).gameObject.SetActive(false);
			
		}
		if(upgradeLevel >= 2)
		{
			this.transform.localPosition = new Vector3(0f, this.transform.localPosition.y, this.transform.localPosition.z );
						
			this.transform.GetChild(2).GetComponent<SpriteRenderer>().sprite = ArrayOfTitleSprites[detailsIndex];
			this.transform.GetChild(2).GetComponent<SpriteRenderer>().material.color = 
						new Color(	this.transform.GetChild(2).GetComponent<SpriteRenderer>().material.color.r,
									this.transform.GetChild(2).GetComponent<SpriteRenderer>().material.color.g,
									this.transform.GetChild(2).GetComponent<SpriteRenderer>().material.color.b,
									1f );
			
			this.transform.GetChild(0).gameObject.SetActive(true);
			this.transform.GetChild(1).gameObject.SetActive(false);
			this.transform.GetChild(4).gameObject.SetActive(true);
			this.transform.GetChild(3).gameObject.SetActive(false);
			
			
			BaseColor = new Color(0.4f, 0.6f, 0.8f, 1f);			// Базовый цвет
			this.gameObject.GetComponent<SpriteRenderer>().material.color = BaseColor;

			this.transform.GetChild(4).GetComponent<SpriteRenderer>().material.color = 
						new Color(	this.transform.GetChild(4).GetComponent<SpriteRenderer>().material.color.r,
									this.transform.GetChild(4).GetComponent<SpriteRenderer>().material.color.g,
									this.transform.GetChild(4).GetComponent<SpriteRenderer>().material.color.b,
									0.2f );
		}
	}
	
	/// <summary>
	/// Only typeOfTab 0, 1 and 2 do anything. It needs Start to have built the title array and uses
	/// the upgradeLevel read in the latest Update.
	/// </summary>
	public void RefreshTab()
	{
		switch(typeOfTab)
		{
			case 0:
			{ Refresh0(); } break;
			case 1:
			{ Refresh1(); } break;
			case 2:
			{ Refresh2(); } break;
		}
	}
	///////////////////////////////////////////////////////////////////////////////////////////////////////
	
	void OnMouseDown() {
		
		
		// Press highlight at half alpha; level 0 tabs get none.
		if(upgradeLevel != 0)
		{
			this.gameObject.GetComponent<SpriteRenderer>().material.color = new Color(BaseColor.r, BaseColor.g, BaseColor.b,BaseColor.a / 2);
		}
			

		// Press point in world coordinates, compared in Update against rangeOfDragStart.
		mouseTouchPosition = Camera.main.ScreenToWorldPoint(Input.mousePosition);
		isDraggingTest = true;

		// The sound plays on every press, locked tabs included.
		GameObject.Find("UpgradeButton").gameObject.GetComponent<AudioSource>().Play();
		
		// Halts any fling so a press catches the moving list.
		iTween.Stop(this.transform.parent.gameObject);
	}
	
	void OnMouseUp() {
		
		// A tap needs the pointer still on the tab, no drag and an unlocked level; this relies on
		// isReallyDragging still being set from the drag when this runs.
		if(overThis && !isReallyDragging && upgradeLevel != 0)		// выделить пользователю тапнутую вкладку 
		{
			this.gameObject.GetComponent<SpriteRenderer>().material.color = BaseColor;
			// Passes detailsIndex, the same index used in UpgradeBtn.
			GameObject.Find("UpgradeButton").GetComponent<UpgradeBtn>().OpenDetails(detailsIndex);
		}
	}
	
	void OnMouseEnter() {
		overThis = true;
	}
	
	void OnMouseExit() {
		// Leaving the tab clears the highlight and overThis, so a release elsewhere does not open
		// details.
		this.gameObject.GetComponent<SpriteRenderer>().material.color = BaseColor;
		overThis = false;
	}
}
