/*
 * Checks single components in isolation: flick reading from keys and touches, string extension
 * methods, build define symbols, the GPGSId lookup, MouseLook rotation and the DontDestroy
 * instance. Tests that use input or scene objects call Start first, so the engine is running; the
 * pure lookups do not.
 */
using System.Linq;
using CyvoTro.BuildPipeline;
using CyvoTro.GooglePlayGameServices;
using UnityEngine;
using Xunit;

// The parts' jobs.
public class PartsTests : Play
{
	[Fact]
	public void FlickControlReadsKeysFlicksAndTaps()
	{
		Start();
		// Built with new rather than attached to a GameObject; its flick methods read input
		// directly.
		FlickControl flick = new FlickControl();
		Assert.False(Input.multiTouchEnabled);
		Engine.Press(KeyCode.Keypad8);
		Engine.Frame();
		Assert.Equal(FlickControl.FlickType.Up, flick.GetFlick());
		// Began alone gives None. Ending at (110,40) moves dy -60, which reads as Down, while a
		// move of (10,10) ends as a tap, Touchd.
		Assert.Equal(FlickControl.FlickType.None, Touch(flick, 100, 100, TouchPhase.Began));
		Assert.Equal(FlickControl.FlickType.Down, Touch(flick, 110, 40, TouchPhase.Ended));
		Touch(flick, 100, 100, TouchPhase.Began);
		Assert.Equal(FlickControl.FlickType.Touchd, Touch(flick, 110, 110, TouchPhase.Ended));

		Engine.Touch(new Vector2(100, 100), TouchPhase.Began);
		Engine.Frame();
		// GetNRBFlick reports Right while the touch is still moving 30 units and None once it
		// ends, unlike GetFlick, which reports on the end.
		Assert.Equal(FlickControl.FlickType.None, flick.GetNRBFlick());
		Engine.Touch(new Vector2(130, 105), TouchPhase.Moved);
		Engine.Frame();
		Assert.Equal(FlickControl.FlickType.Right, flick.GetNRBFlick());
		Engine.Touch(new Vector2(160, 105), TouchPhase.Ended);
		Engine.Frame();
		Assert.Equal(FlickControl.FlickType.None, flick.GetNRBFlick());
	}

	[Fact]
	public void StringsLoseSpecialCharactersAndPassForVariableNames()
	{
		// Spaces and hyphens become the given replacement; with no argument, special characters
		// are dropped.
		Assert.Equal("a_b_c1", "a-b c1".ReplaceSpecialChars("_"));
		Assert.Equal("abc", "a!b?c".ReplaceSpecialChars());
		// A leading underscore passes, but a leading digit or a space anywhere fails.
		Assert.True("_speed2".IsValidVariableName());
		Assert.False("2speed".IsValidVariableName());
		Assert.False("car speed".IsValidVariableName());
	}

	[Fact]
	public void PlatformsStoresAndTypesCarryTheirDefineSymbols()
	{
		// Compared as sequences, so the order of the Android stores counts.
		Assert.Equal(new[] { "STORE_PLAYSTORE", "STORE_AMAZON", "STORE_OPERA" }, BuildPlatform.Android.Stores.Select(s => s.DefineSymbol));
		Assert.Equal("STORE_APPSTORE", BuildPlatform.iOS.Stores.Single().DefineSymbol);
		Assert.Null(BuildStore.Unknown.DefineSymbol);
		Assert.Equal("TYPE_TRIALWITHFULL", BuildType.TrialWithFull.DefineSymbol);
		Assert.Null(BuildType.None.DefineSymbol);
		Assert.Equal(4, BuildPlatform.AllPlatforms.Length);
	}

	[Fact]
	public void GPGSIdFindsTheIdsOfLeaderboardsAndAchievements()
	{
		Assert.Equal("YOUR_LEADERBOARD_ID_MILES", GPGSId.GetLeaderboardId(GPGSId.Leaderboard.Miles_LeaderBoard));
		Assert.Equal("YOUR_ACHIEVEMENT_ID_ORANGE_CARS", GPGSId.GetAchievementId(GPGSId.Achievement.Orange_Cars));
		// An enum value with no entry gives null rather than throwing.
		Assert.Null(GPGSId.GetAchievementId((GPGSId.Achievement)99));
	}

	[Fact]
	public void MouseLookTurnsWithTheMouse_ThePitchWithinItsLimits()
	{
		Start();
		GameObject head = new GameObject("Head");
		head.AddComponent<Rigidbody>();
		MouseLook look = head.AddComponent<MouseLook>();
		Engine.Frame();
		// Adding MouseLook must freeze the rotation of the Rigidbody already on the object.
		Assert.True(head.rigidbody.freezeRotation);
		Engine.Mouse(new Vector2(100, 50), false, false);
		Engine.Frame();
		Vector3 angles = head.transform.localEulerAngles;
		Assert.Equal(150f, angles.y, 1);
		Assert.Equal(300f, angles.x, 1);

		// With only the X axis, moving the mouse from 100 to 110 turns the yaw from 150 to 165.
		look.axes = MouseLook.RotationAxes.MouseX;
		head.transform.localEulerAngles = new Vector3(0f, 150f, 0f);
		Engine.Mouse(new Vector2(110, 50), false, false);
		Engine.Frame();
		Assert.Equal(165f, head.transform.localEulerAngles.y, 1);
	}

	[Fact]
	public void DontDestroyKeepsOneInstanceAndStartsTheAnalyticsOnce()
	{
		Start();
		DontDestroy first = DontDestroy.request;
		Engine.LoadLevel(0);
		Engine.Frame();
		// Reloading level 0 must keep the first instance, leave no second one in the scene and log
		// the session start exactly once.
		Assert.True(first != null && DontDestroy.request == first);
		Assert.Same(first, Object.FindObjectOfType<DontDestroy>());
		Assert.Single(Engine.Log, l => l == "Flurry: session started");
	}
}
