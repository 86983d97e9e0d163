/*
 * Tests for winning a level, run in Level1: staying in both stop cubes ends the round, and the win
 * menu grows stars, plays tones, saves the grade and offers buttons and keyboard focus. Each test
 * drives the scene through command strings passed to Run, and most call Win before checking the
 * menu. The hint sequence is tested last.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class Winning : Play {
	public Winning() {
		// xUnit builds a new instance for each test, so every test starts from a freshly loaded
		// Level1.
		Load("Level1");
	}

	[Fact]
	public void StayingInsideBothCubesForOverASecondWinsOnceUnderTheUiManager() {
		Assert.False(Get<Renderer>("StopStage/cube1").enabled);
		// The waits bracket the one-second rule: 0.9 s inside is not yet a win, and 0.9 + 0.2 =
		// 1.1 s is.
		Run("move Car 0 0.6 8", "wait 0.9");
		Assert.False(GameData.isWin);
		Run("wait 0.2");
		Assert.True(GameData.isWin);
		Assert.True(GameData.isStop);
		Assert.NotNull(GameObject.Find("tk2dUIManager/WinMenu(Clone)"));
		Run("wait 0.5");
		// Another half second inside the cubes must not add a second menu, so the win fires once.
		Assert.Single(Engine.objects, g => g.name == "WinMenu(Clone)");
	}

	[Fact]
	public void AlignmentWithinTwentyDegreesCountsAcrossZero() {
		// Stage 5 and car 355 are only 10 degrees apart across zero, so this still wins; a car
		// turned 30 degrees fails even after 1.5 s.
		Run("turn StopStage 5", "turn Car 355");
		Win();
		Load("Level1");
		Run("turn Car 30", "move Car 0 0.6 8", "wait 1.5");
		Assert.False(GameData.isWin);
	}

	[Fact]
	public void LeavingACubeRestartsItsCount() {
		// Without a reset, the two 0.8 s stays would total 1.6 s and win; after re-entry the cube
		// timer holds only the second stay.
		Run("move Car 0 0.6 8", "wait 0.8", "move Car 0 0.6 0", "wait 0.02", "move Car 0 0.6 8", "wait 0.8");
		Assert.False(GameData.isWin);
		Assert.InRange(Get<StopCube>("StopStage/cube1").time, 0.7f, 0.8f);
	}

	/// <summary>
	/// Remaining time maps to stars: 25 gives 3, 15 gives 2, 7 gives 1 and 2 gives 0.
	/// </summary>
	[Theory]
	[InlineData(25, 3)]
	[InlineData(15, 2)]
	[InlineData(7, 1)]
	[InlineData(2, 0)]
	public void TheWinMenuGrowsAStarForEachThresholdReachedAndSavesTheGrade(float left, int grade) {
		Win();
		Run("set GameData.gameTime " + left, "wait 3.5");
		// A star counts as grown once its scale passes 0.5.
		Assert.Equal(grade, new[] { "s1", "s2", "s3" }.Count(s => T("WinMenu(Clone)/" + s).localScale.x > 0.5f));
		Assert.Equal(grade, PlayerPrefs.GetInt("Level1", -1));
		Assert.Equal(1f, T("WinMenu(Clone)/nextButton").localScale.x, 3);
		Assert.True(Get<AudioSource>("WinMenu(Clone)/winSound").isPlaying);
	}

	[Fact]
	public void StarsComeEightTenthsOfASecondApartWithRisingTonesAndThenTheButtons() {
		Win();
		AudioSource star = Get<AudioSource>("WinMenu(Clone)/starSound");
		// The first star is still hidden at 0.78 s and playing at 0.82 s; the tone rises 1, 1.2,
		// 1.6 at 0.8 s steps.
		Run("wait 0.78");
		Assert.False(star.isPlaying);
		Assert.Equal(0f, T("WinMenu(Clone)/s1").localScale.x);
		Run("wait 0.04");
		Assert.Equal(1f, star.pitch);
		Assert.True(star.isPlaying);
		Run("wait 0.8");
		Assert.Equal(1.2f, star.pitch);
		Assert.Equal(0f, T("WinMenu(Clone)/nextButton").localScale.x);
		Run("wait 0.8");
		Assert.Equal(1.6f, star.pitch);
		Run("wait 0.3");
		Assert.Equal(1f, T("WinMenu(Clone)/s3").localScale.x, 3);
		Assert.Equal(1f, T("WinMenu(Clone)/moreGames").localScale.x, 3);
	}

	[Fact]
	public void AStoredGradeIsOnlyRaisedAndTheDebugBuildKeepsItsOwnKeys() {
		PlayerPrefs.SetInt("Level1", 3);
		Win();
		// Time 12 earns grade 2, which must not overwrite the stored 3.
		Run("set GameData.gameTime 12", "wait 0.02");
		Assert.Equal(3, PlayerPrefs.GetInt("Level1", -1));
		Load("Level1");
		Run("set GameData.isDebugVersioin true");
		Win();
		Run("set GameData.gameTime 12", "wait 0.02");
		Assert.Equal(2, PlayerPrefs.GetInt("DebugLevel1", -1));
		Assert.Equal(3, PlayerPrefs.GetInt("Level1", -1));
	}

	[Fact]
	public void NextLoadsTheFollowingLevelAfterASecondWithTheLoadingWidget() {
		Win();
		Run("wait 3", "click nextButton");
		Assert.Equal("Dot", Get<tk2dSpriteAnimator>("LoadingWidget(Clone)/animation1").currentClip);
		// After the click the scene is still Level1 at 0.9 s and is Level2 at 1.0 s.
		Run("wait 0.9");
		Assert.Equal("Level1", Scene);
		Run("wait 0.1");
		Assert.Equal("Level2", Scene);
		Assert.Equal(2, GameData.currentLevel);
	}

	[Fact]
	public void TheWinMenuFocusWaitsForTheButtonsThenWrapsOverFiveAndReturnActs() {
		Win();
		Run("wait 0.02", "key DownArrow");
		// A key pressed before the buttons appear changes nothing.
		Assert.Equal(0f, T("WinMenu(Clone)/nextButton").localScale.x);
		Run("wait 3", "key UpArrow");
		// Focus is shown as a 1.2 scale; Up reaches moreGames and Down from it goes to nextButton.
		Assert.Equal(1.2f, T("WinMenu(Clone)/moreGames").localScale.x);
		Assert.True(Logs("key Return", "MoreGame"));
		Run("key DownArrow");
		Assert.Equal(1.2f, T("WinMenu(Clone)/nextButton").localScale.x);
		Run("key Return", "wait 1");
		Assert.Equal("Level2", Scene);
	}

	[Fact]
	public void TheWinButtonsRetryChooseAndReturn() {
		Win();
		Run("wait 3");
		Assert.True(Logs("click WinMenu(Clone)/moreGames", "MoreGame"));
		Run("click WinMenu(Clone)/resetButton");
		Assert.False(GameData.isWin);
		Assert.Null(GameObject.Find("WinMenu(Clone)"));
		Win();
		Run("wait 3", "click WinMenu(Clone)/chooseButton");
		Assert.Equal("ChooseLevel", Scene);
		Load("Level1");
		Win();
		Run("wait 3", "click WinMenu(Clone)/backButton");
		Assert.Equal("StartSurface", Scene);
	}

	[Fact]
	public void TheHintsStepThroughOneAtATimeAndShowOnlyTheFirstTime() {
		string[] hints = { "Wheel", "Accelerograph", "Brake", "ShiftKnob", "CameraView" };
		Assert.Equal(1f, T("Hints/Wheel").localScale.x);
		Assert.Equal(0f, T("Hints/Accelerograph").localScale.x);
		// Each click hides the current hint and shows the next one after 0.5 s.
		for (int i = 0; i < 4; i++) {
			Run("click Hints/" + hints[i], "wait 0.5");
			Assert.Equal(0f, T("Hints/" + hints[i]).localScale.x);
			Assert.Equal(1f, T("Hints/" + hints[i + 1]).localScale.x, 3);
		}
		Run("click Hints/CameraView");
		Assert.Null(GameObject.Find("Hints"));
		// Hints are absent on the next level load, so they show only once.
		Load("Level2");
		Assert.Null(GameObject.Find("Hints"));
	}
}
