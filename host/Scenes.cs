/*
 * Pairs each scene name with a builder method and each resource name with a factory, and hands
 * both to Engine. Every builder lays out its objects with the same few helpers. Obj creates and
 * places an object, Button adds a collider for the scripts' raycasts, Gui adds a GUITexture with a
 * blank texture, and Cam adds the camera. The builder then attaches the game's scripts and fills
 * their public fields, directly or by field name through Set. All ten LEVEL scenes and Drive share
 * BuildLevel, and Drive also instantiates the truck1 resource.
 */
using UnityEngine;

/// <summary>
/// Does the part of the engine that the scene files and the Resources folder would: each scene's
/// objects, named as the scripts find them (else after the fields that hold them), with the
/// scripts' public fields set, and each button placed so that it can be tapped alone once its
/// intro has run. Missing art is a blank texture or font with only its name.
/// </summary>
public static class Scenes
{
	public static void Register ()
	{
		Engine.Scene ("Menu", BuildMenu);
		Engine.Scene ("TruckSelect", BuildTruckSelect);
		Engine.Scene ("LevelSelect", () => new GameObject ("levels").AddComponent<levels> ());
		Engine.Scene ("Loading", () => new GameObject ("Loading").AddComponent<Loading> ());
		for (int i = 1; i <= 10; i++) {
			// The flag is copied into a local inside the loop because a for loop's counter is one
			// variable shared by every lambda, so capturing i would make each builder see 11. Only
			// LEVEL1 gets the help popup.
			bool help = i == 1;
			Engine.Scene ("LEVEL" + i, () => BuildLevel (help, false));
		}
		Engine.Scene ("GameWin", BuildGameWin);
		Engine.Scene ("Store", BuildStore);
		Engine.Scene ("Settings", BuildSettings);
		Engine.Scene ("Drive", () => BuildLevel (false, true));
		foreach (string name in new[] { "Accel_idle", "Accel_Active", "Brake_idle", "Brake_Active" })
			Engine.Resource (name, () => new Texture2D { name = name });
		Engine.Resource ("ALLSTAR4_2", () => new Font { name = "ALLSTAR4_2" });
		for (int i = 1; i <= 5; i++) {
			// A fresh local for each pass gives every factory its own name, truck1 to truck5.
			string name = "truck" + i;
			Engine.Resource (name, () => {
				GameObject truck = new GameObject (name);
				truck.AddComponent<JControlledCar> ();
				// The child named truck sits one unit above the root, and Drive's camera follows
				// that child, found by this name.
				Obj ("truck", 0, 1, 0, truck);
				return truck;
			});
		}
	}

	/// <summary>
	/// Scale sets only x and y; z stays 1.
	/// </summary>
	static GameObject Obj (string name, float x, float y, float z, GameObject parent = null, float scale = 1)
	{
		GameObject g = new GameObject (name);
		// The parent is set before localPosition, so x, y and z are offsets from the parent rather
		// than world coordinates.
		if (parent != null) g.transform.parent = parent.transform;
		g.transform.localPosition = new Vector3 (x, y, z);
		g.transform.localScale = new Vector3 (scale, scale, 1);
		return g;
	}

	/// <summary>A button that the scripts raycast for; most grow in from scale 0.</summary>
	static GameObject Button (string name, float x, float y, float z, GameObject parent = null, float scale = 0)
	{
		// With the default scale of 0, the collider is scaled down to nothing, so a raycast can
		// hit the button only after a script grows it.
		GameObject g = Obj (name, x, y, z, parent, scale);
		g.AddComponent<BoxCollider> ();
		return g;
	}

	/// <summary>A GUITexture at viewport (x, y), z its depth, with an authored pixel size.</summary>
	static GUITexture Gui (string name, float x, float y, float w, float h, GameObject parent = null, float z = 1)
	{
		// Scale 0 makes GetScreenRect's size the pixel inset alone, placed at the viewport point.
		// For example, pause at (0.95, 0.9) with 50 by 50 on the 1280 by 800 screen gives a rect
		// at (1216, 720) that is 50 by 50. The z argument becomes the object's z, its depth.
		GUITexture t = Obj (name, x, y, z, parent, 0).AddComponent<GUITexture> ();
		t.pixelInset = new Rect (0, 0, w, h);
		// Each GUITexture starts with a blank texture carrying its own name; BuildLevel swaps in
		// the pedal textures afterwards.
		t.texture = new Texture2D { name = name };
		return t;
	}

	static GameObject Cam (float x, float y, float z)
	{
		// Camera.main looks up the camera by component rather than by this name; each builder here
		// makes at most one camera.
		GameObject g = Obj ("Main Camera", x, y, z);
		g.AddComponent<Camera> ();
		return g;
	}

	static void Set (object script, string field, object value)
	{
		// A name that matches no public field makes GetField return null, and SetValue then
		// throws. This matters because the names are built from numbers, such as newtruck1 to
		// newtruck5 and Buy1_Btn to Buy3_Btn.
		script.GetType ().GetField (field).SetValue (script, value);
	}

