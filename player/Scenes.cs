// Stands in for the engine's scene and prefab files, which are not part of the project: level 0 (the
// menu) and level 1 (the game) are built from the fewest objects that the scripts find by name, tag or
// child index, with the components and children they use, and no art. The prefabs and the animation
// clips that carry events are registered with the engine here.
using CyvoTro.GooglePlayGameServices;
using CyvoTro.InApp;
using UnityEngine;

public static class Scenes
{
	// The camera poses of UIScript's main, settings and credits screens.
	static readonly Vector3 mainPos = new Vector3(-0.417f, 0.216f, 0.171f), mainRot = new Vector3(5.7f, 97.26f, 0);
	static readonly Vector3 settingPos = new Vector3(0.055f, 0.044f, -0.25f), settingRot = new Vector3(-10.76f, -10.63f, -0.068f);
	static readonly Vector3 creditPos = new Vector3(-0.042f, 0.151f, 0.286f), creditRot = new Vector3(18.89f, 169.5f, 0.3119f);

	public static void Install()
	{
		// Program.Start calls Install before Engine.LoadLevel(0), so the builder is already set
		// when the first level is built; after that, each level load calls Build with the level's
		// number.
		Engine.LevelBuilder = Build;
	}

	static void Build(int level)
	{
		// Prefabs registers Prefabs/Coin, so finding it here shows the prefabs are already
		// registered, and a second level load does not build them again.
		if (Resources.Load("Prefabs/Coin") == null)
			Prefabs();
		// Every level other than 0 gets the game scene.
		if (level == 0)
			Menu();
		else
			Game();
	}

	static GameObject Make(string name, Transform parent = null, float x = 0f, float y = 0f, float z = 0f)
	{
		GameObject go = new GameObject(name);
		// The parent is set before localPosition, so (x, y, z) is taken relative to the parent, or
		// as a world position when the parent is null.
		go.transform.parent = parent;
		go.transform.localPosition = new Vector3(x, y, z);
		return go;
	}

	static BoxCollider Box(GameObject go, float x, float y, float z)
	{
		BoxCollider box = go.AddComponent<BoxCollider>();
		box.size = new Vector3(x, y, z);
		return box;
	}

	static void Renderer(GameObject go, bool on)
	{
		go.AddComponent<MeshRenderer>().enabled = on;
	}

	static void Off(Behaviour behaviour)
	{
		behaviour.enabled = false;
	}

	static AnimationClip Clip(string name, string function)
	{
		AnimationClip clip = new AnimationClip();
		clip.name = name;
		// The event is placed at the clip's length, so its function is called as the clip
		// finishes.
		clip.AddEvent(new AnimationEvent { functionName = function, time = clip.length });
		return clip;
	}

	// Curves that carry the camera from one pose to the other over the clip.
	static void Move(AnimationClip clip, Vector3 fromPos, Vector3 fromRot, Vector3 toPos, Vector3 toRot)
	{
		// Lerp's full way gives the end rotation on the start's side, so the curves take the shorter way.
		Quaternion from = Quaternion.Euler(fromRot), to = Quaternion.Lerp(from, Quaternion.Euler(toRot), 1f);
		// start, end and properties line up by index: three position values, then the four
		// components of a quaternion.
		float[] start = { fromPos.x, fromPos.y, fromPos.z, from.x, from.y, from.z, from.w };
		float[] end = { toPos.x, toPos.y, toPos.z, to.x, to.y, to.z, to.w };
		string[] properties = { "localPosition.x", "localPosition.y", "localPosition.z", "localRotation.x", "localRotation.y", "localRotation.z", "localRotation.w" };
		for (int i = 0; i < properties.Length; i++)
			clip.SetCurve("", typeof(Transform), properties[i], AnimationCurve.Linear(0f, start[i], clip.length, end[i]));
	}

	// A menu button where the camera, in the given pose, sees it at the GUI point (x, y).
	static GameObject Button(string name, Vector3 camPos, Vector3 camRot, float x, float y)
	{
		// This is the focal length in GUI pixels for a 60° vertical field of view on the 960-high
		// screen: 480 / tan 30° ≈ 831.4.
		float focal = 480f / Mathf.Tan(30f * Mathf.Deg2Rad);
		GameObject go = Make(name);
		// The GUI point is turned into a point one unit in front of the camera. GUI y grows
		// downward, hence 480 - y. Example: Play at (320, 500) gives the offset (0, -20/831.4 ≈
		// -0.024, 1), just below the centre of the view.
		go.transform.position = camPos + Quaternion.Euler(camRot) * new Vector3((x - 320f) / focal, (480f - y) / focal, 1f);
		// Program.Tap accepts only objects with a BoxCollider. It projects the position plus the
		// box's zero centre, which brings the point back to (x, y) when the camera is in this
		// pose.
		Box(go, 0.05f, 0.05f, 0.05f);
		return go;
	}

