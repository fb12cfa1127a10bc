/*
 * Pins the numbers the game's rules depend on: the revive price, the space-skip price, miles and
 * speed steps, lane limits, flick thresholds and the score formula. Helpers set each scene up:
 * Crash forces a game over, At places the car at a distance, Swiped checks a lane change, and
 * Flick makes a touch drag.
 */
using UnityEngine;
using Xunit;

// The rules that the jobs rest on.
public class RulesTests : Play
{
	static GameControl.Game_States State { get { return GameControl.Button_Clicked; } }

	// A crash ahead, with no coin on the way.
	static void Crash()
	{
		ClearTraffic();
		// The coins are destroyed after the group is laid, so the group's own coins are removed
		// too.
		Lay("Car_Group1", 60f);
		foreach (GameObject coin in GameObject.FindGameObjectsWithTag("coins"))
			Object.Destroy(coin);
		Until(() => State == GameControl.Game_States.GameOver_State, 15);
	}

	[Fact]
	public void ARevivePrice_100TimesTheRevives_IsOfferedOnlyWhenTheCoinsCoverIt_AndStopsAt500()
	{
		// 99 coins is one short of the first price of 100, so no revive is offered.
		PlayerPrefs.SetInt("totalcoins", 99);
		ToRun();
		Crash();
		Until(() => Shown("Textures/UI/GameOver_Main"), 5);
		Assert.False(Shown("Textures/UI/douwant"));

		NewProcess();
		PlayerPrefs.SetInt("totalcoins", 2100);
		GameControl game = ToRun();
		// No tunnel in this run: its checkpoints never meet their pick.
		game.generateTrainPos = 100;
		game.generateTrainPosOnce = true;
		// Prices run 100, 200, 300, 400, 500 and then stay at 500, so six revives cost 2000 of the
		// 2100 coins.
		for (int revive = 1; revive <= 6; revive++)
		{
			Crash();
			Until(() => Shown("Textures/UI/douwant"), 2);
			Assert.True(Shown("Textures/UI/coin" + Mathf.Min(revive, 5)));
			int coins = PlayerPrefs.GetInt("totalcoins");
			Press("Textures/UI/yes_1");
			Assert.Equal(coins - 100 * Mathf.Min(revive, 5), PlayerPrefs.GetInt("totalcoins"));
		}
		// Both the saved and the run's coins are zeroed, since either one left above zero could
		// still cover a price.
		PlayerPrefs.SetInt("totalcoins", 0);
		game.tempCoinsCollected = 0;
		Crash();
		Until(() => Shown("Textures/UI/GameOver_Main"), 5);
		Assert.False(Shown("Textures/UI/douwant"));
	}

	[Fact]
	public void SkippingSpaceNeedsMoreCoinsThanThePrice_ARestartRaisesIt_PayingResetsIt()
	{
		GameControl game = ToSpace();
		Turn("left");
		// In space, a left swipe brings up the skip screen within 5 s.
		Until(() => Shown("Textures/UI/to skip the"), 5);
		Press("Textures/UI/Restart");
		Until(() => GameControl.SpaceBtnClick == GameControl.SpaceStates.SpaceIngameState, 3);
		Engine.Wait(1.5f);
		Turn("left");
		Until(() => Shown("Textures/UI/to skip the"), 5);
		// After one restart the price icon is coin2, and 200 coins is still not enough: the price
		// must be exceeded.
		Assert.True(Shown("Textures/UI/coin2"));
		game.tempCoinsCollected = 200;
		Engine.Frame();
		Assert.False(Shown("Textures/UI/pay_1"));
		game.tempCoinsCollected = 201;
		Press("Textures/UI/pay_1");
		Engine.Frame();
		// Paying at 201 takes 200 and leaves 1, ends the space level and leaves 10 tagged coins.
		Assert.Equal(1, game.tempCoinsCollected);
		Assert.False(game.inSpaceLevel);
		Assert.Equal(10, GameObject.FindGameObjectsWithTag("coins").Length);
	}

	// The car put at a distance, as far as Miles go.
	static void At(float z)
	{
		ClearTraffic();
		Car.transform.position = new Vector3(4f, 1.3f, z);
		Engine.Wait(0.1f);
	}

