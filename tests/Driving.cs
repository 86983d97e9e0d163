/*
 * Tests of the Level1 round. Each test builds on Play's reset, loads Level1, drives the game with
 * command lines passed to Run, and asserts on wheel torques, steering, lights, sounds, cameras,
 * the timer and the pause and game-over menus. Objects are reached by path through
 * GameObject.Find, which skips inactive objects, so an asserted null means the object is hidden.
 * Several tests set GameData.isStop so that the countdown cannot mix with the value under test.
 */
using UnityEngine;
using Xunit;

public class Driving : Play {
	public Driving() {
		Load("Level1");
	}

	/// <summary>
	/// The Car is looked up again on every use, so after a reload or retry it reaches whatever
	/// active object named Car exists at that moment.
	/// </summary>
	static Car Car { get { return Get<Car>("Car"); } }

	[Fact]
	public void GasDrivesTheFrontWheelsAndFreesTheBrakesAndTheGearReversesIt() {
		// Ten is the resting brake torque. Gas releases the brake to zero, and the reverse gear
		// keeps the same 50 but negative.
		Assert.Equal(10f, Car.wbl.brakeTorque);
		Run("key K");
		Assert.Equal(50f, Car.wfl.motorTorque);
		Assert.Equal(50f, Car.wfr.motorTorque);
		Assert.Equal(0f, Car.wbl.brakeTorque);
		Assert.True(Car.motoSound.isPlaying);
		Run("key I");
		Assert.Equal(-50f, Car.wfl.motorTorque);
		Run("release K");
		Assert.Equal(0f, Car.wfl.motorTorque);
		Assert.Equal(10f, Car.wbr.brakeTorque);
	}

	[Fact]
	public void TheGasAndBrakeButtonsAndTheGearToggleDriveAsTheKeysDo() {
		// TierodButton flips the gear before the gas is pressed, hence -50. The button's alpha is
		// 1 while pressed and 0.6 once lifted.
		Run("click TierodButton", "press gasButton");
		Assert.Equal(-50f, Car.wfr.motorTorque);
		Assert.Equal(1f, Get<tk2dSprite>("GameMain/gasButton").color.a);
		Run("lift gasButton");
		Assert.Equal(0f, Car.wfr.motorTorque);
		Assert.Equal(0.6f, Get<tk2dSprite>("GameMain/gasButton").color.a);
		Run("press breakeButton");
		Assert.Equal(100f, Car.wbl.brakeTorque);
		Run("lift breakeButton");
		Assert.Equal(10f, Car.wbl.brakeTorque);
	}

	[Fact]
	public void TheBrakeHoldsAllWheelsAndLightsBothBrakeLights() {
		Run("key J");
		Assert.Equal(100f, Car.wfl.brakeTorque);
		Assert.Equal(100f, Car.wbr.brakeTorque);
		Assert.True(Car.leftLight.enabled && Car.rightLight.enabled);
		Run("release J");
		Assert.Equal(10f, Car.wfl.brakeTorque);
		Assert.False(Car.leftLight.enabled || Car.rightLight.enabled);
		// With K still held, braking zeroes the motor torque, and releasing J gives back the full
		// 50.
		Run("key K", "key J");
		Assert.Equal(0f, Car.wfl.motorTorque);
		Run("release J");
		Assert.Equal(50f, Car.wfl.motorTorque);
	}

	[Fact]
	public void SteeringUnderForwardGasLightsOneSide() {
		// The platform is set before both loads, so the reloaded scenes start under WindowsPlayer.
		// Steering right then lights only the right light.
		Run("set Application.platform WindowsPlayer");
		Load("StartSurface");
		Load("Level1");
		Run("key K", "key RightArrow");
		Assert.Equal(30f, Car.wfl.steerAngle);
		Assert.True(Car.rightLight.enabled);
		Assert.False(Car.leftLight.enabled);
		Run("release RightArrow", "key LeftArrow");
		Assert.True(Car.leftLight.enabled);
		Assert.False(Car.rightLight.enabled);
		Run("release LeftArrow", "release K");
	}