	static void CameraButton(GameObject go)
	{
		// At the end of CommonAnimation, AnimationFuctionScript.PlayCameraAnimation plays the
		// camera clip named by cameraOption.
		go.AddComponent<Animation>().AddClip(Clip("CommonAnimation", "PlayCameraAnimation"), "CommonAnimation");
		go.AddComponent<AnimationFuctionScript>();
	}

	static void Toggle(string name, float x)
	{
		// Both toggles sit at GUI y 400 of the settings view. Each has a visible renderer, and a
		// child named name + "Off" whose renderer starts hidden.
		GameObject go = Button(name, settingPos, settingRot, x, 400);
		Renderer(go, true);
		go.AddComponent<Animation>();
		Renderer(Make(name + "Off", go.transform), false);
	}

	static void Menu()
	{
		GameObject cam = Make("Main Camera");
		cam.tag = "MainCamera";
		cam.transform.position = mainPos;
		cam.transform.rotation = Quaternion.Euler(mainRot);
		cam.AddComponent<Camera>();
		cam.AddComponent<UIScript>();
		cam.AddComponent<AudioSource>();
		Animation moves = cam.AddComponent<Animation>();
		AnimationClip toSettings = Clip("SettingsCamera", "SettingsAnimation"), toCredits = Clip("CreditsCamera", "CreditsAnimation");
		// The settings clip runs from the main pose to the settings pose; the credits clip then
		// runs from settings to credits. The clips' names are the ones the camera plays them by.
		Move(toSettings, mainPos, mainRot, settingPos, settingRot);
		Move(toCredits, settingPos, settingRot, creditPos, creditRot);
		foreach (AnimationClip clip in new[] { toSettings, toCredits })
		{
			Engine.AddAsset("Animations/" + clip.name, clip);
			moves.AddClip(clip, clip.name);
		}
		// LeftSprite starts disabled because it draws the loading bar only while loading.
		Off(cam.AddComponent<LeftSprite>());
		Make("ButtonSound", cam.transform).AddComponent<AudioSource>();

		// The main-screen buttons are placed in the main pose. Until the camera moves, the
		// settings-pose buttons below can be out of view, and Tap then refuses them.
		GameObject play = Button("Play", mainPos, mainRot, 320, 500);
		play.AddComponent<Animation>();
		play.AddComponent<PlayButtonScript>();
		CameraButton(Button("Settings", mainPos, mainRot, 320, 620));
		CameraButton(Button("SettingStrip", mainPos, mainRot, 320, 700));
		Button("ledaerboardSign", mainPos, mainRot, 320, 780);
		Button("LeaderBoard", mainPos, mainRot, 160, 860);
		Button("AchievementStrip", mainPos, mainRot, 480, 860);

		Toggle("MusicNormal", 200);
		Toggle("SoundNormal", 440);
		CameraButton(Button("Credits", settingPos, settingRot, 320, 550));
		Button("Credit_Button", settingPos, settingRot, 320, 650);
		Button("Facebook", settingPos, settingRot, 200, 800).AddComponent<Animation>();
		Button("MoreGames", settingPos, settingRot, 440, 800).AddComponent<Animation>();

		Make("DontDestroy").AddComponent<DontDestroy>();
		Make("UnibillAdapter").AddComponent<UnibillAdapter>();
		Make("GPGSAdapter").AddComponent<GPGSAdapter>();
	}

	static void Road(string name, string index, string tunnel, float z)
	{
		Transform road = Make(name, null, 4f, 0.1f, z).transform;
		Renderer(Make("road", road), true);
		Make("scenery", road);
		// The checkpoint box, 12 wide, spans the road's width at the road's origin.
		Box(Make("CheckPoint" + index, road), 12f, 10f, 1f).gameObject.AddComponent<CheckPoint_Script>();
		// The tunnels stand high enough that the trains, 5.3 below them, run on the road. Their
		// boxes end a little before the road does, so the car leaves a tunnel before the road
		// behind it leapfrogs ahead.
		foreach (string t in new[] { index, tunnel })
		{
			GameObject go = Make("Tunnel" + t, road, 0f, 6.3f, 0f);
			// TrainCollider reacts only while its own MeshRenderer is enabled, so both tunnels
			// start inactive. Road1 carries Tunnel1 and Tunnel3; Road2 carries Tunnel2 and
			// Tunnel4.
			Renderer(go, false);
			go.AddComponent<TrainCollider>();
			// With its centre 5 below and a height of 10, the box reaches from the tunnel's height
			// down to 10 below it, which takes in the car at y 1.3. Its length of 280 runs from
			// local z -140 to 140.
			Box(go, 12f, 10f, 280f).center = new Vector3(0f, -5f, 0f);
		}
		// The space collider sits at z -140, the near end of the tunnel boxes, and starts
		// disabled.
		GameObject space = Make("zspaceTunnelCollider" + index, road, 0f, 1f, -140f);
		Box(space, 12f, 6f, 2f).enabled = false;
		space.AddComponent<TunnelSpaceCollider>();
		Make("ztSnow" + index, road);
		Make("ztDesert" + index, road);
	}

