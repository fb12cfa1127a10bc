/*
 * Replays particular play situations through the Play helpers and asserts the outcome each must
 * reach: the gun's blast count, the green-car achievement flag, time scale after continuing,
 * restarting space, a tunnel after an overshot checkpoint, the space pause flow and asteroid
 * clearing. Clearing traffic inside Until keeps the car alive while the test waits.
 */
using UnityEngine;
using Xunit;

// The slips of the first commit that gave wrong results: each test failed before its mend.
public class SlipsTests : Play
{
	[Fact]
	public void TheGameOverRewardCountsEveryCarTheGunBlewUp()
	{
		ToRun();
		PickUp("Car_Group3", "GunPowerUp");
		Lay("Car_Group1", 250f);
		Until(() => BulletScript.carsBlasted == 2, 8);
		// The extra second checks that the count stays at 2 and is not counted again.
		Engine.Wait(1f);
		Assert.Equal(2, BulletScript.carsBlasted);
	}

	[Fact]
	public void TheGreenCarAchievementShowsOnceForGood()
	{
		ToRun();
		// Set above a threshold the game checks; traffic is cleared every frame until the flag
		// shows, which must also be saved as 1.
		GreenCar.greenCarCount = 51;
		Until(() =>
		{
			ClearTraffic();
			return GameControl.SharedInstance.showAcheivementGreen;
		}, 11);
		Assert.Equal(1, PlayerPrefs.GetInt("showAcheivementGreen"));
	}

	[Fact]
	public void ContinuingWithinASecondOfThePauseLeavesTimeRunning()
	{
		ToRun();
		Press("Textures/UI/PauseButton");
		// Continue is pressed right after the pause; 1.5 s later time must be running at scale 1.
		Press("Textures/UI/Continue");
		Engine.Wait(1.5f);
		Assert.Equal(1f, Time.timeScale);
	}

	[Fact]
	public void RestartingSpaceWithinASecondOfThePauseStartsItAgain()
	{
		ToSpace();
		Press("Textures/UI/PauseButton");
		Press("Textures/UI/Restart");
		Until(() => GameControl.SpaceBtnClick == GameControl.SpaceStates.SpaceIngameState, 3);
	}

	[Fact]
	public void ACheckpointCountPastThePickStillBringsATunnel()
	{
		GameControl game = ToRun();
		Until(() =>
		{
			ClearTraffic();
			return game.generateTrainPosOnce;
		}, 20);
		// Sets the count one past the chosen checkpoint, so an exact-match check would never fire;
		// the camera must still start rotating.
		CheckPoint_Script.checkPointCount = game.generateTrainPos + 1;
		Until(() =>
		{
			ClearTraffic();
			return game.rotateCamera;
		}, 20);
	}

	[Fact]
	public void ContinuingOrRestartingAPausedSpaceLevelDrivesOn_AndTheBackKeyPausesAgain()
	{
		ToSpace();
		foreach (string button in new[] { "Textures/UI/Continue", "Textures/UI/Restart" })
		{
			Program.Run("key Escape");
			// The wait lets the pause screen settle before pressing; after each choice the car
			// must gain over 10 units within a second.
			Engine.Wait(1.5f);
			Press(button);
			Until(() => GameControl.SpaceBtnClick == GameControl.SpaceStates.SpaceIngameState, 2);
			float z = Car.transform.position.z;
			Until(() =>
			{
				ClearTraffic();
				return Car.transform.position.z > z + 10f;
			}, 1);
		}
		Program.Run("key Escape");
		Engine.Frame();
		Assert.True(GameControl.SharedInstance.pauseStatus);
	}

	[Fact]
	public void ASpaceWinLeavesNoAsteroidsOnTheRoad()
	{
		GameControl game = ToSpace();
		Until(() => GameObject.FindGameObjectsWithTag("meteroids").Length > 0, 1);
		// Setting tempTime so that Time.time minus it equals clockTime ends the space timer, and
		// the level must end within a second with no asteroids left.
		GameControl.tempTime = Time.time - game.clockTime;
		Until(() => !game.inSpaceLevel, 1);
		Assert.Empty(GameObject.FindGameObjectsWithTag("meteroids"));
	}
}
