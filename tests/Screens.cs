/*
 * Tests of the menu scenes: the splash and start screen, the settings, the help pages and the
 * level choice. Each test starts from Play's reset state, which opens on the Splash scene. Values
 * that a scene reads when it starts are put in PlayerPrefs or GameData before its Load. Timed
 * waits are split just before and just after each expected change, so a test fails whether the
 * change comes early or late.
 */
using System.Linq;
using System.Text;
using UnityEngine;
using Xunit;

public class StartScreen : Play {
	[Fact]
	public void TheSplashLeadsToTheStartScreenAfterTwoSeconds() {
		// The game opens on Splash. Waits of 1.9 s and then 0.2 s straddle the two-second switch
		// to StartSurface.
		Run("wait 1.9");
		Assert.Equal("Splash", Scene);
		Run("wait 0.2");
		Assert.Equal("StartSurface", Scene);
	}

	[Fact]
	public void StartGameWithSoundStopsTheMusicPlaysTheButtonAndLoadsChooseLevelAfterOneAndAHalfSeconds() {
		Load("StartSurface");
		Run("click b_StartGame");
		Assert.False(Get<AudioSource>("Main Camera").isPlaying);
		Assert.True(Get<AudioSource>("StartSurface/b_StartGame").isPlaying);
		// Waits of 1.4 s and then 0.1 s straddle the 1.5 s delay before ChooseLevel loads.
		Run("wait 1.4");
		Assert.Equal("StartSurface", Scene);
		Run("wait 0.1");
		Assert.Equal("ChooseLevel", Scene);
	}

	[Fact]
	public void StartGameWithSoundOffLoadsAtOnce() {
		// A saved SoundValue of 1 means sound off, as the settings test shows. It must be saved
		// before Load for the scene to read it.
		PlayerPrefs.SetFloat("SoundValue", 1);
		Load("StartSurface");
		Run("click b_StartGame", "wait 0.02");
		Assert.Equal("ChooseLevel", Scene);
	}

	[Fact]
	public void SavedSettingsAboveOneAreOnAndAMissingKeyIsOn() {
		// Only BgmValue is saved, as 1, so the music is off and the camera's source is muted. The
		// missing SoundValue leaves the sound on.
		PlayerPrefs.SetFloat("BgmValue", 1);
		Load("StartSurface");
		Assert.True(GameData.isOnSound);
		Assert.False(GameData.isOnBgm);
		Assert.True(Get<AudioSource>("Main Camera").mute);
	}

	[Fact]
	public void TheButtonsSlideInAndLeadToSettingHelpAndMoreGames() {
		Load("StartSurface");
		// The buttons start at y -3 and have slid up to 1 after one second.
		Assert.Equal(-3f, T("StartSurface/b_StartGame").position.y, 1);
		Run("wait 1");
		Assert.Equal(1f, T("StartSurface/b_StartGame").position.y, 3);
		Assert.True(Logs("click b_MoreGame", "MoreGame"));
		Run("click b_Setting");
		Assert.Equal("Setting", Scene);
		Load("StartSurface");
		Run("click b_Help");
		Assert.Equal("Help", Scene);
	}

	[Fact]
	public void TheBoxIsHiddenUntilOpenBoxPlaysItsClipAndPopsItsTextAndPictureIn() {
		Load("StartSurface");
		Assert.Equal(0f, T("Box/t_Pic").localScale.x);
		Run("send Box OpenBox");
		Assert.Equal("Open", Get<tk2dSpriteAnimator>("Box/animator").currentClip);
		Assert.True(Get<tk2dSpriteAnimator>("Box/animator").isPlaying);
		// The text pops to full size between 0.4 and 0.6 s. The picture is still growing at 0.6 s
		// and has finished by 1.6 s.
		Run("wait 0.4");
		Assert.Equal(0f, T("Box/t_txt").localScale.x);
		Run("wait 0.2");
		Assert.Equal(1f, T("Box/t_txt").localScale.x);
		Assert.InRange(T("Box/t_Pic").localScale.x, 0.01f, 0.5f);
		Run("wait 1");
		Assert.Equal(1f, T("Box/t_Pic").localScale.x, 3);
	}

	[Fact]
	public void EscapeQuitsOnTheWindowsPlayerOnlyWhichCountsAsAPc() {
		Load("StartSurface");
		// On the default platform, Escape does nothing. After switching to WindowsPlayer and
		// reloading, isPC is set and Escape quits.
		Run("key Escape", "release Escape");
		Assert.False(Engine.quit);
		Run("set Application.platform WindowsPlayer");
		Load("StartSurface");
		Assert.True(GameData.isPC);
		Run("key Escape", "release Escape");
		Assert.True(Engine.quit);
	}

