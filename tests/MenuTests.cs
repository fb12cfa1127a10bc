/*
 * Exercises the main menu the way a player does: each test starts the program, taps objects or
 * presses drawn GUI items, lets engine time pass, then checks UIScript state, the camera position,
 * PlayerPrefs and the engine log. The Play base resets the game's statics and deletes PlayerPrefs
 * before every test, so each one begins as a first install. A call to NewProcess inside a test
 * ends the program but keeps what it saved, so the following Start must read the saved values
 * back.
 */
using System.Linq;
using Unibill;
using UnityEngine;
using Xunit;

// The menu's jobs, driven through the player's commands.
public class MenuTests : Play
{
	/// <summary>
	/// Read fresh on every access, so a Vector3 copied from it earlier is a snapshot to compare the
	/// later position against.
	/// </summary>
	static Vector3 CameraAt { get { return Camera.main.transform.position; } }

	static void ToSettings()
	{
		Press("Textures/UI/Icon/settings");
		// The later asserts on camera position and state run only after this 1.2 s of engine time,
		// the same wait the back presses use.
		Engine.Wait(1.2f);
	}

	[Fact]
	public void TheMenuOpensWithTheSavedSoundAndMusic()
	{
		Start();
		// The -1 default means a 0 here proves the first start wrote each key, not merely that the
		// key was missing.
		Assert.Equal(0, PlayerPrefs.GetInt("InternalSound", -1));
		Assert.Equal(0, PlayerPrefs.GetInt("backgroundMusic", -1));
		Assert.Equal(0, PlayerPrefs.GetInt("FirstTimePlayingGame", -1));
		Assert.False(Camera.main.audio.mute);

		PlayerPrefs.SetInt("InternalSound", 1);
		PlayerPrefs.SetInt("backgroundMusic", 1);
		PlayerPrefs.SetInt("FirstTimePlayingGame", 1);
		// Statics go back to their first values while the three saved 1s stay, so this second
		// start can only get its settings from PlayerPrefs.
		NewProcess();
		Start();
		Assert.Equal(1, PlayerPrefs.GetInt("FirstTimePlayingGame"));
		// A true flag goes with a muted source here, so true means the sound or music is off.
		Assert.True(UIScript.internalSound && UIScript.backgroundMusic);
		Assert.True(Camera.main.audio.mute && Camera.main.transform.GetChild(0).audio.mute);
		Assert.True(GameObject.Find("SoundNormal").transform.GetChild(0).GetComponent<MeshRenderer>().enabled);
		Assert.False(GameObject.Find("MusicNormal").GetComponent<MeshRenderer>().enabled);
	}

	[Fact]
	public void SoundGoesOffAndOnAndIsSaved()
	{
		Start();
		ToSettings();
		// The first tap turns sound off: the flag is set, the camera's first child is muted and 1
		// is saved. The second tap reverses the flag and saves 0.
		Program.Tap("SoundNormal");
		Assert.True(UIScript.internalSound && Camera.main.transform.GetChild(0).audio.mute);
		Assert.Equal(1, PlayerPrefs.GetInt("InternalSound"));
		Program.Tap("SoundNormal");
		Assert.False(UIScript.internalSound);
		Assert.Equal(0, PlayerPrefs.GetInt("InternalSound"));
	}

	[Fact]
	public void MusicGoesOffAndOnAndIsSaved()
	{
		Start();
		ToSettings();
		Program.Tap("MusicNormal");
		Assert.True(UIScript.backgroundMusic && Camera.main.audio.mute);
		Assert.Equal(1, PlayerPrefs.GetInt("backgroundMusic"));
		Program.Tap("MusicNormal");
		// One assert covers both the flag and the camera mute, so both must be cleared together.
		Assert.False(UIScript.backgroundMusic || Camera.main.audio.mute);
		Assert.Equal(0, PlayerPrefs.GetInt("backgroundMusic"));
	}

