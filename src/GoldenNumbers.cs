/*
 * Runs an idle gold game's economy and its two seven-digit sprite counters each frame. Start loads
 * saved gold, stage and upgrade levels from PlayerPrefs, or seeds them on a first run, then finds
 * the digit objects by name. Update moves a stage machine that opens upgrade slots in groups,
 * saves everything, adds income scaled by frame time, recomputes the per-second rate from levels
 * and dig rates, and redraws both counters. DigSome is the tap reward: it adds a random sum and
 * spawns a floating number that shows it.
 */
using UnityEngine;
using DG.Tweening;
using System;

public class GoldenNumbers : MonoBehaviour
{
    public GameObject NumFieldTapped;
    public int TotalGold;
    public float tempGoldFloat;
    /// <summary>
    /// Level of each of the 18 slots; only levels above 1 earn income, and stage changes open a
    /// slot by setting it to 1.
    /// </summary>
    public int[] ArrayOfUpgrades = new int[18];
    /// <summary>
    /// Gold per second that each level above 1 of the matching slot adds.
    /// </summary>
    public int[] ArrayOfDigRates = new int[18];
    public int[] ArrayOfUpgradeCosts = new int[18];
    public int GoldPerSecond;
    /// <summary>
    /// 667 and 668 are the opening steps; 0 to 4 then track which group of slots is open.
    /// </summary>
    public int StagePrograess = 667;

    //Основные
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
    /// <summary>
    /// Set when a stage 4 fade starts so that neither fade call repeats; it starts false in each
    /// new instance.
    /// </summary>
    private bool Fading = false;

    private int firstRun = 0;

    //Копания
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

    private int Razryad0;
    private int Razryad1;
    private int Razryad2;
    private int Razryad3;
    private int Razryad4;
    private int Razryad5;
    private int Razryad6;
    private int DigRazryad0;
    private int DigRazryad1;
    private int DigRazryad2;
    private int DigRazryad3;
    private int DigRazryad4;
    private int DigRazryad5;
    private int DigRazryad6;

    GameObject DigDigit0;
    GameObject DigDigit1;
    GameObject DigDigit2;
    GameObject DigDigit3;
    GameObject DigDigit4;
    GameObject DigDigit5;
    GameObject DigDigit6;
    GameObject Digit0;
    GameObject Digit1;
    GameObject Digit2;
    GameObject Digit3;
    GameObject Digit4;
    GameObject Digit5;
    GameObject Digit6;