	static void Game()
	{
		GameObject cam = Make("Main Camera", null, 4f, 7f, -2860f);
		cam.tag = "MainCamera";
		cam.transform.rotation = Quaternion.Euler(20f, 0f, 0f);
		cam.AddComponent<Camera>();
		cam.AddComponent<GameControl>();
		cam.AddComponent<AudioSource>();
		cam.AddComponent<Animation>();
		Off(cam.AddComponent<SpriteGUI1>());
		for (int i = 0; i < 6; i++)
		{
			// The six children keep a fixed order: Sound0 to Sound2, targetPoint 5 ahead,
			// SnowEffect, then Sound5. Every child except targetPoint and SnowEffect gets an
			// AudioSource.
			GameObject child = Make(i == 3 ? "targetPoint" : i == 4 ? "SnowEffect" : "Sound" + i, cam.transform, 0f, 0f, i == 3 ? 5f : 0f);
			if (i != 3 && i != 4)
				child.AddComponent<AudioSource>();
		}
		Make("LeanTweenManager").AddComponent<LeanTweenManager>();

		GameObject car = Make("Car", null, 4f, 1.3f, -2852.598f);
		Box(car, 1.5f, 1f, 3f);
		car.AddComponent<Car_Script>();
		car.AddComponent<ThirdPersonController>();
		car.AddComponent<ThirdPersonCamera>();
		car.AddComponent<CarOnGUI>();
		car.AddComponent<AudioSource>();
		// The model "car" must stay child 0. CarBumperScript.Awake takes its parent's child 0 as
		// the object that plays "Rotate" on a crash.
		GameObject model = Make("car", car.transform);
		Renderer(model, true);
		model.AddComponent<Animation>();
		Make("body", car.transform);
		GameObject fan = Make("HeliFan", car.transform);
		Renderer(fan, false);
		fan.AddComponent<TeliFanScript>();
		// carShadow is child 3 (after car, body and HeliFan). On landing, ThirdPersonController
		// turns on child 3's renderer whenever there are more than three children.
		Renderer(Make("carShadow", car.transform), true);
		GameObject bumper = Make("carBumper", car.transform, 0f, 0f, 1f);
		Box(bumper, 1.5f, 1f, 1f);
		bumper.AddComponent<CarBumperScript>();
		bumper.AddComponent<AudioSource>();
		Renderer(Make("Gun 1", car.transform, 0f, 1f, 0f), false);
		Off(Make("ZopGun", car.transform, 0f, 0f, 2f).AddComponent<GunScript>());
		Renderer(Make("FireEffect", car.transform, 0f, 1f, 2f), false);
		Renderer(Make("Glove1", car.transform), false);
		Make("Glove2", car.transform).AddComponent<SkinnedMeshRenderer>().enabled = false;
		Renderer(Make("Glove3", car.transform), false);
		Renderer(Make("LaserBeam", car.transform), false);
		// ThirdPersonController.Awake finds Shadows by name.
		Renderer(Make("Shadows", car.transform, 0f, -1f, 0f), true);

		GameObject car2 = Make("Car2", null, 4f, 1.3f, -2840f);
		car2.AddComponent<DummyCarscript>();
		// Car2 shares the static speed values. With only two children, it skips the shadow step on
		// landing.
		car2.AddComponent<ThirdPersonController>();
		Make("car", car2.transform).AddComponent<Animation>();
		Make("skid", car2.transform).AddComponent<AudioSource>();

		Road("Road1", "1", "3", -2710f);
		Road("Road2", "2", "4", -2410f);
		Renderer(Make("zNeon_Tunnel1", null, 4f, 0.1f, 0f), true);
		Make("Police", null, 4f, 1.3f, -2870f).AddComponent<PoliceScript>();
		GameObject police2 = Make("Police2", null, 4f, 1.3f, -2870f);
		police2.AddComponent<PoliceAnimationPlay>();
		police2.AddComponent<Animation>().clip = Resources.Load("Animations/PoliceArrives") as AnimationClip;
		// CarBumperScript.Awake finds CoinSplash by name, so this object must exist in the game
		// level.
		Renderer(Make("CoinSplash"), false);
	}