	[Fact]
	public void TheEngineSoundRisesUnderGasAndFadesWithoutAndTheMusicPlays() {
		Assert.True(Get<AudioSource>("GameMain/bgmSound").isPlaying);
		// With no gas, the pitch settles near 0.5 within two seconds and the sound is off. Two
		// seconds of gas bring it near 0.95 at full volume.
		Run("wait 2");
		Assert.InRange(Car.motoSound.pitch, 0.489f, 0.501f);
		Assert.Equal(0f, Car.motoSound.volume);
		Assert.False(Car.motoSound.isPlaying);
		Run("key K", "wait 2");
		Assert.InRange(Car.motoSound.pitch, 0.949f, 0.961f);
		Assert.Equal(1f, Car.motoSound.volume, 1);
		Assert.True(Car.motoSound.isPlaying);
		Run("release K");
	}

	[Fact]
	public void TheGodCameraFollowsTheCarAndTheViewToggleSwapsCameras() {
		Assert.Equal(T("Car/godPoint").position.z, T("GodCamera").position.z, 3);
		// With the car moved to z 4, the camera is near z -2 one second later, six units lower in
		// z.
		Run("move Car 0 0.6 4", "wait 1");
		Assert.Equal(-2f, T("GodCamera").position.z, 1);
		Run("key L");
		Assert.True(Car.fistCamera.enabled);
		// The first-person view hides GodCamera, so Find returns null. A second press of L brings
		// the camera back with its follow script enabled.
		Assert.Null(GameObject.Find("GodCamera"));
		Run("release L", "key L");
		Assert.False(Car.fistCamera.enabled);
		Assert.True(Get<CameraFollow>("GodCamera").enabled);
	}

	[Fact]
	public void WheelMeshesSitOneRadiusAboveTheGround() {
		// One frame is run first, so the wheel meshes have been placed before their height is
		// read.
		Run("wait 0.02");
		Assert.Equal(0.3f, T("Car/wflMesh").position.y, 3);
		Run("move Car 0 5 0", "wait 0.02");
		Assert.Equal(4.6f, T("Car/wbrMesh").position.y, 3);
	}

	[Fact]
	public void TheTimerIsTruncatedClampedAtZeroAndStopsWhilePaused() {
		Run("wait 0.6");
		Assert.Equal("Time:29s", Get<tk2dTextMesh>("GameMain/Timetext").committedText);
		float left = GameData.gameTime;
		Run("set GameData.isStop true", "wait 1");
		Assert.Equal(left, GameData.gameTime);
		// A time of -1.5 must show as 0s rather than as a negative number.
		Run("set GameData.isStop false", "set GameData.gameTime -1.5", "wait 0.02");
		Assert.Equal("Time:0s", Get<tk2dTextMesh>("GameMain/Timetext").committedText);
	}