    public bool Test = false;
    // Use this for initialization
    void Start()
    {

        if (Test == false)
        {
            // Stored gold is raised to at least 1 here, but the first-run branch below resets it
            // to 0.
            tempGoldFloat = Mathf.Max(1f, PlayerPrefs.GetFloat("tempGoldFloat"));
            if (PlayerPrefs.GetInt("FirstRun") == 0)
            {
                PlayerPrefs.SetInt("FirstRun", 1);
                PlayerPrefs.SetInt("Sound", 0);
                StagePrograess = 667;
                tempGoldFloat = 0;
                PlayerPrefs.SetFloat("tempGoldFloat", tempGoldFloat);
                ArrayOfUpgrades[0] = 1;
                // Slots 16 and 17 keep their array default of 0.
                for (int i = 1; i <= 15; i++)
                {
                    ArrayOfUpgrades[i] = 0;
                }
                for (int i = 0; i <= 17; i++)
                {
                    PlayerPrefs.SetInt("Upgrade" + i, ArrayOfUpgrades[i]);
                }
            }
            else
            {
                StagePrograess = PlayerPrefs.GetInt("StagePrograess");
            }
            // Reloads the levels, so the first-run values just saved come straight back.
            for (int i = 1; i <= 17; i++)
            {
                ArrayOfUpgrades[i] = PlayerPrefs.GetInt("Upgrade" + i);
            }
            // Slot 0 is kept at level 1 or more even when its key is missing.
            ArrayOfUpgrades[0] = Mathf.Max(1, PlayerPrefs.GetInt("Upgrade" + 0));
        }
        else
        {
            // Clearing the flag makes the next non-test run take the first-run path; the test run
            // itself only resets memory.
            PlayerPrefs.SetInt("FirstRun", 0);
            tempGoldFloat = 0f;
            ArrayOfUpgrades[0] = 1;
            for (int i = 1; i <= 17; i++)
            {
                ArrayOfUpgrades[i] = 0;
            }
        }

        // A game saved at 668 resumes at stage 0 with slot 1 open, so the remaining intro step is
        // skipped.
        if (StagePrograess == 668)
        {
            StagePrograess = 0;
            ArrayOfUpgrades[1] = 1;
        };

        //Основные
        Digit0 = GameObject.Find("Digit0").gameObject;
        Digit1 = GameObject.Find("Digit1").gameObject;
        Digit2 = GameObject.Find("Digit2").gameObject;
        Digit3 = GameObject.Find("Digit3").gameObject;
        Digit4 = GameObject.Find("Digit4").gameObject;
        Digit5 = GameObject.Find("Digit5").gameObject;
        Digit6 = GameObject.Find("Digit6").gameObject;

        //Копания
        DigDigit0 = GameObject.Find("Dig0").gameObject;
        DigDigit1 = GameObject.Find("Dig1").gameObject;
        DigDigit2 = GameObject.Find("Dig2").gameObject;
        DigDigit3 = GameObject.Find("Dig3").gameObject;
        DigDigit4 = GameObject.Find("Dig4").gameObject;
        DigDigit5 = GameObject.Find("Dig5").gameObject;
        DigDigit6 = GameObject.Find("Dig6").gameObject;
    }

