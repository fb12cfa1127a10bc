using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Drives the game as the player does, each test from a reset engine, cleared PlayerPrefs and the
// game's statics as at a new start.
public abstract class Play : IDisposable
{
	// The game's statics as the first start found them.
	static readonly Dictionary<FieldInfo, object> initial = typeof(GameControl).Assembly.GetTypes()
		.Where(t => !t.IsDefined(typeof(CompilerGeneratedAttribute)) && !t.IsGenericTypeDefinition)
		.SelectMany(t =>
		{
			RuntimeHelpers.RunClassConstructor(t.TypeHandle);
			return t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly);
		})
		.Where(f => !f.IsLiteral && !f.IsInitOnly).ToDictionary(f => f, f => f.GetValue(null));

	protected Play()
	{
		NewProcess();
		PlayerPrefs.DeleteAll();
	}

	// The program ends; what it saved stays.
	protected static void NewProcess()
	{
		foreach (KeyValuePair<FieldInfo, object> field in initial)
			field.Key.SetValue(null, field.Value);
		Engine.Reset();
	}

	// No script threw.
	public void Dispose()
	{
		Assert.DoesNotContain(Engine.Log, line => line.Contains("Exception"));
	}

	// A start of the program; a later start has seen the demo car and the swipe hint.
	protected static void Start(bool later = false)
	{
		if (later)
		{
			PlayerPrefs.SetInt("counterZeroStatus", 1);
			PlayerPrefs.SetInt("swipeDetailStatus", 1);
		}
		Program.Start(false);
		Engine.Frame();
	}

	// Play pressed on the menu of a later start, up to the run.
	protected static GameControl ToRun()
	{
		Start(true);
		return PlayFromMenu();
	}

	protected static GameControl PlayFromMenu()
	{
		Program.Tap("Play");
		Until(() => GameControl.Button_Clicked == GameControl.Game_States.ActualIngame_State, 60);
		Engine.Frame();
		return GameControl.SharedInstance;
	}

	// Drives, without traffic, until the car is in space.
	protected static GameControl ToSpace()
	{
		GameControl game = ToRun();
		Until(() =>
		{
			ClearTraffic();
			return game.inSpaceLevel;
		}, 200);
		return game;
	}

	protected static void Until(Func<bool> done, float seconds)
	{
		for (int i = 0; i < seconds * 60 && !done(); i++)
			Engine.Frame();
		if (!done())
			Assert.Fail("not within " + seconds + " s:\n" + Program.Show());
	}

	protected static bool Shown(string what)
	{
		return Engine.Gui.Any(r => r.shows == what);
	}

	// A click on what the last frame drew as this (the nth of them).
	protected static void Press(string what, int nth = 0)
	{
		// A sliding popup is pressed once it stands still.
		Until(() => Engine.Gui.Count(r => r.shows == what) > nth, 1);
		GUIRecord button = Engine.Gui.Where(r => r.shows == what).ElementAt(nth);
		for (int i = 0; i < 60; i++)
		{
			Engine.Frame();
			GUIRecord now = Engine.Gui.Where(r => r.shows == what).ElementAt(nth);
			if (now.rect.y == button.rect.y)
				break;
			button = now;
		}
		Program.Click(button.rect.x + button.rect.width / 2, button.rect.y + button.rect.height / 2);
	}

	// A touch for a frame, and the flick it makes.
	protected static FlickControl.FlickType Touch(FlickControl flick, float x, float y, TouchPhase phase)
	{
		Engine.Touch(new Vector2(x, y), phase);
		Engine.Frame();
		return flick.GetFlick();
	}

	protected static bool Logged(string line)
	{
		return Engine.Log.Contains(line);
	}

	// The enemy cars, trains, asteroids and power-ups go; the coins stay.
	protected static void ClearTraffic()
	{
		foreach (GameObject enemy in new[] { "enemyCars", "trainpattern", "meteroids" }.SelectMany(GameObject.FindGameObjectsWithTag))
			UnityEngine.Object.Destroy(enemy);
		GameObject found;
		foreach (string powerUp in new[] { "HelicopterPowerUp", "GunPowerUp", "BoxingPunchPowerUp" })
			while ((found = GameObject.Find(powerUp)) != null)
				UnityEngine.Object.Destroy(found);
	}

	protected static GameObject Car { get { return GameControl.SharedInstance.car; } }

	// A prefab laid as the game lays it, this far ahead of the car.
	protected static GameObject Lay(string prefab, float ahead)
	{
		return (GameObject)UnityEngine.Object.Instantiate(Resources.Load("Prefabs/" + prefab),
			new Vector3(4f, 1.1f, Car.transform.position.z + ahead), Quaternion.identity);
	}

	// A power-up of a group laid ahead, picked up.
	protected static void PickUp(string group, string name)
	{
		ClearTraffic();
		Transform laid = Lay(group, 150f).transform;
		for (int i = 0; i < laid.childCount; i++)
			if (laid.GetChild(i).name == name)
				DriveTo(laid.GetChild(i).position.x, laid.GetChild(i).position.z);
		Engine.Frame();
	}

	// Swipes to the lane of x and drives until the car is past z.
	protected static void DriveTo(float x, float z)
	{
		while (Car.transform.position.x < x - 1f)
			Turn("right");
		while (Car.transform.position.x > x + 1f)
			Turn("left");
		Until(() => Car.transform.position.z > z, 30);
	}

	protected static void Turn(string direction)
	{
		Program.Swipe(direction);
		Engine.Wait(0.2f);
	}
}