	[Fact]
	public void TheWheelTurnsUnderATouchWithinThreeHundredSixtyAndSpringsBack() {
		PanCtrl pan = Get<PanCtrl>("Pan");
		// Touches still turn the wheel while paused. From the start direction (1, 0), the move to
		// (0.01, 1) turns about 89.43 degrees. The move past the top to (-0.01, 1) adds about
		// 1.15, giving 90.6.
		Run("set GameData.isStop true", "touch 0 Began 1 0");
		Assert.Equal(1f, Get<tk2dSprite>("Pan").color.a);
		Run("touch 0 Moved 0.01 1");
		Assert.Equal(89.4f, pan.angle, 1);
		Run("touch 0 Moved -0.01 1");
		Assert.Equal(90.6f, pan.angle, 1);
		// These five moves add about 89.43, 89.43, 1.15, 89.43 and 89.43 degrees, which would
		// reach about 449.4, so the asserted 360 is the cap.
		Run("touch 0 Moved -1 0", "touch 0 Moved -0.01 -1", "touch 0 Moved 0.01 -1", "touch 0 Moved 1 0", "touch 0 Moved 0.01 1");
		Assert.Equal(360f, pan.angle);
		// After release, the wheel springs back 51 degrees in one second, from 360 to 309.
		Run("touch 0 Ended 0.01 1", "wait 1");
		Assert.Equal(360f - 51, pan.angle, 1);
		Assert.Equal(0.6f, Get<tk2dSprite>("Pan").color.a);
		Run("set GameData.isStop false", "touch 0 Began 0.01 1", "touch 0 Moved 1 0");
		// Turning from (0.01, 1) back to (1, 0) takes off the same 89.4. One frame later, both
		// front wheels steer by minus the wheel's share of a full turn times maxSteer.
		Assert.Equal(360f - 51 - 89.4f, pan.angle, 1);
		Run("wait 0.02");
		Assert.Equal(-(pan.angle / 360) * Car.maxSteer, Car.wfl.steerAngle, 3);
		Assert.Equal(-(pan.angle / 360) * Car.maxSteer, Car.wfr.steerAngle, 3);
		// Once the touch has ended, a held RightArrow sets the wheel straight to -90.
		Run("touch 0 Ended 1 0", "key RightArrow");
		Assert.Equal(-90f, pan.angle);
		Run("release RightArrow");
	}

	[Fact]
	public void PauseFreezesTheRoundAndTheCarAndContinueRestoresItsVelocity() {
		Car.rigidbody.velocity = new Vector3(0, 0, 3);
		Run("click stopButton");
		Assert.NotNull(GameObject.Find("StopMenu"));
		Assert.True(Car.rigidbody.isKinematic);
		float left = GameData.gameTime;
		// The velocity is zeroed while paused, to show that continuing puts back the 3 saved at
		// the pause rather than the current value.
		Car.rigidbody.velocity = new Vector3(0, 0, 0);
		Run("wait 0.5");
		Assert.Equal(left, GameData.gameTime);
		Run("click StopMenu/continueButton");
		Assert.Null(GameObject.Find("StopMenu"));
		Assert.False(Car.rigidbody.isKinematic);
		Assert.Equal(3f, Car.rigidbody.velocity.z);
	}

	[Fact]
	public void ThePauseMenuFocusWrapsOverItsFiveButtonsAndReturnActs() {
		// UpArrow wraps the focus round to moreGames, and DownArrow brings it on to
		// continueButton. The focused button is scaled to 1.2 and the others stay at 1.
		Run("key P", "key UpArrow");
		Assert.Equal(1.2f, T("StopMenu/moreGames").localScale.x);
		Run("key DownArrow");
		Assert.Equal(1.2f, T("StopMenu/continueButton").localScale.x);
		Assert.Equal(1f, T("StopMenu/moreGames").localScale.x);
		Run("key Return");
		Assert.False(GameData.isStop);
		Assert.Null(GameObject.Find("StopMenu"));
	}

	[Fact]
	public void ThePauseMenuRetriesChoosesReturnsAndShowsMoreGames() {
		// The retry puts the car back at z 0 and clears the pause.
		Run("move Car 0 0.6 4", "key P", "wait 0.3", "click StopMenu/retryButton");
		Assert.Equal(0f, T("Car").position.z);
		Assert.False(GameData.isStop);
		Run("key P", "wait 0.3");
		Assert.True(Logs("click StopMenu/moreGames", "MoreGame"));
		Run("click StopMenu/chooseButton");
		Assert.Equal("ChooseLevel", Scene);
		Load("Level1");
		Run("key P", "wait 0.3", "click StopMenu/backButton");
		Assert.Equal("StartSurface", Scene);
	}

	[Fact]
	public void TheConeCostsThreeSecondsOnceWithItsSound() {
		Run("set GameData.isStop true");
		float left = GameData.gameTime;
		// The pause keeps the countdown still, so the only change is the cone's three-second cost.
		// Moving away and back in does not charge it again.
		Run("move Car -5 0.6 4", "wait 0.02");
		Assert.Equal(left - 3, GameData.gameTime, 3);
		Assert.True(Get<AudioSource>("Cone/hitSound").isPlaying);
		Run("move Car 0 0.6 0", "wait 0.02", "move Car -5 0.6 4", "wait 0.02");
		Assert.Equal(left - 3, GameData.gameTime, 3);
	}

