/*
 * Plays the game's jobs through a scripted driver and checks the visible result of each. Every
 * test first builds a game state, with `Fresh` for a new start, `Resume` for a saved one or
 * `Start` with a prefs file and a script. It then sends taps, drags and waits through `Run` and
 * reads back stats, animator states, colours, popup x positions and drawn numbers. Judging by the
 * income test, a wait counts frames at `Engine.frameTime`, and 60 of them make one second at the
 * default rate. Popups sit at x 0 when shown, 2 when out to the right and -2 when pushed left.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// One test for each job of shared/jobs.md, played through the start.
/// </summary>
public class JobTests {
	[Fact]
	public void DigAddsGoldAndShowsTheAmountForOneAndAHalfSeconds () {
		// A dig must put at least one gold into `tempGoldFloat`, and the tapped field must draw
		// that same amount padded to seven characters.
		Game.Fresh ();
		float before = Game.Stats.tempGoldFloat;
		Game.Run ("tap Station");
		int dug = (int)(Game.Stats.tempGoldFloat - before);
		Assert.Equal ("StationShiveringHigh", Game.Get<Animator> ("Station").state);
		Assert.True (dug >= 1);
		Assert.Equal (dug.ToString ().PadLeft (7), Game.Number ("Tapped"));
		// 85 frames in, the floating number still exists. By 90 frames, one and a half seconds at
		// 60 a second, it is gone.
		Game.Run ("wait 85");
		Assert.NotNull (Game.Find ("NumFieldTapped(Clone)"));
		Game.Run ("wait 5");
		Assert.Null (Game.Find ("NumFieldTapped(Clone)"));
	}

	[Fact]
	public void TapReactionsPlayAndStateTwoSpeedsUpThenEasesBack () {
		Game.Fresh ();
		// The taps are all sent before the 20-frame wait, so every reaction can be checked in the
		// same frame while the rotor is still sped up.
		Game.Run ("tap Paw", "tap Sparks", "tap Antennas", "tap Rotor", "wait 20");
		Assert.Equal ("lapa_tap", Game.Get<Animator> ("Paw").state);
		Assert.True (Game.Get<ParticleSystem> ("SparksPart1").isPlaying);
		Assert.Equal ("antennas_tap", Game.Get<Animator> ("Antennas").state);
		Assert.True (Game.Get<ParticleSystem> ("AntennasPart4").isPlaying);
		Assert.True (Game.Get<ParticleSystem> ("RotorPart1").isPlaying);
		Assert.True (Game.Get<Animator> ("Rotor").speed > 1.5f);
		// After another 100 frames the rotor speed must be back at 1 within three decimals.
		Game.Run ("wait 100");
		Assert.Equal (1, Game.Get<Animator> ("Rotor").speed, 3);
	}

	[Fact]
	public void IncomeAddsEachFrameAndGoldAndRateAreDrawnInSevenDigits () {
		Game.Resume (0, 500, 0, 11, 3, 26);
		// The rate field is drawn seven characters wide, like the gold field checked next.
		Assert.Equal ("    110", Game.Number ("Dig"));
		int gold = Game.Stats.TotalGold;
		Assert.Equal (gold.ToString ().PadLeft (7), Game.Number ("Digit"));
		Game.Run ("wait 60");
		// At 110 a second, 60 frames should add about 110. The range allows for rounding in the
		// per-frame float sum.
		Assert.InRange (Game.Stats.TotalGold - gold, 109, 111);
		// A second at 30 frames a second earns as much.
		gold = Game.Stats.TotalGold;
		Engine.frameTime = 1 / 30f;
		Game.Run ("wait 30");
		Assert.InRange (Game.Stats.TotalGold - gold, 109, 111);
		// 9999990 plus ten frames of income passes seven digits, so the gold field must stop at
		// 9999999.
		Game.Stats.tempGoldFloat = 9999990;
		Game.Run ("wait 10");
		Assert.Equal ("9999999", Game.Number ("Digit"));
	}

	[Fact]
	public void ProgressIsSavedAndALaterRunResumesIt () {
		string prefs = Game.NewPrefs ();
		// One newline-separated script: twenty station digs, then the upgrade button, the first
		// tab and the unlock button, then 40 frames.
		string tutorial = string.Concat (Enumerable.Repeat ("tap Station\n", 20)) + "tap UpgradeButton\ntap Tab0\ntap UnlockButton\nwait 40\n";
		Game.Start (prefs, tutorial);
		// The gold is read from PlayerPrefs after the run, so the later check compares against
		// what was actually saved.
		float gold = PlayerPrefs.GetFloat ("tempGoldFloat");
		Assert.Equal (0, Game.Stats.StagePrograess);
		// A second start with the same prefs file and an empty script must restore the saved gold,
		// stage and first three upgrade levels.
		Game.Start (prefs, "");
		Assert.Equal (gold, Game.Stats.tempGoldFloat);
		Assert.Equal (0, Game.Stats.StagePrograess);
		Assert.Equal (new[] { 2, 1, 0 }, Game.Stats.ArrayOfUpgrades.Take (3));
		// The third argument changes the start. The stats come back at 0 gold and stage progress
		// 667, and the prefs file must then hold the FirstRun line as text.
		Game.Start (prefs, "", "test");
		Assert.Equal (0, Game.Stats.TotalGold);
		Assert.Equal (667, Game.Stats.StagePrograess);
		Assert.Contains ("int FirstRun 0", File.ReadAllLines (prefs));
		Game.Start (prefs, "");
		// A plain restart after that sees the levels the "test" run left behind, not the ones
		// saved by the tutorial.
		Assert.Equal (new[] { 1, 0, 0 }, Game.Stats.ArrayOfUpgrades.Take (3));
	}

	[Fact]
	public void TutorialRunsFromTheFirstDigsToStageZero () {
		Game.Fresh ();
		// During the tutorial the menu takes no tap, so the driver reports that nothing was hit.
		Assert.Contains ("nothing was hit", Game.Run ("tap Menu"));
		// Digs repeat until 20 gold, since the amount each dig gives is not fixed.
		while (Game.Stats.TotalGold < 20)
			Game.Run ("tap Station");
		Game.Run ("wait 100");
		// These alphas show which tutorial step is on screen after the 20-gold goal: the second
		// words and the upgrade button are visible, and the rest are hidden.
		Assert.Equal (0, Game.Colour ("FirstWords1").a, 3);
		Assert.Equal (0, Game.Colour ("FirstArrow").a, 3);
		Assert.Equal (1, Game.Colour ("FirstWords2").a, 3);
		Assert.Equal (0, Game.Colour ("FirstWords3").a, 3);
		Assert.Equal (1, Game.Colour ("UpgradeButton").a, 3);
		Game.Run ("tap UpgradeButton", "wait 20", "tap Tab0", "wait 20", "tap UnlockButton", "wait 300");
		Assert.Equal (1, Game.Colour ("FirstWords3").a, 3);
		Assert.Equal (0, Game.Stats.StagePrograess);
		Assert.Equal (1, Game.Stats.ArrayOfUpgrades [1]);
		// FirstWordsTwist from the details state leaves both panels out and the button Regular.
		Assert.Equal ("Regular", Game.Button.State);
		Assert.Equal (2, Game.X ("UpgradesList_popup"), 3);
		Assert.Equal (2, Game.X ("UpgradesDetails_popup"), 3);
		Assert.Equal (1, Game.Colour ("Menu").a, 3);
		// Once the tutorial ends, the menu tap hits something, so `Run` returns an empty string.
		Assert.Equal ("", Game.Run ("tap Menu"));
	}

	[Fact]
	public void UpgradeButtonOpensTheListWhichScrollsWithinItsBoundAndCloses () {
		Game.Resume (1, 0, 0, 2, 1, 2, 2, 1, 3, 1, 4, 1, 5, 1);
		Game.Run ("tap UpgradeButton", "wait 20");
		Assert.Equal ("UpgradesList", Game.Button.State);
		Assert.Equal (0, Game.X ("UpgradesList_popup"), 3);
		// At this stage Tab4 is laid in the list at x 0 and Tab6 at x 100, the position used for
		// tabs not yet reached.
		Assert.Equal (0, Game.Find ("Tab4").transform.localPosition.x);
		Assert.Equal (100, Game.Find ("Tab6").transform.localPosition.x);
		Color section = Game.Find ("Tab1").transform.GetChild (2).GetComponent<SpriteRenderer> ().material.color;
		Color star = Game.Find ("Tab4").transform.GetChild (2).GetComponent<SpriteRenderer> ().material.color;
		Assert.Equal ((0.35f, 1f), (section.b, section.a));
		Assert.Equal ((0.5f, 0.8f), (star.g, star.a));
		// A 200 drag moves the list past its rest point at first. After 40 frames it settles at
		// the bound 1.75.
		Game.Run ("drag Tab2 200");
		float dragged = Game.ListY;
		Assert.InRange (dragged, 1, 1.2f);
		Game.Run ("wait 40");
		Assert.Equal (1.75f, Game.ListY, 3);
		// A second tap on the upgrade button closes the list and returns to Regular.
		Game.Run ("tap UpgradeButton", "wait 20");
		Assert.Equal ("Regular", Game.Button.State);
		Assert.Equal (2, Game.X ("UpgradesList_popup"), 3);
	}

	[Fact]
	public void AnOpenTabSlidesInItsCardAndTheButtonGoesBackToRefreshedTabs () {
		Game.Resume (1, 1000, 0, 2, 1, 2, 2, 3, 3, 1);
		Game.Run ("tap UpgradeButton", "wait 20", "tap Tab2", "wait 20");
		Assert.Equal ("UpgradesDetails", Game.Button.State);
		Assert.Equal (0, Game.X ("UpgradesDetails_popup"), 3);
		// The details card pushes the list out to the left instead of closing it.
		Assert.Equal (-2, Game.X ("UpgradesList_popup"), 3);
		Assert.Equal ("ArrayOfTitleSprites2", Game.SpriteOf ("Title"));
		Assert.Equal (("Num0", "Num2"), (Game.SpriteOf ("LevelTens"), Game.SpriteOf ("LevelOnes")));
		Assert.Equal ("      6", Game.Number ("Rate"));
		// Base 30, then 30 + 30 + 2 = 62, then 62 + 30 + 4 = 96.
		Assert.Equal ("     96", Game.Number ("Cost"));
		Game.Run ("tap UpgradeButton", "wait 20", "tap Tab3", "wait 20", "tap UnlockButton", "wait 40");
		// Buying Tab3 turns off its first child while the details card is open. Going back to the
		// list must turn it on again.
		Assert.False (Game.Find ("Tab3").transform.GetChild (0).gameObject.activeSelf);
		Game.Run ("tap UpgradeButton", "wait 20");
		Assert.Equal ("UpgradesList", Game.Button.State);
		Assert.Equal (0, Game.X ("UpgradesList_popup"), 3);
		Assert.Equal (2, Game.X ("UpgradesDetails_popup"), 3);
		Assert.True (Game.Find ("Tab3").transform.GetChild (0).gameObject.activeSelf);
	}

	[Fact]
	public void BuyingBlinksWithTooLittleGoldElseTakesTheCostAtOnceAndRaisesTheLevelAfterTheBar () {
		Game.Resume (0, 5, 0, 1, 1, 1);
		// The upgrade costs more than the 5 gold held, so the cost text blinks below full alpha
		// and the details popup plays a sound. The level stays the same.
		Game.Run ("tap UpgradeButton", "tap Tab0", "tap UnlockButton", "wait 3");
		Assert.True (Game.Colour ("Cost0").a < 1);
		Assert.True (Game.Get<AudioSource> ("UpgradesDetails_popup").isPlaying);
		Game.Run ("wait 30");
		Assert.Equal (1, Game.Colour ("Cost0").a, 3);
		Assert.Equal (1, Game.Stats.ArrayOfUpgrades [0]);
		Game.Stats.tempGoldFloat = 15;
		// With 15 gold the cost of 10 leaves at once, but the level only rises when the bar has
		// run, 40 frames later.
		Game.Run ("tap UnlockButton");
		Assert.Equal (5, Game.Stats.tempGoldFloat);
		Assert.Equal (1, Game.Stats.ArrayOfUpgrades [0]);
		Game.Run ("wait 40");
		Assert.Equal (2, Game.Stats.ArrayOfUpgrades [0]);
	}

	[Fact]
	public void TheLastPurchaseReachesLevel99AndTheMaxedCard () {
		Game.Resume (1, 9000000, 0, 2, 1, 2, 2, 99);
		Game.Run ("tap UpgradeButton", "tap Tab2", "tap BuyButton", "wait 50");
		// The level reaches 100 while the two digits show 99. The card then shows the maxed sign
		// and hides the unlock button.
		Assert.Equal (100, Game.Stats.ArrayOfUpgrades [2]);
		Assert.Equal (("Num9", "Num9"), (Game.SpriteOf ("LevelTens"), Game.SpriteOf ("LevelOnes")));
		Assert.True (Game.Find ("MaxedSign").activeSelf);
		Assert.False (Game.Find ("UnlockButton").activeSelf);
		float gold = Game.Stats.tempGoldFloat;
		// After maxing, the buy button takes no tap, yet gold still grows from income.
		Assert.Contains ("nothing was hit", Game.Run ("tap BuyButton", "wait 1"));
		Assert.True (Game.Stats.tempGoldFloat > gold);
	}

	[Fact]
	public void SectionsOpenTheNextStagesAndWidenTheList () {
		Game.Resume (0, 9000000, 0, 2, 1, 1);
		// A 3000 drag far past the end settles at the first stage's bound of 0.78.
		Game.Run ("tap UpgradeButton", "wait 20", "drag Tab0 3000", "wait 40");
		Assert.Equal (0.78f, Game.ListY, 3);
		int[] sections = { 1, 5, 11 };
		float[] bounds = { 1.75f, 4f, 6.3f };
		for (int i = 0; i < 3; i++) {
			// Each section tab (1, 5, 11) raises the stage by one, brings the next tab to x 0 and
			// widens the scroll bound to 1.75, 4 and then 6.3.
			Game.Run ("tap Tab" + sections [i], "wait 20", "tap UnlockButton", "wait 40", "tap UpgradeButton", "drag Tab0 3000", "wait 40");
			Assert.Equal (i + 1, Game.Stats.StagePrograess);
			Assert.Equal (0, Game.Find ("Tab" + (sections [i] + 1)).transform.localPosition.x);
			Assert.Equal (bounds [i], Game.ListY, 3);
		}
	}

	[Fact]
	public void MenuButtonTogglesTheMenuAndItsDonateButtonSlidesDonateIn () {
		Game.Resume (0, 0, 0, 2, 1, 1);
		Game.Run ("tap Menu", "wait 20");
		Assert.Equal ("Menu", Game.Button.State);
		Assert.Equal (0, Game.X ("Menu_popup"), 3);
		Game.Run ("tap Menu", "wait 20");
		Assert.Equal ("Regular", Game.Button.State);
		Assert.Equal (2, Game.X ("Menu_popup"), 3);
		Game.Run ("tap Menu", "wait 20", "tap DonateButton", "wait 20");
		Assert.Equal ("Donate", Game.Button.State);
		// The donate panel slides in and pushes the menu left. The upgrade button then works as a
		// back button, one level per tap.
		Assert.Equal ((-2, 0), (Game.X ("Menu_popup"), Game.X ("Donate_popup")));
		Game.Run ("tap UpgradeButton", "wait 20");
		Assert.Equal ("Menu", Game.Button.State);
		Assert.Equal ((0, 2), (Game.X ("Menu_popup"), Game.X ("Donate_popup")));
		Game.Run ("tap UpgradeButton", "wait 20");
		Assert.Equal ("Regular", Game.Button.State);
		Assert.Equal (2, Game.X ("Menu_popup"), 3);
	}

	[Fact]
	public void BuyingTheLastSectionPlaysTheEndingUpToTheAdvert () {
		Game.Resume (3, 9000000, 0, 2, 1, 2, 5, 2, 11, 2, 17, 1);
		Game.Run ("tap UpgradeButton", "tap Tab17", "wait 20", "tap UnlockButton", "wait 60");
		Assert.Equal (4, Game.Stats.StagePrograess);
		// 60 frames after the last section the black fade is partway in, and the advert is still
		// hidden.
		Assert.InRange (Game.Colour ("Black").a, 0.1f, 0.9f);
		Assert.False (Game.Find ("AD").activeSelf);
		Game.Run ("wait 1000");
		AssertEnding ();
	}

	[Fact]
	public void ARunResumedAtTheEndingGoesStraightToIt () {
		Game.Resume (4, 0);
		// Resuming at stage 4 starts fully black, with no fade-in from the play screen.
		Assert.Equal (1, Game.Colour ("Black").a);
		Game.Run ("wait 950");
		AssertEnding ();
	}

	/// <summary>
	/// Final state shared by both ending tests: the advert and end planet are shown, the first
	/// planet and words are hidden, both glows are playing, the splash is quiet and the camera is
	/// back at the origin.
	/// </summary>
	static void AssertEnding () {
		Assert.True (Game.Find ("AD").activeSelf);
		Assert.True (Game.Get<SpriteRenderer> ("Planet").enabled);
		Assert.False (Game.Get<SpriteRenderer> ("Planet0").enabled);
		Assert.False (Game.Get<SpriteRenderer> ("FinalWords0").enabled);
		Assert.True (Game.Get<SpriteRenderer> ("FinalWords").enabled && Game.Get<SpriteRenderer> ("FinalWords2").enabled);
		Assert.False (Game.Find ("DotsAnim").activeSelf);
		Assert.True (Game.Get<ParticleSystem> ("Glowing").isPlaying && Game.Get<ParticleSystem> ("Glowing2").isPlaying);
		Assert.Equal (0.05f, Game.Get<AudioSource> ("WhiteSplash").volume, 3);
		Assert.Equal (-10, Camera.main.transform.position.z);
		Assert.Equal ((0, 0), (Camera.main.transform.position.x, Camera.main.transform.position.y));
		Assert.Equal (1, Game.Colour ("BlackScreen").a, 3);
	}
}
