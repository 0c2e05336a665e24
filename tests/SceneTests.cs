/*
 * Walks each scene as a player would, starting from the Menu that the base class loads. Taps,
 * clicks, touches, key presses and waits go through Run, and each check reads the scene name,
 * object positions, prefs, printed output or game statics. Some tests write statics or prefs
 * directly to reach a state sooner than play would. These are the unlocked level count, the mute
 * flag and the payment flag.
 */
using UnityEngine;
using Xunit;

/// <summary>One test for each part of the game, through the scenes as the start builds them.</summary>
public class SceneTests : GameTest
{
	[Fact]
	public void MenuOpensWithItsAdDefaultPrefsAndIntro ()
	{
		// Two seconds let the Menu's intro run, so the ad message is printed and Title1 reaches
		// its resting height.
		string output = Run ("wait 2");
		Assert.Contains ("Ad shown for MENU", output);
		string prefs = Run ("prefs");
		Assert.Contains ("LevelsUnlocked = 1", prefs);
		Assert.Contains ("Truck5UnLocked = false", prefs);
		Assert.Contains ("Score = 0", prefs);
		Assert.Equal (4.02f, Where ("Title1").position.y, 2);
	}

	[Fact]
	public void MenuSettingsMuteMoreGamesCloseAndStore ()
	{
		// The waits of three seconds let the settings panel finish moving before its buttons are
		// tapped.
		Run ("wait 2", "tap Settings_Btn", "wait 3");
		// Each tap of the sound button flips the listener volume, from 1 to 0 and back to 1.
		Run ("tap Sound_Btn_Sett");
		Assert.Equal (0, AudioListener.volume);
		Run ("tap Sound_Btn_Sett");
		Assert.Equal (1, AudioListener.volume);
		Assert.Contains ("More games shown", Run ("tap Moregames_Btn_Sett"));
		Run ("tap Home_Btn_Sett", "wait 3");
		// The box ends with x near 25.5, that is -15 after subtracting 40.5, once Home closes the
		// panel.
		Assert.Equal (-15, Where ("Settings_Box").position.x - 40.5f, 2);
		Assert.Contains ("More games shown", Run ("tap Moregames_Btn"));
		Run ("tap Settings_Btn", "wait 3", "tap Store_Btn_Sett");
		Assert.Equal ("Store", Scene ());
	}

	[Fact]
	public void TruckSelectBrowsesLocksAndGoesOnToLevelSelect ()
	{
		// With the default of one unlocked level, truck 2 shows its lock and tapping it keeps the
		// scene on TruckSelect.
		Run ("wait 1", "tap Play_Btn", "wait 0.5", "tap NextTruck");
		Assert.True (Where ("lockTex2").active);
		Run ("tap select2");
		Assert.Equal ("TruckSelect", Scene ());
		Run ("tap PrevTruck", "tap select1", "wait 0.1");
		Assert.Equal ("LevelSelect", Scene ());
		Assert.Equal ("truck1", selectedBikeData.selectedtruck);

		// Three unlocked levels are enough for truck 2, the same threshold RuleTests checks.
		PlayerPrefs.SetInt (gameEnum.LevelsUnlocked, 3);
		Run ("load TruckSelect", "tap NextTruck");
		Assert.False (Where ("lockTex2").active);
		Run ("tap select2", "wait 0.1");
		Assert.Equal ("LevelSelect", Scene ());
		Assert.Equal ("truck2", selectedBikeData.selectedtruck);
	}

	[Fact]
	public void LevelSelectLoadsUnlockedLevelsOnly ()
	{
		// At (506, 650) sits the second level's button, which does nothing while only one level is
		// unlocked; (293, 650) opens the first.
		Run ("load LevelSelect", "click 506 650");
		Assert.Equal ("LevelSelect", Scene ());
		Run ("click 293 650");
		Assert.Equal ("LEVEL1", Scene ());
		PlayerPrefs.SetInt (gameEnum.LevelsUnlocked, 2);
		Run ("load LevelSelect", "click 506 650");
		Assert.Equal ("LEVEL2", Scene ());
	}

	[Fact]
	public void DriveALevelToItsFinish ()
	{
		// LEVEL1 starts with a 45-second countdown and a straight wheel.
		string screen = Run ("load LEVEL1", "screen");
		Assert.Contains ("label \"00:45\"", screen);
		Assert.Contains ("drawtexture wheel angle 0", screen);
		Run ("touch 1 GDrivee", "wait 1");
		Assert.True (Where ("truck1(Clone)").position.z > 2);
		// After the arrow key is held for four seconds the truck keeps losing z, so it is
		// reversing.
		Run ("release 1", "key DownArrow down", "wait 4");
		float backed = Where ("truck1(Clone)").position.z;
		Run ("wait 0.5");
		Assert.True (Where ("truck1(Clone)").position.z < backed);
		// The camera button switches to view 2, where the driver object is shown.
		Assert.Contains ("view 2", Run ("key DownArrow up", "tap camchange"));
		Assert.True (Where ("driver").active);
		// Fifteen seconds of full throttle reach the finish, and the time kept for scoring is over
		// five seconds.
		Run ("key UpArrow down", "wait 15");
		Assert.Equal ("GameWin", Scene ());
		Assert.True (JControlledCar.timeseconds > 5);

		// The finger lands on the wheel's centre and drags 91 pixels right, which turns the truck
		// to a yaw between 1 and 90 degrees.
		Run ("load LEVEL2", "wait 1", "touch 2 209 188", "touch 2 300 188", "wait 0.5");
		Assert.True (Where ("truck1(Clone)").yaw is > 1 and < 90);
	}