    // Update is called once per frame
    void Update()
    {

        // Prints the value saved on the previous frame, before it is overwritten.
        print(PlayerPrefs.GetInt("StagePrograess"));
        PlayerPrefs.SetInt("StagePrograess", StagePrograess);

        // Shows the upgrade button again every frame during the main stages; the intro values 667
        // and 668 fall outside this range.
        if (StagePrograess >= 0 && StagePrograess < 500)
        {
            GameObject.Find("UpgradeButton").GetComponent<UpgradeBtn>().Show();
        }


        //Обработка первых действий
        if (StagePrograess == 667 && tempGoldFloat >= 20)
        {
            // Reaching 20 gold ends the first intro step.
            StagePrograess = 668;
            GameObject.Find("FirstWords1").GetComponent<FirstWordSript1>().Hide();
            GameObject.Find("FirstArrow").GetComponent<FirstWordSript1>().Hide();
            GameObject.Find("FirstWords2").GetComponent<FirstWordSript2>().Show();
            GameObject.Find("UpgradeButton").GetComponent<UpgradeBtn>().Show();
        }

        // Buying slot 0 once, which makes its level 2, ends the intro and opens slot 1.
        if (StagePrograess == 668 && ArrayOfUpgrades[0] > 1)
        {
            GameObject.Find("UpgradeButton").GetComponent<UpgradeBtn>().FirstWordsTwist();
            GameObject.Find("FirstWords3").GetComponent<FirstWordSript3>().Show();
            GameObject.Find("Menu").GetComponent<menuHandler>().Show();
            ArrayOfUpgrades[1] = 1;
            StagePrograess = 0;
        }



        // Saves after the intro checks; changes made by the slot-group checks below are saved on
        // the next frame.
        PlayerPrefs.SetFloat("tempGoldFloat", tempGoldFloat);
        PlayerPrefs.SetInt("StagePrograess", StagePrograess);
        for (int i = 0; i <= 17; i++)
        {
            PlayerPrefs.SetInt("Upgrade" + i, ArrayOfUpgrades[i]);
        }

        //Обработка существ
        if (StagePrograess == 0 && ArrayOfUpgrades[1] > 1)
        {
            // Buying slot 1 once opens slots 2 to 5; each later check waits on the last slot of
            // the group before it, first 5, then 11, then 17.
            ArrayOfUpgrades[2] = 1;
            ArrayOfUpgrades[3] = 1;
            ArrayOfUpgrades[4] = 1;
            ArrayOfUpgrades[5] = 1;
            StagePrograess = 1;
        }

        if (StagePrograess == 1 && ArrayOfUpgrades[5] > 1)
        {
            StagePrograess = 2;
            ArrayOfUpgrades[6] = 1;
            ArrayOfUpgrades[7] = 1;
            ArrayOfUpgrades[8] = 1;
            ArrayOfUpgrades[9] = 1;
            ArrayOfUpgrades[10] = 1;
            ArrayOfUpgrades[11] = 1;
        }

        if (StagePrograess == 2 && ArrayOfUpgrades[11] > 1)
        {
            StagePrograess = 3;
            ArrayOfUpgrades[12] = 1;
            ArrayOfUpgrades[13] = 1;
            ArrayOfUpgrades[14] = 1;
            ArrayOfUpgrades[15] = 1;
            ArrayOfUpgrades[16] = 1;
            ArrayOfUpgrades[17] = 1;
        }
        // Buying slot 17 starts the final fade.
        if (StagePrograess == 3 && ArrayOfUpgrades[17] > 1)
        {
            StagePrograess = 4;
            GameObject.Find("Black").GetComponent<Fade>().FadePlease();
            Fading = true;
        }
        // Runs only when stage 4 was loaded from a save, because reaching it in this session sets
        // Fading first; FadePlease2 is used then.
        if (StagePrograess == 4 && Fading == false)
        {
            GameObject.Find("Black").GetComponent<Fade>().FadePlease2();
            Fading = true;
        }



        // Each frame adds the per-second rate times the frame's length, whatever the frame rate.
        tempGoldFloat = tempGoldFloat + GoldPerSecond * Time.deltaTime;
        // Caps gold at 9999999, the largest value seven digits can show.
        if (tempGoldFloat >= 9999999f)
        {
            tempGoldFloat = 9999999f;
        }
        // The fractional part of the gold is dropped for display.
        TotalGold = Mathf.FloorToInt(tempGoldFloat); ;

        int tempnum = TotalGold;
        int[] numarr = new int[7];
        Sprite[] SpriteNums = { Num0, Num1, Num2, Num3, Num4, Num5, Num6, Num7, Num8, Num9, NumNull };

        // Splits TotalGold into digits from the millions place down; index 10 picks NumNull, a
        // blank. A zero turns blank unless a nonzero digit lies above it, and the units place is
        // never blanked. For 305 this gives blanks in places 6 to 3, then 3, then 0 (kept because
        // of the 3 above it), then 5; a total of 0 shows a single 0.
        for (int i = 6; i >= 0; i--)
        {
            // Mathf.Pow returns a float, so 10^i is floored back to an int divisor.
            numarr[i] = tempnum / (Mathf.FloorToInt(Mathf.Pow(10, i)));
            tempnum -= numarr[i] * (Mathf.FloorToInt(Mathf.Pow(10, i)));

            if (numarr[i] == 0 && i != 0)
            {
                numarr[i] = 10;
                for (int j = i + 1; j <= 6; j++)
                {
                    if (numarr[j] != 0 && numarr[j] != 10)
                    {
                        numarr[i] = 0;
                    }
                }
            }
        };


        Digit0.GetComponent<SpriteRenderer>().sprite = SpriteNums[numarr[0]];
        Digit1.GetComponent<SpriteRenderer>().sprite = SpriteNums[numarr[1]];
        Digit2.GetComponent<SpriteRenderer>().sprite = SpriteNums[numarr[2]];
        Digit3.GetComponent<SpriteRenderer>().sprite = SpriteNums[numarr[3]];
        Digit4.GetComponent<SpriteRenderer>().sprite = SpriteNums[numarr[4]];
        Digit5.GetComponent<SpriteRenderer>().sprite = SpriteNums[numarr[5]];
        Digit6.GetComponent<SpriteRenderer>().sprite = SpriteNums[numarr[6]];

        //Считаем копание 
        GoldPerSecond = 0;
        // Only levels above 1 count: level 3 with dig rate 5 adds (3-1)*5 = 10 per second. The
        // rate is rebuilt after gold was added, so each frame's income uses the previous frame's
        // rate.
        for (int i = ArrayOfUpgrades.Length - 1; i >= 0; i--)
        {
            GoldPerSecond += Mathf.Max(0, ArrayOfUpgrades[i] - 1) * ArrayOfDigRates[i];
        }

        int DigtempNum = GoldPerSecond;
        int[] numarr2 = new int[7];
        Sprite[] SpriteDigNums = { DigNum0, DigNum1, DigNum2, DigNum3, DigNum4, DigNum5, DigNum6, DigNum7, DigNum8, DigNum9, NumNull };
        // Same split for the rate, but the units place is not exempt, so a rate of 0 leaves all
        // seven places blank.
        for (int i = 6; i >= 0; i--)
        {
            numarr2[i] = DigtempNum / (Mathf.FloorToInt(Mathf.Pow(10, i)));
            DigtempNum -= numarr2[i] * (Mathf.FloorToInt(Mathf.Pow(10, i)));

            if (numarr2[i] == 0)
            {
                numarr2[i] = 10;
                for (int j = i + 1; j <= 6; j++)
                {
                    if (numarr2[j] != 0 && numarr2[j] != 10)
                    {
                        numarr2[i] = 0;
                    }
                }
            }
        }

        DigDigit0.GetComponent<SpriteRenderer>().sprite = SpriteDigNums[numarr2[0]];
        DigDigit1.GetComponent<SpriteRenderer>().sprite = SpriteDigNums[numarr2[1]];
        DigDigit2.GetComponent<SpriteRenderer>().sprite = SpriteDigNums[numarr2[2]];
        DigDigit3.GetComponent<SpriteRenderer>().sprite = SpriteDigNums[numarr2[3]];
        DigDigit4.GetComponent<SpriteRenderer>().sprite = SpriteDigNums[numarr2[4]];
        DigDigit5.GetComponent<SpriteRenderer>().sprite = SpriteDigNums[numarr2[5]];
        DigDigit6.GetComponent<SpriteRenderer>().sprite = SpriteDigNums[numarr2[6]];
    }