	[Fact]
	public void TheTitleBlinksOffAndOnForHalfItsSpeedInFrames() {
		Load("StartSurface");
		Renderer title = Get<Renderer>("Title");
		StringBuilder seen = new StringBuilder();
		// Twenty frames of 0.02 s are recorded, 1 for visible and 0 for hidden. The asserted run
		// needs a full five-frame on phase and a full five-frame off phase between two changes.
		for (int i = 0; i < 20; i++) {
			Run("wait 0.02");
			seen.Append(title.enabled ? '1' : '0');
		}
		Assert.Contains("011111000001", seen.ToString());
	}
}

public class Settings : Play {
	[Fact]
	public void SoundOffTurnsItsPointerSilencesTheUiAndSavesTheValueWithoutOne() {
		Load("Setting");
		Run("click soundOff");
		// soundOff turns the pointer to 225 degrees and saves 1. soundOn turns it back to 0 and
		// saves 2. The default of -1 passed to GetFloat tells a saved value from a missing one.
		Assert.Equal(225f, T("Setting/soundPointer").eulerAngles.z, 2);
		Assert.False(GameData.isOnSound);
		Assert.False(tk2dUIAudioManager.Instance.soundOn);
		Assert.Equal(1f, PlayerPrefs.GetFloat("SoundValue", -1));
		Run("click soundOn");
		Assert.Equal(0f, T("Setting/soundPointer").eulerAngles.z, 2);
		Assert.True(tk2dUIAudioManager.Instance.soundOn);
		Assert.Equal(2f, PlayerPrefs.GetFloat("SoundValue", -1));
	}

	[Fact]
	public void MusicOffMutesTheMusicAndSavesTheValue() {
		Load("Setting");
		Run("click BgmOff");
		Assert.Equal(225f, T("Setting/bgmPointer").eulerAngles.z, 2);
		// Turning the music off mutes the camera's source rather than stopping it.
		Assert.True(Get<AudioSource>("Main Camera").mute);
		Assert.Equal(1f, PlayerPrefs.GetFloat("BgmValue", -1));
		Run("click BgmOn");
		Assert.True(GameData.isOnBgm);
		Assert.False(Get<AudioSource>("Main Camera").mute);
		Assert.Equal(2f, PlayerPrefs.GetFloat("BgmValue", -1));
	}

	[Fact]
	public void BackAndEscapeOnAndroidReturnToTheStartScreen() {
		Load("Setting");
		// Escape leaves Setting only on Android; on the default platform the scene stays.
		Run("key Escape", "release Escape");
		Assert.Equal("Setting", Scene);
		Run("set Application.platform Android", "key Escape", "release Escape");
		Assert.Equal("StartSurface", Scene);
		Load("Setting");
		Run("click b_Goback");
		Assert.Equal("StartSurface", Scene);
	}
}

public class HelpAndLevels : Play {
	[Fact]
	public void HelpPagesSlideThreeUnitsAPageAndHideTheButtonsAtTheEnds() {
		Load("Help");
		Assert.Equal(0f, T("Help/btnPrePage").localScale.x);
		// The first btnPrePage click comes on the first page and moves nothing, so the one
		// btnNextPage after it ends at -3. Pages sit three units apart, and the button at an end
		// is hidden by a scale of 0.
		Run("click btnPrePage", "wait 0.06", "click btnNextPage", "wait 0.5");
		Assert.Equal(-3f, T("Help/pages").position.x, 3);
		Assert.Equal(1f, T("Help/btnPrePage").localScale.x);
		Run("click btnNextPage", "wait 0.3");
		Assert.Equal(-6f, T("Help/pages").position.x, 3);
		Assert.Equal(0f, T("Help/btnNextPage").localScale.x);
		Run("click btnPrePage", "wait 0.3");
		Assert.Equal(-3f, T("Help/pages").position.x, 3);
		Assert.Equal(1f, T("Help/btnNextPage").localScale.x);
		Assert.True(Logs("click b_MoreGames", "MoreGame"));
		Run("click b_StartGame", "wait 1.5");
		Assert.Equal("ChooseLevel", Scene);
	}

