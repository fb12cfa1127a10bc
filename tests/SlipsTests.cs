using UnityEngine;
using Xunit;

// The three slips of the first commit that gave wrong results (issue 6): each test failed before its mend.
public class SlipsTests : Play
{
	[Fact]
	public void TheGameOverRewardCountsEveryCarTheGunBlewUp()
	{
		ToRun();
		PickUp("Car_Group3", "GunPowerUp");
		Lay("Car_Group1", 250f);
		Until(() => BulletScript.carsBlasted == 2, 8);
		Engine.Wait(1f);
		Assert.Equal(2, BulletScript.carsBlasted);
	}

	[Fact]
	public void TheGreenCarAchievementShowsOnceForGood()
	{
		ToRun();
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
}
