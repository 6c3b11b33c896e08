/*
 * Checks game rules end to end: each test starts a run fresh or from a seeded save, drives it with
 * typed tap, drag and wait commands, then reads drawn digits, button state, positions and stats.
 */
using UnityEngine;
using Xunit;

/// <summary>
/// The rules the jobs rest on: digits, costs, buying, dragging and the start of the game.
/// </summary>
public class RuleTests {
	[Fact]
	public void GoldKeepsItsUnitsDigitAndInnerZerosWhileARateOfZeroShowsNothing () {
		Game.Fresh ();
		Assert.Equal ("      0", Game.Number ("Digit"));
		Assert.Equal ("       ", Game.Number ("Dig"));
		// Gold is set directly on the stats; the wait lets the digits redraw before they are read.
		Game.Stats.tempGoldFloat = 1205;
		Game.Run ("wait 1");
		Assert.Equal ("   1205", Game.Number ("Digit"));
	}

	[Fact]
	public void TheFirstUpgradeCostGrowsByOnePlusSevenPercentAndLaterOnesByTheirBase () {
		// The pairs put upgrade 0 at level 3 and upgrade 6 at level 2.
		Game.Resume (2, 0, 0, 3, 6, 2);
		Game.Run ("tap UpgradeButton", "wait 20", "tap Tab0", "wait 1");
		// 10, then 10 + 1 + 0 = 11, then 11 + 1 + 0 = 12.
		Assert.Equal ("     12", Game.Number ("Cost"));
		Game.Run ("tap UpgradeButton", "wait 20", "tap Tab6", "wait 1");
		// 80, then 80 + 80 + 5 = 165.
		Assert.Equal ("    165", Game.Number ("Cost"));
	}

	[Fact]
	public void NoSecondPurchaseStartsWhileTheBarRuns () {
		Game.Resume (0, 100, 0, 2);
		// The second tap lands while the first bar runs, so gold between 89 and 90 shows that only
		// one cost was taken.
		Game.Run ("tap UpgradeButton", "wait 20", "tap Tab0", "wait 20", "tap BuyButton", "tap BuyButton");
		Assert.InRange (Game.Stats.tempGoldFloat, 89, 90);
		Game.Run ("wait 40");
		Assert.Equal (3, Game.Stats.ArrayOfUpgrades [0]);
		Assert.InRange (Game.Stats.tempGoldFloat, 89, 91);
	}

	[Fact]
	public void APressThatMovesUnderThreeHundredthsOfAUnitStaysATap () {
		Game.Resume (1, 0, 0, 2, 1, 2, 2, 1);
		// The longer drag scrolls the list and leaves it open; the shorter one below counts as a
		// tap.
		Game.Run ("tap UpgradeButton", "wait 20", "drag Tab2 20", "wait 40");
		Assert.Equal ("UpgradesList", Game.Button.State);
		Assert.True (Game.ListY > 0.78f);
		Game.Run ("drag Tab2 10");
		Assert.Equal ("UpgradesDetails", Game.Button.State);
	}

	[Fact]
	public void TheUpgradeButtonOnlyPlaysItsSoundBeforeTheTutorialShowsIt () {
		Game.Fresh ();
		Game.Run ("tap UpgradeButton", "wait 20");
		Assert.True (Game.Get<AudioSource> ("UpgradeButton").isPlaying);
		Assert.Equal ("Regular", Game.Button.State);
		// The popup's x is compared to three decimal places, and alpha 0 leaves the button fully
		// transparent.
		Assert.Equal (2, Game.X ("UpgradesList_popup"), 3);
		Assert.Equal (0, Game.Colour ("UpgradeButton").a);
	}

	[Fact]
	public void ASaveAtTheSecondTutorialStepResumesAtStageZeroWithUpgradeOneOpen () {
		// The stored stage is not kept: the run comes back at stage 0.
		Game.Resume (668, 0, 0, 2);
		Assert.Equal (0, Game.Stats.StagePrograess);
		Assert.Equal (1, Game.Stats.ArrayOfUpgrades [1]);
		Assert.True (Game.Get<BoxCollider2D> ("Menu").enabled);
	}
}