	[Fact]
	public void AnOpenLevelShowsTheLoadingWidgetAndLoadsAfterTwoSeconds() {
		Load("ChooseLevel");
		Assert.Equal("1", Get<tk2dTextMesh>("Button_1/levelNum").committedText);
		Run("click Button_1");
		// The widget is a clone, named with the (Clone) suffix that Instantiate adds.
		Assert.Equal("Dot", Get<tk2dSpriteAnimator>("LoadingWidget(Clone)/animation1").currentClip);
		Assert.Equal("right", Get<tk2dSpriteAnimator>("LoadingWidget(Clone)/animation2").currentClip);
		Run("wait 1.9");
		Assert.Equal("ChooseLevel", Scene);
		Run("wait 0.1");
		Assert.Equal("Level1", Scene);
	}

	[Theory]
	[InlineData(0)]
	[InlineData(1)]
	[InlineData(2)]
	[InlineData(3)]
	public void ASavedGradeLightsThatManyStarsAndOpensTheNextLevelOnlyAboveZero(int grade) {
		// The grade is saved under the level's name before Load. The number of stars showing the
		// LightStar sprite must equal the grade, and Button_2 stays locked only for a grade of 0.
		PlayerPrefs.SetInt("Level1", grade);
		Load("ChooseLevel");
		int light = Get<tk2dSprite>("Button_1/star1").GetSpriteIdByName("LightStar");
		Assert.Equal(grade, new[] { "star1", "star2", "star3" }.Count(s => Get<tk2dSprite>("Button_1/" + s).spriteId == light));
		Assert.Equal(grade == 0, Get<Renderer>("Button_2/lockLevel").enabled);
		Run("click Button_1", "wait 2");
		Assert.Equal("Level1", Scene);
	}

	[Fact]
	public void ALockedLevelShowsItsLockAndNoNumberAndIgnoresClicks() {
		Load("ChooseLevel");
		Assert.True(Get<Renderer>("Button_2/lockLevel").enabled);
		// A locked level shows an empty number. Clicking it neither loads a scene nor spawns a
		// loading widget, even past the two seconds.
		Assert.Equal("", Get<tk2dTextMesh>("Button_2/levelNum").committedText);
		Run("click Button_2", "wait 2.1");
		Assert.Equal("ChooseLevel", Scene);
		Assert.Null(GameObject.Find("LoadingWidget(Clone)"));
	}

	[Fact]
	public void TheDebugBuildOpensEveryLevelAndReadsItsOwnGrades() {
		// With the debug flag set, grades come from keys with a Debug prefix, and level 6 opens
		// without any saved grade.
		Run("set GameData.isDebugVersioin true");
		PlayerPrefs.SetInt("DebugLevel4", 3);
		Load("ChooseLevel");
		Assert.True(Get<tk2dUIItem>("Button_6").enabled);
		Assert.False(Get<Renderer>("Button_6/lockLevel").enabled);
		Assert.Equal(1, Get<tk2dSprite>("Button_4/star3").spriteId);
		Run("click Button_6", "wait 2");
		Assert.Equal("Level6", Scene);
	}

	[Fact]
	public void ChooseLevelPagesAndReturnsToTheStartScreen() {
		Load("ChooseLevel");
		// ChooseLevel has two pages, at x 0 and -3, so one btnNextPage reaches the last page and
		// hides its button.
		Run("click btnPrePage", "wait 0.06", "click btnNextPage", "wait 0.5");
		Assert.Equal(-3f, T("ChooseLevel/pages").position.x, 3);
		Assert.Equal(0f, T("ChooseLevel/btnNextPage").localScale.x);
		Run("click btnPrePage", "wait 0.3");
		Assert.Equal(0f, T("ChooseLevel/pages").position.x, 3);
		Assert.Equal(0f, T("ChooseLevel/btnPrePage").localScale.x);
		Assert.True(Logs("click b_MoreGames", "MoreGame"));
		// Off Android, Escape is ignored here, while b_MainMenu returns to the start screen.
		Run("key Escape", "release Escape");
		Assert.Equal("ChooseLevel", Scene);
		Run("click b_MainMenu");
		Assert.Equal("StartSurface", Scene);
		Load("ChooseLevel");
		Run("set Application.platform Android", "key Escape", "release Escape");
		Assert.Equal("StartSurface", Scene);
	}

	[Fact]
	public void TheLoadingScreenShowsProgressAndLoadsTheNamedScene() {
		// The target scene name is set before Loading is loaded. One frame later, the text shows 0
		// and ChooseLevel is already the scene.
		Run("set changeScene.changeSceneName ChooseLevel", "load Loading");
		tk2dTextMesh text = Get<tk2dTextMesh>("Loading/text");
		Run("wait 0.02");
		Assert.Equal("0", text.committedText);
		Assert.Equal("ChooseLevel", Scene);
	}
}