	[Fact]
	public void TheSettingsScreenOpensAndGoesBack()
	{
		Start();
		Vector3 main = CameraAt;
		ToSettings();
		Assert.Equal(UIScript.uiGameStates.SettingsStates, UIScript.bttnClicked);
		// Compared to 3 decimal places, so a camera still moving slightly off 0.055 fails.
		Assert.Equal(0.055f, CameraAt.x, 3);
		Press("Textures/UI/BackButton");
		Engine.Wait(1.2f);
		Assert.Equal(UIScript.uiGameStates.TempStates, UIScript.bttnClicked);
		Assert.Equal(main.z, CameraAt.z, 3);
		Assert.True(Shown("Textures/UI/Icon/settings"));

		// Both objects must open the same settings screen, and it must be live. The sound toggle
		// flips on each pass, so two passes leave it where it began. Escape must return to the
		// menu just as the back button does.
		foreach (string button in new[] { "Settings", "SettingStrip" })
		{
			Program.Tap(button);
			Engine.Wait(2.5f);
			Assert.Equal(UIScript.uiGameStates.SettingsStates, UIScript.bttnClicked);
			bool sound = UIScript.internalSound;
			Program.Tap("SoundNormal");
			Assert.NotEqual(sound, UIScript.internalSound);
			Program.Run("key Escape");
			Engine.Wait(1.2f);
			Assert.Equal(UIScript.uiGameStates.TempStates, UIScript.bttnClicked);
		}
	}

	[Fact]
	public void TheCreditsScrollAndGoBackToTheSettings()
	{
		Start();
		ToSettings();
		Program.Tap("Credit_Button");
		Engine.Wait(1.2f);
		Assert.Equal(UIScript.uiGameStates.CreditsStates, UIScript.bttnClicked);
		float top = Engine.Gui.Single(r => r.shows == "FBX/Taxi/credits").rect.y;
		Engine.Wait(1f);
		// After one second the credits sit 50 units higher, with both values rounded to whole
		// numbers before comparing.
		Assert.Equal(top - 50f, Engine.Gui.Single(r => r.shows == "FBX/Taxi/credits").rect.y, 0);
		Press("Textures/UI/BackButton");
		Engine.Wait(1.2f);
		Assert.Equal(UIScript.uiGameStates.SettingsStates, UIScript.bttnClicked);

		Program.Tap("Credits");
		Engine.Wait(2.5f);
		Assert.Equal(UIScript.uiGameStates.CreditsStates, UIScript.bttnClicked);
		// Reaching credits by tapping the object moves the camera to z 0.286, and going back
		// returns it to -0.25.
		Assert.Equal(0.286f, CameraAt.z, 3);
		Press("Textures/UI/BackButton");
		Engine.Wait(1.2f);
		Assert.Equal(UIScript.uiGameStates.SettingsStates, UIScript.bttnClicked);
		Assert.Equal(-0.25f, CameraAt.z, 3);
	}

	[Fact]
	public void TheLeaderboardSignScreenOpensAndGoesBack()
	{
		Start();
		Program.Tap("ledaerboardSign");
		Assert.True(Shown("Textures/UI/leaderboard_"));
		Press("Textures/UI/BackButton");
		// One frame is enough here: the back press must take effect on the very next frame.
		Engine.Frame();
		Assert.Equal(UIScript.uiGameStates.TempStates, UIScript.bttnClicked);
		Assert.False(Shown("Textures/UI/leaderboard_"));
	}

	[Fact]
	public void TheBackKeyAsksToExit_NoStays_YesQuits()
	{
		Start();
		Program.Run("key Escape");
		Assert.True(Shown("Textures/UI/exit"));
		// "No" only hides the popup. A second Escape followed by "yes" must request a quit within
		// one second.
		Press("Textures/UI/no_1");
		Engine.Frame();
		Assert.False(Shown("Textures/UI/exit"));
		Program.Run("key Escape");
		Press("Textures/UI/yes_1");
		Engine.Wait(1f);
		Assert.True(Engine.QuitRequested);
	}