	[Fact]
	public void MilesCountEvery250_AndTheSpeedStepsOncePerFiveMiles_UpTo70_ThenDrops()
	{
		ToRun();
		// Relative to the -2859 base, 249 still gives 0 miles and 250 gives 1.
		At(-2859f + 249f);
		Assert.Equal(0, GameControl.Miles);
		At(-2859f + 250f);
		Assert.Equal(1, GameControl.Miles);
		// Each mile count is paired with the speed expected there: 4 gives 40, 5 and 9 give 50, 10
		// and 14 give 60, 15 and 19 give 70. Two placements per mile let the speed step land.
		int[] expected = { 40, 50, 50, 60, 60, 70, 70 };
		int[] miles = { 4, 5, 9, 10, 14, 15, 19 };
		for (int i = 0; i < miles.Length; i++)
		{
			At(-2859f + 250f * miles[i] + 10f);
			At(-2859f + 250f * miles[i] + 100f);
			Assert.Equal(expected[i], Car_Script.walkSpeedCount);
		}
		At(-2859f + 250f * 20 + 10f);
		// At 20 miles the speed drops back into 40 to 60, and the controller's speed matches it.
		Assert.InRange(Car_Script.walkSpeedCount, 40, 60);
		Assert.Equal(Car_Script.walkSpeedCount, ThirdPersonController.walkSpeed);
	}

	static void Swiped(string direction, float x)
	{
		Turn(direction);
		// Exact equality: lanes sit at x 0, 4 and 8, and a swipe past the edge leaves x unchanged.
		Assert.Equal(x, Car.transform.position.x);
	}

	[Fact]
	public void ASwipeThatWouldLeaveTheRoadIsDropped_AndTheUpsideDownCameraTurnsTheSides()
	{
		ToRun();
		ClearTraffic();
		Swiped("left", 0f);
		Swiped("left", 0f);
		Swiped("right", 4f);
		Swiped("right", 8f);
		Swiped("right", 8f);
		// With the camera turned 180, left moves toward higher x and right toward lower x.
		Car_Script.cameraRotation = 180f;
		Swiped("left", 8f);
		Swiped("right", 4f);
		Swiped("right", 0f);
		Swiped("right", 0f);
		Swiped("left", 4f);
	}

	static FlickControl.FlickType Flick(FlickControl flick, float dx, float dy, bool keypad = false)
	{
		Touch(flick, 300, 300, TouchPhase.Began);
		if (keypad)
			Engine.Press(KeyCode.Keypad4);
		return Touch(flick, 300 + dx, 300 + dy, TouchPhase.Ended);
	}

	[Fact]
	public void AFlickNeedsMoreThan20_TheLongerAxisWins_ATieIsVertical_AndAKeyComesFirst()
	{
		Start();
		FlickControl flick = new FlickControl();
		// A move of (20,-20) is not more than 20 on either axis, so it is a tap. (30,-10) and
		// (-21,0) go horizontal, ties at 25 go vertical by the sign of dy, and the key beats a
		// 50-unit upward drag.
		Assert.Equal(FlickControl.FlickType.Touchd, Flick(flick, 20, -20));
		Assert.Equal(FlickControl.FlickType.Right, Flick(flick, 30, -10));
		Assert.Equal(FlickControl.FlickType.Left, Flick(flick, -21, 0));
		Assert.Equal(FlickControl.FlickType.Down, Flick(flick, 25, -25));
		Assert.Equal(FlickControl.FlickType.Up, Flick(flick, -25, 25));
		Assert.Equal(FlickControl.FlickType.Left, Flick(flick, 0, 50, true));
	}

	[Fact]
	public void TheGameOverScoresTenPerCoinPlusTheBonus_ACoinAndFivePerJump()
	{
		GameControl game = ToRun();
		ClearTraffic();
		GameObject group = Lay("Car_Group1", 100f);
		GameObject enemy = group.transform.GetChild(2).gameObject;
		// The car stops 8 units short of the enemy and swipes up, then must register one jump
		// within 2 s.
		DriveTo(enemy.transform.position.x, enemy.transform.position.z - 8f);
		Program.Swipe("up");
		Until(() => GreenCar.totalJumpCount == 1, 2);
		GameObject aCoin = group.transform.GetChild(5).gameObject;
		DriveTo(aCoin.transform.position.x, aCoin.transform.position.z);
		Crash();
		Until(() => GameControl.totalScore > 0, 8);
		Assert.Equal(CoinScript.coinsCount + 5, GameControl.bonusScore);
		// With one coin, the bonus is 1 + 5 = 6 and the total is 10 + 6 = 16.
		Assert.Equal(CoinScript.coinsCount * 10 + GameControl.bonusScore, GameControl.totalScore);
		Assert.Contains(Engine.Gui, r => r.call == "Label" && r.shows == GameControl.bonusScore.ToString());
	}
}
