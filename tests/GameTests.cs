/*
 * Drives the game from the menu through runs, power-ups, crashes, pauses and the space, snow and
 * desert stretches. Each test asserts on the static fields the game scripts expose, on
 * PlayerPrefs, on the GUI calls recorded in Engine.Gui and on the lines in Engine.Log. Play's
 * Start, ToRun or ToSpace open each test. Until, Engine.Wait and Engine.Frame then move the game
 * on, and Program's Tap, Swipe and Run commands stand for the player. Values put into PlayerPrefs
 * before a start act as an earlier save. NewProcess followed by a new start is used as a later
 * launch of the program.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// The game's jobs, from Play on the menu, driven through the player's commands.
public class GameTests : Play
{
	/// <summary>
	/// Button_Clicked is the game's current state, so tests can compare it with Game_States values
	/// directly.
	/// </summary>
	static GameControl.Game_States State { get { return GameControl.Button_Clicked; } }

	[Fact]
	public void TheFirstStartShowsTheDemoCar_LaterStartsSkipIt()
	{
		Start(false);
		Program.Tap("Play");
		Until(() => Engine.Level == 1, 10);
		GameObject demo = GameObject.Find("Car2");
		float top = 0f, right = 0f;
		// The demo car's highest y and largest x are kept on every check until the game reaches
		// Ingame_State, because the check at the end only sees its final position.
		Until(() =>
		{
			top = Mathf.Max(top, demo.transform.position.y);
			right = Mathf.Max(right, demo.transform.position.x);
			return State == GameControl.Game_States.Ingame_State;
		}, 20);
		// The demo car must have jumped above y 3, reached x 8 and ended at x 4. Lanes are 4
		// apart: the keypad test finds x 0 after a left turn and x 8 after two Keypad6 presses, so
		// 4 is the middle lane.
		Assert.True(top > 3f && right == 8f && demo.transform.position.x == 4f);
		Assert.False(demo.activeSelf);
		Assert.Equal(1, PlayerPrefs.GetInt("counterZeroStatus"));

		NewProcess();
		Start();
		Program.Tap("Play");
		Until(() => Engine.Level == 1, 10);
		Engine.Frame();
		Assert.Equal(GameControl.Game_States.Ingame_State, State);
		// Assert.False of "A or B" holds only if Car is found and Car2 is not. With
		// counterZeroStatus saved as 1, the later start goes straight into Ingame_State with no
		// demo car.
		Assert.False(GameObject.Find("Car") == null || GameObject.Find("Car2") != null);
	}

	[Fact]
	public void TheCountdownAndTheFirstRunsSwipeHintComeBeforeTheRun()
	{
		// Saving counterZeroStatus as 1 first skips the demo, as the test above shows, so the
		// countdown follows the level load.
		PlayerPrefs.SetInt("counterZeroStatus", 1);
		Start(false);
		Program.Tap("Play");
		Until(() => Engine.Level == 1, 10);
		// Each texture is waited for only after the one before it has been seen, so 3, 2, 1, Go
		// and the swipe hint must come in this order.
		foreach (string shown in new[] { "Textures/UI/3", "Textures/UI/2", "Textures/UI/1", "Textures/UI/Go", "Textures/UI/Swipe" })
			Until(() => Shown(shown), 7);
		Assert.Equal(1, PlayerPrefs.GetInt("swipeDetailStatus"));
		Until(() => State == GameControl.Game_States.ActualIngame_State, 5);
	}

	[Fact]
	public void TheSpeedStepsUp_MilesCount_RoadsLeapfrog_AndPopupsShow()
	{
		GameControl game = ToRun();
		Engine.Wait(1f);
		Assert.InRange(ThirdPersonController.walkSpeed, 10f, 30f);
		Until(() => ThirdPersonController.walkSpeed == 40f, 5);
		Until(() =>
		{
			// ClearTraffic runs inside the condition, so it is repeated on every check while the
			// miles add up, not only once before the wait.
			ClearTraffic();
			return GameControl.Miles == 1;
		}, 30);
		Assert.Equal(1, PlayerPrefs.GetInt("Miles"));
		Engine.Frame();
		// The popup's rect is centred on the 640-pixel screen: 149 + 342 + 149 = 640.
		Assert.Contains(Engine.Gui, r => r.rect.x == 149f && r.rect.width == 342f);
		Until(() =>
		{
			ClearTraffic();
			return GameControl.Miles == 5;
		}, 60);
		Engine.Wait(2f);
		Assert.Equal(50, Car_Script.walkSpeedCount);
		Assert.Equal(50f, ThirdPersonController.walkSpeed);
		// Both road pieces must lie less than 150 behind the car after five miles, which holds
		// only if they were moved ahead as it drove.
		Assert.True(game.road1.transform.position.z > Car.transform.position.z - 150f);
		Assert.True(game.road2.transform.position.z > Car.transform.position.z - 150f);
	}

	[Fact]
	public void LanesAndJumpBySwipeAndKeypad()
	{
		ToRun();
		Turn("left");
		// Turn("left") leaves the car in the left lane at x 0, and each Keypad6 press moves it 4
		// to the right, so two presses give 8.
		Assert.Equal(0f, Car.transform.position.x);
		Program.Run("key Keypad6");
		Engine.Wait(0.2f);
		Program.Run("key Keypad6");
		Engine.Wait(0.2f);
		Assert.Equal(8f, Car.transform.position.x);
		Program.Swipe("up");
		Engine.Wait(0.2f);
		Assert.True(Car.transform.position.y > 4f);
		Engine.Wait(1f);
		// Keypad8 is pressed a second after the swipe jump, so the check below it looks for a jump
		// made by the key itself.
		Program.Run("key Keypad8");
		Engine.Wait(0.2f);
		Assert.True(Car.transform.position.y > 4f);
	}

	[Fact]
	public void CheckpointsBringTraffic_TunnelsBringTrainsAndTheUpsideDownCamera_ThenTheRoadComesBack()
	{
		GameControl game = ToRun();
		Until(() =>
		{
			ClearTraffic();
			return CheckPoint_Script.checkPointCount == 1;
		}, 20);
		Engine.Frame();
		// After the first checkpoint, a traffic clone must stand at road2's z.
		Assert.Contains(GameObject.FindGameObjectsWithTag("CarsClone"), g => g.transform.position.z == game.road2.transform.position.z);
		bool trains = false, upsideDown = false;
		Until(() =>
		{
			trains |= GameObject.FindGameObjectsWithTag("trainpattern").Length > 0;
			upsideDown |= Car_Script.cameraRotation == 180f;
			ClearTraffic();
			// trains and upsideDown remember anything seen on any check. The loop ends once trains
			// have come and gone and both tunnel renderers are off.
			return trains && !ThirdPersonController.trainMode && !game.tunnel1Rendr.enabled && !game.tunnel2Rendr.enabled;
		}, 120);
		Assert.True(upsideDown);
		Assert.True(game.road1child0.activeSelf && game.road2Child0.activeSelf && !game.rotateCamera);
	}

	[Fact]
	public void CoinsCount_AnACoinCountsThree_AndTheTotalIsSavedAtTheRunsEnd()
	{
		GameControl game = ToRun();
		ClearTraffic();
		GameObject aCoin = GameObject.Find("ACoin");
		// The nearest plain Coin and the one ACoin are kept. Every other coin is destroyed, so
		// only these two can add to the count.
		GameObject coin = GameObject.FindGameObjectsWithTag("coins").Where(c => c.name == "Coin").OrderBy(c => c.transform.position.z).First();
		foreach (GameObject other in GameObject.FindGameObjectsWithTag("coins").Where(c => c != coin && c != aCoin))
			Object.Destroy(other);
		DriveTo(coin.transform.position.x, coin.transform.position.z);
		Assert.Equal(1, game.tempCoinsCollected);
		DriveTo(aCoin.transform.position.x, aCoin.transform.position.z);
		// The count goes from 1 to 4, so the ACoin adds 3. coinsCount is 2 because it counts
		// pickups, not their value.
		Assert.Equal(4, game.tempCoinsCollected);
		Assert.Equal(2, CoinScript.coinsCount);
		// totalcoins is still 0 during the run. It gets the run's coins only after the game over,
		// as checked below.
		Assert.Equal(0, PlayerPrefs.GetInt("totalcoins"));

		Lay("Car_Group1", 60f);
		Until(() => State == GameControl.Game_States.GameOver_State, 10);
		Engine.Frame();
		// The count is at least 4, not exactly 4, because coins may still be picked up before the
		// laid group is hit.
		Assert.True(game.tempCoinsCollected >= 4);
		Assert.Equal(game.tempCoinsCollected, PlayerPrefs.GetInt("totalcoins"));
	}

	[Fact]
	public void TheHelicopterFlies10s_SteersByTilt_ThenBlinks()
	{
		ToRun();
		PickUp("Car_Group2", "HelicopterPowerUp");
		Assert.True(Car_Script.helicopterMode);
		Assert.Equal(1, PlayerPrefs.GetInt("helicopterDetail"));
		Engine.Wait(4f);
		Assert.True(Car.transform.position.y > 10f && Car_Script.HelicopterFan.enabled);
		float x = Car.transform.position.x;
		Program.Run("tilt 1");
		Engine.Wait(0.3f);
		Assert.True(Car.transform.position.x > x);
		Until(() => !Car_Script.helicopterMode, 7);
		// Once helicopter mode ends, the car is back at x 4, the middle lane, whatever the tilt
		// did.
		Assert.True(Car.transform.position.x == 4f && !Car_Script.HelicopterFan.enabled);
		bool hidden = false;
		Until(() =>
		{
			// hidden records any check on which the car renderer was off while helicopterDisplay
			// lasted, which is how the blinking is seen.
			hidden |= !Car_Script.carRendr.enabled;
			return !CarBumperScript.helicopterDisplay;
		}, 3);
		Engine.Wait(0.5f);
		Assert.True(hidden && Car_Script.carRendr.enabled);
	}

	[Fact]
	public void TheGunBlastsCarsIntoTenCoinsFor10s()
	{
		ToRun();
		PickUp("Car_Group3", "GunPowerUp");
		Assert.True(Car_Script.gunMode && GameObject.Find("Gun 1").GetComponent<MeshRenderer>().enabled);
		int coins = GameObject.FindGameObjectsWithTag("coins").Length;
		Lay("Car_Group1", 200f);
		Until(() => BulletScript.carsBlasted > 0, 5);
		Engine.Frame();
		// At least ten more coins than before show that a blasted car turned into ten coins.
		Assert.True(GameObject.FindGameObjectsWithTag("coins").Length >= coins + 10);
		Until(() => !Car_Script.gunMode, 10);
		Assert.False(GameObject.Find("Gun 1").GetComponent<MeshRenderer>().enabled);
	}

	[Fact]
	public void TheGlovesShieldTheCarFor10s()
	{
		ToRun();
		PickUp("Car_Group4", "BoxingPunchPowerUp");
		Assert.True(CarBumperScript.shieldDisplay && GameObject.Find("Glove1").GetComponent<MeshRenderer>().enabled);
		GameObject enemy = GameObject.FindGameObjectsWithTag("enemyCars").First(e => e.transform.position.z > Car.transform.position.z);
		DriveTo(enemy.transform.position.x, enemy.transform.position.z);
		// The enemy compares equal to null because the Object operator treats a destroyed object
		// as null. The state stays in the run, so the shield took the hit.
		Assert.True(enemy == null);
		Assert.Equal(GameControl.Game_States.ActualIngame_State, State);
		Engine.Wait(10f);
		Assert.False(CarBumperScript.shieldDisplay || GameObject.Find("Glove1").GetComponent<MeshRenderer>().enabled);
	}

	// A run that crashes into a group laid ahead, after the given miles.
	static GameControl Crash(GameControl game, int miles = 0)
	{
		// miles defaults to 0, so by default the group is laid at once. With 1, the crash comes
		// after the first mile.
		Until(() =>
		{
			ClearTraffic();
			return GameControl.Miles >= miles;
		}, 60);
		Lay("Car_Group1", 60f);
		Until(() => State == GameControl.Game_States.GameOver_State, 10);
		return game;
	}

	[Fact]
	public void TheCrashBringsThePoliceSceneAndTheGameOverPanel()
	{
		Start();
		Press("Textures/UI/Icon/leaderBoard");
		GameControl game = PlayFromMenu();
		Crash(game, 1);
		Vector3 cam = Camera.main.transform.position;
		Engine.Wait(0.2f);
		// Comparing the camera position before and after 0.2 shows that the camera moves after the
		// crash.
		Assert.NotEqual(cam, Camera.main.transform.position);
		Assert.NotNull(GameObject.Find("Explosion(Clone)"));
		Assert.True(Logged("Handheld.Vibrate"));
		Until(() => GameObject.Find("Car2") != null && GameObject.Find("Road1") == null, 1);
		Until(() => Shown("Textures/UI/GameOver_Main"), 3);
		Until(() => Logged("LeaderBoard Score is :- 1"), 4);
		// A Label showing "1" is the one mile driven before the crash.
		Assert.Contains(Engine.Gui, r => r.call == "Label" && r.shows == "1");
		Until(() => !game.hitEffectOver, 6);
		Engine.Frame();
		// bestMiles is checked only after hitEffectOver has turned false and another frame has
		// run.
		Assert.Equal(1, PlayerPrefs.GetInt("bestMiles"));
		GPGSMediator.Instance.ShowLeaderBoard();
		Assert.True(Logged("PlayGames: leaderboard YOUR_LEADERBOARD_ID_MILES: best 1"));
	}

	[Fact]
	public void ARevivePaysAndResumes_NoGoesToTheGameOver()
	{
		// 350 coins are saved first so a revive can be paid for; the revive costs 100, as the next
		// check shows.
		PlayerPrefs.SetInt("totalcoins", 350);
		GameControl game = Crash(ToRun());
		Until(() => Shown("Textures/UI/douwant"), 2);
		int coins = PlayerPrefs.GetInt("totalcoins");
		Press("Textures/UI/yes_1");
		Assert.Equal(GameControl.Game_States.ActualIngame_State, State);
		Assert.Equal(coins - 100, PlayerPrefs.GetInt("totalcoins"));
		Engine.Wait(2f);
		// z above -2700 and a non-zero speed show the car drove on after the revive. A restart
		// instead puts it below -2800.
		Assert.True(Car.transform.position.z > -2700f && ThirdPersonController.walkSpeed > 0f);

		Crash(game);
		Until(() => Shown("Textures/UI/douwant"), 2);
		Assert.True(Shown("Textures/UI/coin2"));
		coins = PlayerPrefs.GetInt("totalcoins");
		Press("Textures/UI/no_1");
		Until(() => Shown("Textures/UI/GameOver_Main"), 2);
		// Choosing no leaves totalcoins as it was when the offer showed.
		Assert.Equal(coins, PlayerPrefs.GetInt("totalcoins"));
	}

	[Fact]
	public void RestartAndMenuFromTheGameOver()
	{
		GameControl game = Crash(ToRun());
		Until(() => Shown("Textures/UI/Restart"), 5);
		Press("Textures/UI/Restart");
		Until(() => Shown("Textures/UI/loading_bg"), 1);
		Until(() => State == GameControl.Game_States.ActualIngame_State, 20);
		Assert.True(Car.transform.position.z < -2800f);

		Crash(game);
		Until(() => Shown("Textures/UI/Menu"), 5);
		Press("Textures/UI/Menu");
		Until(() => Engine.Level == 0, 10);
		Engine.Frame();
		Assert.Equal(UIScript.uiGameStates.TempStates, UIScript.bttnClicked);
	}

	[Fact]
	public void PauseByButtonBackKeyOrLeaving_ThenContinueRestartOrMenu()
	{
		ToRun();
		Press("Textures/UI/PauseButton");
		Assert.Equal(GameControl.Game_States.Pause_State, State);
		Engine.Wait(1.5f);
		// Time.timeScale is 0 while paused, and Continue sets it back to 1.
		Assert.Equal(0f, Time.timeScale);
		float z = Car.transform.position.z;
		Press("Textures/UI/Continue");
		Until(() => State == GameControl.Game_States.ActualIngame_State, 1);
		Engine.Wait(0.5f);
		Assert.True(Time.timeScale == 1f && Car.transform.position.z > z);

		Program.Run("key Escape");
		Engine.Frame();
		Assert.Equal(GameControl.Game_States.Pause_State, State);
		Engine.Wait(1.5f);
		Press("Textures/UI/Restart");
		Until(() => State == GameControl.Game_States.ActualIngame_State, 20);
		Assert.True(Logged("Flurry: event Restart"));

		// The pause command stands for leaving the app, the third way into Pause_State named in
		// the test.
		Program.Run("pause");
		Assert.Equal(GameControl.Game_States.Pause_State, State);
		Engine.Wait(1.5f);
		Press("Textures/UI/Menu");
		Until(() => Engine.Level == 0, 10);
	}

	[Fact]
	public void SpaceHasAsteroidsAndATimer_AHitOffersARestart_AWinLaysCoins()
	{
		GameControl game = ToSpace();
		Engine.Wait(0.5f);
		Assert.True(game.neonTunnel1.activeSelf);
		Assert.NotEmpty(GameObject.FindGameObjectsWithTag("meteroids"));
		// A label reading clockTime - 1 half a second into space shows the timer counting down
		// from clockTime; with a clockTime of 30 it reads "29".
		Assert.Contains(Engine.Gui, r => r.shows == (game.clockTime - 1).ToString());
		Turn("left");
		Until(() => GameControl.SpaceBtnClick == GameControl.SpaceStates.SpaceGameoverState, 5);
		Engine.Frame();
		Assert.True(Shown("Textures/UI/to skip the") && Shown("Textures/UI/coin1"));
		Press("Textures/UI/Restart");
		Until(() => GameControl.SpaceBtnClick == GameControl.SpaceStates.SpaceIngameState, 3);

		Until(() =>
		{
			ClearTraffic();
			// The limit is the timer's length plus 2, so the space stretch must end when the timer
			// runs out.
			return !game.inSpaceLevel;
		}, game.clockTime + 2);
		Engine.Frame();
		// A win lays exactly ten coins more than 25 ahead of the car.
		Assert.Equal(10, GameObject.FindGameObjectsWithTag("coins").Count(c => c.transform.position.z > Car.transform.position.z + 25f));
	}

	[Fact]
	public void SnowAndDesertRoadsComeAfterSpace()
	{
		GameControl game = ToSpace();
		Until(() =>
		{
			ClearTraffic();
			return game.snowLevel1.activeSelf || game.snowLevel2.activeSelf;
		}, 60);
		Assert.True(game.transform.GetChild(4).gameObject.activeSelf);
		Assert.Contains(GameObject.FindGameObjectsWithTag("CarsClone"), g => new[] { "Car_Group9(Clone)", "Car_Group10(Clone)", "Car_Group11(Clone)" }.Contains(g.name));

		// After space a tunnel comes only when the checkpoints meet their pick: the next one is made it.
		Until(() =>
		{
			ClearTraffic();
			if (!game.rotateCamera)
				game.generateTrainPos = CheckPoint_Script.checkPointCount + 1;
			return game.desertLevel1.activeSelf || game.desertLevel2.activeSelf;
		}, 300);
	}

	static void JumpOver(GameObject enemy)
	{
		// The car is driven to 8 behind the enemy in its lane, swipes up, and must pass 3 beyond
		// it within the limit.
		DriveTo(enemy.transform.position.x, enemy.transform.position.z - 8f);
		Program.Swipe("up");
		Until(() => Car.transform.position.z > enemy.transform.position.z + 3f, 2);
	}

	[Fact]
	public void AnAchievementPopupShowsOnceForGood()
	{
		ToRun();
		ClearTraffic();
		// Starting from 50 means one jump brings the count to 51, which the achievement checks
		// below rely on.
		RedCar.redCarCount = 50;
		GameObject group = Lay("Car_Group1", 100f);
		JumpOver(group.transform.GetChild(2).gameObject);
		Assert.Equal(51, RedCar.redCarCount);
		Assert.Equal(1, PlayerPrefs.GetInt("redCarCount"));
		Engine.Wait(1f);
		Assert.Contains(Engine.Gui, r => r.rect.x == 149f && r.rect.y == 380f);
		Until(() =>
		{
			ClearTraffic();
			return PlayerPrefs.GetInt("showAcheivementRed") == 1;
		}, 10);
		Engine.Frame();
		// The popup is gone once showAcheivementRed is saved as 1.
		Assert.DoesNotContain(Engine.Gui, r => r.rect.x == 149f && r.rect.y == 380f);

		NewProcess();
		ToRun();
		RedCar.redCarCount = 51;
		Engine.Wait(1f);
		// After a new process, a count of 51 shows no popup, because the saved flag still holds.
		Assert.DoesNotContain(Engine.Gui, r => r.rect.x == 149f && r.rect.y == 380f);
	}

	[Fact]
	public void AdsShowWhereTheCodeShowsThem_NoneOnceRemoved_AndAnalyticsLogEvents()
	{
		ToRun();
		Press("Textures/UI/PauseButton");
		Engine.Wait(1.5f);
		Press("Textures/UI/Restart");
		Assert.True(Logged("Flurry: session started") && Logged("Flurry: event Play") && Logged("Flurry: event Restart"));
		// The log must hold at least three interstitial lines by the first restart.
		Assert.True(Engine.Log.Count(l => l == "Admob: interstitial shown") >= 3);

		PlayerPrefs.SetInt("RemoveAds", 1);
		NewProcess();
		GameControl game = ToRun();
		Press("Textures/UI/PauseButton");
		Assert.True(Logged("Flurry: event Play"));
		// With RemoveAds saved as 1, Flurry still logs Play, but no Admob line appears in the log
		// at all.
		Assert.DoesNotContain(Engine.Log, l => l.StartsWith("Admob:"));
	}
}