	static void BuildMenu ()
	{
		menu m = Cam (0.5f, 0, -10).AddComponent<menu> ();
		// The two views lie 40 units apart on x, matching the settings area placed at 40.5.
		m.menuCamPos = Obj ("menuCamPos", 0, 0, -10);
		m.settCamPos = Obj ("settCamPos", 40, 0, -10);
		m.menuBg = Obj ("menuBg", 0.5f, 0, 5, null, 20);
		m.Title1 = Obj ("Title1", -0.47f, 15, 0);
		m.Title2 = Obj ("Title2", -20, 3.15f, 0);
		m.Title3 = Obj ("Title3", 20, 2.32f, 0);
		m.Tit_bg = Obj ("Tit_bg", 0.5f, 3, 1, null, 0);
		m.Play_Btn = Button ("Play_Btn", 0.5f, -1, 0);
		m.Settings_Btn = Button ("Settings_Btn", -4, -3, 0);
		m.Moregames_Btn = Button ("Moregames_Btn", 5, -3, 0);
		// The settings box waits off to the left of the settings view, which lies 40 units right.
		m.Settings_Box = Obj ("Settings_Box", -15, 0, 0, Obj ("Settings_Area", 40.5f, 0, 0));
		// The settings-box pieces are children of Settings_Box, so they travel with it when it
		// slides in.
		m.Bg_Sett = Obj ("Bg_Sett", 0, 0, 1, m.Settings_Box, 8);
		m.Promise_Sett = Obj ("Promise_Sett", 0, 3, 0, m.Settings_Box, 0.5f);
		m.Home_Btn_Sett = Button ("Home_Btn_Sett", -4, -2, 0, m.Settings_Box);
		m.Sound_Btn_Sett = Button ("Sound_Btn_Sett", -1.3f, -2, 0, m.Settings_Box);
		// The sound button carries mute, which toggles AudioListener.volume on each press.
		m.Sound_Btn_Sett.AddComponent<mute> ();
		m.Store_Btn_Sett = Button ("Store_Btn_Sett", 1.3f, -2, 0, m.Settings_Box);
		m.Moregames_Btn_Sett = Button ("Moregames_Btn_Sett", 4, -2, 0, m.Settings_Box);
	}

	static void BuildTruckSelect ()
	{
		GameObject cam = Cam (0, 0, -10);
		selectedBikeData data = cam.AddComponent<selectedBikeData> ();
		cam.AddComponent<SelectCar> ();
		for (int i = 1; i <= 5; i++) {
			Set (data, "newtruck" + i, Obj ("newtruck" + i, 0, 0.5f, 0, null, 3));
			// Truck 1 gets no lock overlay; lockTex2 to lockTex5 line up with the Truck2UnLocked
			// to Truck5UnLocked keys.
			if (i > 1) Set (data, "lockTex" + i, Obj ("lockTex" + i, 0, 0.5f, -1));
			Button ("select" + i, 0, -3, 0, null, 2);
		}
		// SelectCar recognises the arrows by these exact names when its raycast hits them.
		Button ("NextTruck", 6, 0, 0, null, 1.5f);
		Button ("PrevTruck", -6, 0, 0, null, 1.5f);
	}