	static GameObject Coin(string name, Transform parent, float x, float y, float z)
	{
		GameObject coin = Make(name, parent, x, y, z);
		// CarBumperScript shows the coin splash for objects tagged "coins".
		coin.tag = "coins";
		coin.AddComponent<CoinScript>();
		Box(coin, 1f, 1f, 1f);
		coin.AddComponent<Animation>();
		return coin;
	}

	static void Prefabs()
	{
		string[] powerUps = { "HelicopterPowerUp", "GunPowerUp", "BoxingPunchPowerUp" };
		// Each group: five enemy cars 60 apart, each in its own lane, with a coin 20 behind it in
		// the next lane; groups 2 to 10 carry a power-up in a free lane.
		for (int g = 1; g <= 11; g++)
		{
			GameObject group = Make("Car_Group" + g);
			group.tag = "CarsClone";
			group.AddComponent<Enemy_CarScript>();
			for (int k = 0; k < 5; k++)
			{
				// Lanes are 4 apart, at x -4, 0 and 4. Example: in group 1, car k = 0 takes lane 1
				// (x 0, z -120), and its coin goes in lane 2 (x 4, z -100). Cars k = 0 and 3 are
				// green, 1 and 4 are red, and 2 is orange.
				int lane = (g + k) % 3;
				float z = -120f + 60f * k;
				GameObject enemy = Make("EnemyCar", group.transform, lane * 4f - 4f, 0f, z);
				enemy.tag = "enemyCars";
				Box(enemy, 2f, 1.5f, 4f);
				if (k % 3 == 0)
					enemy.AddComponent<GreenCar>();
				else if (k % 3 == 1)
					enemy.AddComponent<RedCar>();
				else
					enemy.AddComponent<OrangeCar>();
				// The coin of car k = 2 is named ACoin but carries the same "coins" tag.
				Coin(k == 2 ? "ACoin" : "Coin", group.transform, (lane + 1) % 3 * 4f - 4f, 0f, z + 20f);
			}
			if (g >= 2 && g <= 10)
				Box(Make(powerUps[(g - 2) % 3], group.transform, (g + 2) % 3 * 4f - 4f, 0f, -90f), 1f, 1f, 1f);
			Engine.AddPrefab("Prefabs/Car_Group" + g, group);
		}
		for (int p = 1; p <= 6; p++)
		{
			GameObject pattern = Make("trainPattern" + p);
			pattern.tag = "trainpattern";
			pattern.AddComponent<Enemy_CarScript>();
			// Pattern p puts its 30-long train in lane (p - 1) % 3, so patterns 1 and 4 share x
			// -4.
			Box(Make("train", pattern.transform, (p - 1) % 3 * 4f - 4f, 0f, 0f), 2.5f, 2f, 30f);
			Engine.AddPrefab("Prefabs/trainPattern" + p, pattern);
		}
		foreach (string name in new[] { "Asteroid", "Asteroid2", "Asteroid3", "BlueCube" })
		{
			GameObject rock = Make(name);
			// The tag goes on the parent, while the collider and AsteroidScript go on its child
			// "rock".
			rock.tag = "meteroids";
			GameObject body = Make("rock", rock.transform);
			body.AddComponent<AsteroidScript>();
			Box(body, 2f, 2f, 2f);
			body.AddComponent<Animation>();
			Engine.AddPrefab("Prefabs/" + name, rock);
		}
		// Laid with the rotation (90, 180, 0), so local -y runs ahead along the road.
		GameObject tenCoins = Make("tenCoins");
		// The ten coins are 3 apart, from local y -3 to -30.
		for (int i = 0; i < 10; i++)
			Coin("Coin", tenCoins.transform, 0f, -3f - 3f * i, 0f);
		Engine.AddPrefab("Prefabs/tenCoins", tenCoins);
		// This lone Coin prefab is also what Build checks for.
		Engine.AddPrefab("Prefabs/Coin", Coin("Coin", null, 0f, 0f, 0f));
		GameObject bullet = Make("Bullet");
		bullet.AddComponent<BulletScript>();
		Box(bullet, 0.5f, 0.5f, 0.5f);
		Engine.AddPrefab("Prefabs/Bullet", bullet);
		Engine.AddPrefab("Prefabs/Explosion", Make("Explosion"));
	}
}