	[Fact]
	public void TheStoreAnswersUnpaid_AndOnlyAPaidPurchaseIsSaved()
	{
		Start();
		Press("Textures/UI/Icon/store");
		Engine.Wait(1.2f);
		Assert.Equal(UIScript.uiGameStates.StoreStates, UIScript.bttnClicked);
		// Index 0 and index 2 pick among identical drawn buttons. The log shows they ask for
		// coins_100 and remove_ads, and with payment off both fail.
		Press("Textures/UI/Store_Screen/buy_ideal", 0);
		Press("Textures/UI/Store_Screen/buy_ideal", 2);
		Press("Textures/UI/Store_Screen/restore");
		Assert.True(Logged("Purchase failed: coins_100") && Logged("Purchase failed: remove_ads"));
		// A sum of zero means neither coins nor the ad flag were granted by either purchase or by
		// restore.
		Assert.Equal(0, PlayerPrefs.GetInt("totalcoins") + PlayerPrefs.GetInt("RemoveAds"));

		// From here on, purchases succeed.
		Unibiller.PayForTests(true);
		Press("Textures/UI/Store_Screen/buy_ideal", 0);
		Press("Textures/UI/Store_Screen/buy_ideal", 1);
		// Buttons 0 and 1 together must add 600 coins to a total that started at zero.
		Assert.Equal(600, PlayerPrefs.GetInt("totalcoins"));
		Press("Textures/UI/Store_Screen/buy_ideal", 2);
		Assert.Equal(1, PlayerPrefs.GetInt("RemoveAds"));

		PlayerPrefs.SetInt("RemoveAds", 0);
		// The flag is cleared by hand, so only restore can set it back to 1.
		Press("Textures/UI/Store_Screen/restore");
		Assert.Equal(1, PlayerPrefs.GetInt("RemoveAds"));
	}

	[Fact]
	public void TheLeaderboardAndAchievementButtonsSignInAndShow()
	{
		Start();
		Press("Textures/UI/Icon/leaderBoard");
		Assert.True(Logged("PlayGames: signed in"));
		// PlayerPrefs are empty, so there is no score to report for this board.
		Assert.True(Logged("PlayGames: leaderboard YOUR_LEADERBOARD_ID_MILES: no score"));
		Press("Textures/UI/Icon/achivenments");
		Assert.True(Logged("PlayGames: achievements unlocked: none"));
	}

	[Fact]
	public void FacebookAndMoreGamesOpenTheirLinks()
	{
		Start();
		ToSettings();
		Program.Tap("Facebook");
		Program.Tap("MoreGames");
		// Exactly two open-URL log lines, one per tap.
		Assert.Equal(2, Engine.Log.Count(l => l.StartsWith("Application.OpenURL: http")));
	}

	[Fact]
	public void PlayAnimatesTheButton_ShowsTheLoader_AndLoadsTheGame()
	{
		Start();
		Program.Tap("Play");
		// The button's animation must already be playing on the tap itself, before any further
		// frame.
		Assert.True(GameObject.Find("Play").animation.isPlaying);
		Assert.True(Logged("Flurry: event Play"));
		Until(() => Shown("Textures/UI/loading_bg") && Shown("Textures/UI/loading_screen/loadingbar"), 2);
		float bar = Engine.Gui.Single(r => r.shows == "Textures/UI/loading_screen/loadingbar").rect.width;
		Engine.Wait(1f);
		// Loader progress shows as the bar growing wider over one second.
		Assert.True(Engine.Gui.Single(r => r.shows == "Textures/UI/loading_screen/loadingbar").rect.width > bar);
		// The game level must load within 10 s and publish its GameControl instance.
		Until(() => Engine.Level == 1, 10);
		Assert.NotNull(GameControl.SharedInstance);
	}
}