	/// <summary>A level; Drive has the truck standing in it and a camera that runs smooth.</summary>
	static void BuildLevel (bool help, bool drive)
	{
		GameObject cam = Cam (0, 25, -30);
		if (drive) {
			// Drive instantiates the truck1 resource, a JControlledCar with its child, and the
			// smooth camera follows that child.
			GameObject truck = (GameObject)Object.Instantiate (Resources.Load ("truck1"));
			cam.AddComponent<smooth> ().player = truck.transform.Find ("truck");
		} else {
			// The other levels create no truck here; their camera keeps the offset (0, 10, -20)
			// from whatever it follows.
			cam.AddComponent<newsmoothfollow> ().relCameraPos = new Vector3 (0, 10, -20);
		}
		Obj ("camview1", 0, 25, -30);
		Obj ("Playerpos", 0, 0, 0);
		// JControlledCar finds this object by name and ends the drive once the truck is within its
		// finishDistance of it.
		Obj ("Finish", 0, 0, 150);
		if (!drive) Gui ("driver", 0, 0, 1280, 800, null, 0);
		// The help popup starts fully transparent.
		if (help) Gui ("HelpPop", 0.3f, 0.5f, 500, 200, null, 2).color = new Color (1, 1, 1, 0);
		// The pedal and wheel GUI hang under this one parent, so when JControlledCar deactivates
		// it on pause, all of them go inactive in the hierarchy.
		GameObject controls = Obj ("NewPlayareabtns", 0, 0, 0);
		GUITexture gear = Gui ("gear", 0.62f, 0.15f, 128, 100, controls);
		multitouch pedals = gear.gameObject.AddComponent<multitouch> ();
		pedals.GDrivee = Gui ("GDrivee", 0.9f, 0.1f, 100, 200, controls);
		// These pedal textures come from the factories registered for Accel_idle and Brake_idle.
		pedals.GDrivee.texture = (Texture)Resources.Load ("Accel_idle");
		pedals.Gbrake = Gui ("Gbrake", 0.78f, 0.1f, 100, 130, controls);
		pedals.Gbrake.texture = (Texture)Resources.Load ("Brake_idle");
		gear.gameObject.AddComponent<steerworking> ().wheelTexture = new Texture2D { name = "wheel" };
		gear.gameObject.AddComponent<swipe> ().gear = gear;
		// The pause and camchange buttons sit outside NewPlayareabtns, so they stay active when
		// the controls are hidden. JControlledCar tests taps against their screen rects.
		Gui ("pause", 0.95f, 0.9f, 50, 50);
		Gui ("camchange", 0.88f, 0.9f, 50, 50);
		// JControlledCar deactivates PauseScreen and LevelFail in its Start, and LevelFail turns
		// the fail screen back on.
		GameObject pause = Obj ("PauseScreen", 0, 0, 0);
		pause.AddComponent<pausescreen> ();
		Gui ("Black", 0, 0, 100, 100, pause, 2);
		foreach (string name in new[] { "pauseText", "retry", "home", "mgames", "close" })
			Gui (name, 0, 0, 100, 100, pause, 3);
		GameObject fail = Obj ("LevelFail", 0, 0, 0);
		levelfail screen = fail.AddComponent<levelfail> ();
		screen.BlackBg = Gui ("BlackBg", 0.37f, 0.3f, 1, 1, fail, 2);
		screen.LevelFailBg = Gui ("LevelFailBg", 0.32f, 0.1f, 1, 1, fail, 2);
		screen.Lf_Title = Gui ("Lf_Title", 0.38f, 1.2f, 1, 1, fail, 3);
		screen.Crash_Car = Gui ("Crash_Car", 0.33f, -0.6f, 1, 1, fail, 3);
		screen.Home = Gui ("Home", 0.3f, 0.2f, 1, 1, fail, 4);
		screen.Retry = Gui ("Retry", 0.45f, 0.2f, 1, 1, fail, 4);
		screen.Moregames_Btn = Gui ("Moregames_Btn", 0.6f, 0.2f, 1, 1, fail, 4);
	}

	/// <summary>The win screen's buttons wait below the screen; the intro moves most of them up.</summary>
	static void BuildGameWin ()
	{
		new GameObject ("gameWinNSR").AddComponent<gameWinNSR> ();
		Gui ("BG", 0, 0, 1280, 800, null, 0);
		Gui ("innerbox", 0.13f, 0.05f, 900, 700, null, 1);
		Gui ("lvltext", 0.2f, 0.6f, 700, 250, null, 2);
		Gui ("leveltext", 0.39f, 0.73f, 300, 80, null, 2);
		Gui ("board", 0.264f, 0.344f, 500, 200, null, 2);
		// A viewport y of -0.5 puts these rects at y = -400 pixels, below the screen, until a
		// script moves them.
		foreach (string name in new[] { "completetext", "lBorad", "google", "Achievements", "home", "mgames", "InviteFb" })
			Gui (name, 0.5f, -0.5f, 60, 60, null, 3);
		Gui ("nextlevel", 0.804f, 0.43f, 60, 60, null, 3);
		Gui ("fb", 0.367f, 0.13f, 60, 60, null, 3);
	}

	static void BuildStore ()
	{
		Store store = Cam (0, 0, -12).AddComponent<Store> ();
		// IntegerInApps subscribes to the purchase event in Awake, so the store scene has it from
		// the start.
		new GameObject ("IntegerInApps").AddComponent<IntegerInApps> ();
		store.Store_Title = Obj ("Store_Title", 0, 9, 0);
		store.Store_Panel = Obj ("Store_Panel", 0, 0, 2, null, 14);
		string[] panels = { "No_Ads", "Trucks", "Levels" };
		// Each panel's name is also the name of the Store field set to it. Buy1_Btn to Buy3_Btn
		// follow the order of IntegerInApps.allSkus.
		for (int i = 0; i < 3; i++) {
			GameObject panel = Obj (panels [i], 0, 0, 0, null, 0);
			Set (store, panels [i], panel);
			Set (store, "Buy" + (i + 1) + "_Btn", Button ("Buy" + (i + 1) + "_Btn", 0, -1.5f, -0.5f, panel));
		}
		store.Home_Btn = Button ("Home_Btn", -8, -4.5f, 0);
		store.MoreGames_Btn = Button ("MoreGames_Btn", 8, -4.5f, 0);
	}

	static void BuildSettings ()
	{
		settingsnew settings = Cam (0, 0, -10).AddComponent<settingsnew> ();
		settings.IntegerTitle = Obj ("IntegerTitle", 0, 2, -10);
		settings.Setting_Title = Obj ("Setting_Title", 0, 10, 0);
		// These buttons are built at scale 1, so unlike the defaults they are tappable at once
		// wherever they are placed.
		settings.Home = Button ("Home", -3, -10, 0, null, 1);
		settings.Sound = Button ("Sound", 0, -10, 0, null, 1);
		settings.Sound.AddComponent<mute> ();
		settings.MoreGames = Button ("MoreGames", 3, -10, 0, null, 1);
	}
}