	[Fact]
	public void TheWallEndsTheRoundAndTheGameOverMenuGrowsWithItsSoundHalfASecondLater() {
		// Moving the car to x 5 puts it on the wall. The game-over sound must start between 0.4
		// and 0.5 s later.
		Run("move Car 5 0.6 4", "wait 0.02");
		Assert.True(GameData.isGameOver);
		Assert.True(GameData.isStop);
		Assert.True(Get<AudioSource>("Wall/hitSound").isPlaying);
		Assert.False(Get<AudioSource>("GameMain/bgmSound").isPlaying);
		Run("wait 0.4");
		Assert.False(Get<AudioSource>("GameOverMenu/gameOverSound").isPlaying);
		Run("wait 0.1");
		Assert.True(Get<AudioSource>("GameOverMenu/gameOverSound").isPlaying);
		Assert.Equal(1f, T("GameOverMenu").localScale.x, 3);
	}

	[Fact]
	public void RunningOutOfTimeEndsTheRoundWithNoSoundWhenTheMusicIsOff() {
		// The 0.05 s left runs out within the 0.1 s wait. With the music off, the game-over sound
		// stays silent.
		Run("set GameData.isOnBgm false", "set GameData.gameTime 0.05", "wait 0.1");
		Assert.True(GameData.isGameOver);
		Assert.True(T("GameOverMenu").localScale.x > 0);
		Run("wait 1");
		Assert.False(Get<AudioSource>("GameOverMenu/gameOverSound").isPlaying);
	}

	[Fact]
	public void TheGameOverFocusWrapsOverItsFourButtonsAndReturnActsOnEach() {
		Run("move Car 5 0.6 4", "wait 0.02");
		// Five presses over four buttons go round once plus one more, landing on retryButton.
		for (int i = 0; i < 5; i++) Run("key DownArrow");
		Assert.Equal(1.2f, T("GameOverMenu/retryButton").localScale.x);
		Run("key UpArrow");
		Assert.Equal(1.2f, T("GameOverMenu/moreGames").localScale.x);
		Assert.True(Logs("key Return", "MoreGame"));
		Run("key UpArrow", "key Return");
		Assert.Equal("StartSurface", Scene);
		Load("Level1");
		// UpArrow then DownArrow bring the focus back to where it started, and Return there
		// retries the round in Level1.
		Run("move Car 5 0.6 4", "wait 0.02", "key UpArrow", "key DownArrow", "key Return");
		Assert.False(GameData.isGameOver);
		Assert.Equal("Level1", Scene);
	}

	[Fact]
	public void TheGameOverButtonsRetryChooseReturnAndShowMoreGames() {
		Run("move Car 5 0.6 4", "wait 0.1");
		Assert.True(Logs("click GameOverMenu/moreGames", "MoreGame"));
		Run("click GameOverMenu/retryButton");
		Assert.False(GameData.isGameOver);
		Run("move Car 5 0.6 4", "wait 0.1", "click GameOverMenu/chooseButton");
		Assert.Equal("ChooseLevel", Scene);
		Load("Level1");
		Run("move Car 5 0.6 4", "wait 0.1", "click GameOverMenu/backButton");
		Assert.Equal("StartSurface", Scene);
	}

	[Fact]
	public void DecreateTimeCopiesTheTimeTextTwoUnitsLower() {
		Run("send GameMain DecreateTime");
		// The copy is found as Timetext(Clone), the name Instantiate gives it. It must sit two
		// units below the original.
		Transform copy = T("Timetext(Clone)");
		Assert.Equal(T("GameMain/Timetext").position.y - 2, copy.position.y, 3);
		Assert.StartsWith("Time:", copy.GetComponent<tk2dTextMesh>().text);
	}
}