	[Fact]
	public void TimeOverShowsLevelFailWithHomeRetryAndMoreGames ()
	{
		// Forty-six seconds pass the 45-second limit, so the fail panel shows and driving stops.
		Assert.Contains ("Time is Over", Run ("load LEVEL1", "wait 46"));
		Assert.True (Where ("LevelFail").active);
		Assert.False (JControlledCar.started);
		Run ("wait 1");
		// One second after failing, the title's slide-in has ended at local y 0.74.
		Assert.Equal (0.74f, GameObject.Find ("Lf_Title").transform.localPosition.y, 3);
		Assert.Contains ("More games shown", Run ("tap Moregames_Btn"));
		Run ("tap Retry", "wait 0.1");
		Assert.Equal ("LEVEL1", Scene ());
		Assert.False (Where ("LevelFail").active);
		// The retried level runs out again before Home is tapped, so the panel is live for that
		// button.
		Run ("wait 46", "tap Home");
		Assert.Equal ("Menu", Scene ());
	}

	[Fact]
	public void PauseStopsTimeAndSoundUntilClosed ()
	{
		Run ("load LEVEL3", "wait 0.5", "tap pause");
		Assert.Equal (0, Time.timeScale);
		Assert.Equal (0, AudioListener.volume);
		Assert.False (Where ("NewPlayareabtns").active);
		Assert.Contains ("More games shown", Run ("tap mgames"));
		// Setting the mute flag before Close makes the sound stay off while time resumes.
		mute.mute1 = true;
		Run ("tap close");
		Assert.Equal (1, Time.timeScale);
		Assert.Equal (0, AudioListener.volume);
		Assert.True (Where ("NewPlayareabtns").active);
		// Retry from the pause panel must also reset the time scale to 1, or the reloaded level
		// would stay frozen.
		Run ("tap pause", "tap retry");
		Assert.Equal ("LEVEL3", Scene ());
		Assert.Equal (1, Time.timeScale);
		Run ("wait 0.5", "tap pause", "tap home");
		Assert.Equal ("Menu", Scene ());
	}

	[Fact]
	public void WinSavesScoreAndUnlockThenNextOpensTheNextLevel ()
	{
		// Twelve seconds of throttle finish LEVEL1 inside the top band, hence a saved score of
		// 5000 and two unlocked levels.
		Run ("load LEVEL1", "key UpArrow down", "wait 12", "key UpArrow up");
		Assert.Equal ("GameWin", Scene ());
		string prefs = Run ("prefs");
		Assert.Contains ("LevelsUnlocked = 2", prefs);
		Assert.Contains ("Score = 5000", prefs);
		Run ("tap nextlevel", "wait 0.2");
		Assert.Equal ("LEVEL2", Scene ());
		Assert.True (Where ("truck1(Clone)").active);
		Run ("load GameWin", "tap home");
		Assert.Equal ("Menu", Scene ());
	}

	[Fact]
	public void StoreRefusesUnpaidPurchasesAndUnlocksPaidOnes ()
	{
		Run ("load Store", "wait 3");
		// Without the test payment flag the purchase is refused and no unlock key is written.
		Assert.Contains ("refused: not paid", Run ("tap Buy2_Btn", "wait 0.5"));
		Assert.False (PlayerPrefs.HasKey (gameEnum.Truck2UnLocked));
		GoogleIAB.paidByTest = true;
		Run ("tap Buy2_Btn", "wait 0.5");
		Assert.Equal ("true", PlayerPrefs.GetString (gameEnum.Truck5UnLocked));
		// Between them these two purchases leave 11 levels unlocked and NoAdsDone set to "true".
		Run ("tap Buy3_Btn", "wait 0.5", "tap Buy1_Btn", "wait 0.5");
		Assert.Equal (11, PlayerPrefs.GetInt (gameEnum.LevelsUnlocked));
		Assert.Equal ("true", PlayerPrefs.GetString (gameEnum.NoAdsDone));
		Assert.Contains ("More games shown", Run ("tap MoreGames_Btn", "wait 0.5"));
		Run ("tap Home_Btn", "wait 0.5");
		Assert.Equal ("Menu", Scene ());
	}

	[Fact]
	public void SettingsSceneSoundMoreGamesAndHome ()
	{
		// In the Settings scene the sound button sets the mute flag rather than only the volume.
		Run ("load Settings", "wait 3", "tap Sound");
		Assert.True (mute.mute1);
		Assert.Contains ("More games shown", Run ("tap MoreGames"));
		Run ("tap Home");
		Assert.Equal ("Menu", Scene ());
	}

	[Fact]
	public void DriveSceneCameraFollowsTheTruckAndItsClockCountsUp ()
	{
		// This clock counts up and rounds down: 1.5 s shows 00:01 and, after three more seconds,
		// 4.5 s shows 00:04.
		Assert.Contains ("label \"00:01\"", Run ("load Drive", "wait 1.5", "screen"));
		float before = Where ("Main Camera").position.z;
		Run ("key UpArrow down", "wait 3");
		// The camera must gain more than 10 units of z in three seconds of throttle, showing it
		// moves with the truck.
		Assert.True (Where ("Main Camera").position.z > before + 10);
		Assert.Contains ("label \"00:04\"", Run ("screen"));
	}
}