    //Копаемся
    public void DigSome()
    {
        // Places the popup at the pointer with up to 0.1 world units of jitter on x and y, and 2
        // less on z than this object.
        Vector3 position = new Vector3(Camera.main.ScreenToWorldPoint(Input.mousePosition).x + UnityEngine.Random.Range(-0.1F, 0.1F), Camera.main.ScreenToWorldPoint(Input.mousePosition).y + UnityEngine.Random.Range(-0.1F, 0.1F), transform.position.z - 2);

        // A random value drawn between GoldPerSecond/3 and GoldPerSecond/6 is floored, then 1 or 2
        // is added, since the int upper bound 3 is excluded; with a rate of 30 that gives 5 to 10,
        // plus 1 or 2.
        int DigGold = Mathf.FloorToInt(UnityEngine.Random.Range(GoldPerSecond / 3f, GoldPerSecond / 6f)) + UnityEngine.Random.Range(1, 3);
        tempGoldFloat = tempGoldFloat + DigGold;
        // Same cap as in Update.
        if (tempGoldFloat >= 9999999f)
        {
            tempGoldFloat = 9999999f;
        }

        GameObject tempNum = Instantiate(NumFieldTapped, position, transform.rotation);
        // NumField shows the amount awarded; the Rigidbody2D velocity makes it drift, and Destroy
        // removes it after 1.5 seconds.
        tempNum.gameObject.GetComponent<NumField>().ShowNumber(DigGold);
        tempNum.gameObject.GetComponent<Rigidbody2D>().velocity = new Vector3(UnityEngine.Random.Range(-0.3F, 0.3F), UnityEngine.Random.Range(0.6F, 0.3F), 0);
        Destroy(tempNum, 1.5f);

    }

}
