/*
 * Checks the numeric rules that the scenes rest on: the score bands and saved unlocks after a win,
 * how many levels each truck needs, the countdown's display, the order the gear stick accepts
 * swipes in, and the wheel's clamp and return. Each case is set up by writing statics or
 * PlayerPrefs directly and loading a scene. It is then read back from prefs, statics, Where or the
 * screen record.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>The rules that the scenes rest on, related cases grouped.</summary>
public class RuleTests : GameTest
{
	/// <summary>
	/// Accepts an output line that equals the given text exactly or that is the text followed by a
	/// " (x" suffix.
	/// </summary>
	static bool Said (string output, string line)
	{
		return output.Split ('\n').Any (l => l == line || l.StartsWith (line + " (x"));
	}

	[Fact]
	public void WinScoreBandsAndUnlocksThatOnlyRise ()
	{
		// The seconds map to bands: 100 s gives 5000, both 150 s and 200 s give 3000, and 300 s
		// gives 1000.
		foreach (var (seconds, score) in new[] { (100f, 5000), (200f, 3000), (150f, 3000), (300f, 1000) }) {
			JControlledCar.timeseconds = seconds;
			Run ("load GameWin");
			Assert.Equal (score, gameWinNSR.levelscore);
		}
		// The four wins add up: 5000 + 3000 + 3000 + 1000 = 12000. So each win adds its score to
		// the saved total rather than replacing it.
		Assert.Equal (12000, PlayerPrefs.GetInt (gameEnum.Score));
		JControlledCar.currentlevel = 5;
		Run ("load GameWin");
		// Winning level 5 leaves 6 levels unlocked, and winning level 2 afterwards must not lower
		// that count.
		JControlledCar.currentlevel = 2;
		Run ("load GameWin");
		Assert.Equal (6, PlayerPrefs.GetInt (gameEnum.LevelsUnlocked));
	}

	[Fact]
	public void EachTruckUnlocksPastItsLevelThreshold ()
	{
		// Each truck is locked at one level count and free at the next: truck 2 needs 3 levels,
		// truck 3 needs 4, truck 4 needs 6 and truck 5 needs 8.
		foreach (var (levels, truck, locked) in new[] { (2, 2, true), (3, 2, false), (3, 3, true), (4, 3, false),
			(5, 4, true), (6, 4, false), (7, 5, true), (8, 5, false) }) {
			PlayerPrefs.SetInt (gameEnum.LevelsUnlocked, levels);
			Run ("load TruckSelect");
			for (int i = 1; i < truck; i++) Run ("tap NextTruck");
			Assert.Equal (locked, Where ("lockTex" + truck).active);
			Run ("tap select" + truck, "wait 0.1");
			Assert.Equal (locked ? "TruckSelect" : "LevelSelect", Scene ());
		}
	}

	[Fact]
	public void CountdownShowsMinutesAndSecondsRoundedUpAndHidesWhilePaused ()
	{
		Assert.Contains ("label \"03:50\"", Run ("load LEVEL10", "screen"));
		Assert.Contains ("label \"02:30\"", Run ("load LEVEL7", "screen"));
		// LEVEL7 starts at 150 s; after 31.5 s, 118.5 s are left, which rounds up to 119 and shows
		// as 01:59.
		Assert.Contains ("label \"01:59\"", Run ("wait 31.5", "screen"));
		Assert.DoesNotContain ("label", Run ("tap pause", "screen"));
	}

	[Fact]
	public void GearStickSwipesAndTheirBlocks ()
	{
		Run ("load LEVEL1", "wait 0.1");
		string Swipe (float dx, float dy)
		{
			Vector2 c = Centre ("gear");
			return Run (FormattableString.Invariant ($"drag {c.x} {c.y} {c.x + dx} {c.y + dy}"));
		}
		// The answers depend on order: a left swipe gives no message until a down swipe has come
		// first, and an up swipe after the right one gives none.
		Assert.True (Said (Swipe (0, 100), "up"));
		Assert.False (Said (Swipe (-100, 0), "left swipe"));
		Assert.True (Said (Swipe (0, -100), "down swipe"));
		Assert.True (Said (Swipe (-100, 0), "left swipe"));
		Assert.True (Said (Swipe (100, 0), "right"));
		Assert.False (Said (Swipe (0, 100), "up"));
	}

	[Fact]
	public void WheelClampsAt400AndSpinsBackToZeroWhenLetGo ()
	{
		Run ("load LEVEL1", "wait 0.1");
		// Walks a finger around a circle of radius 100 about (209, 188) in 45-degree steps, 26
		// points and 1125 degrees in all, far past the clamp.
		for (int step = 0; step <= 25; step++) {
			double a = (22.5 + 45 * step) * Math.PI / 180;
			Run (FormattableString.Invariant ($"touch 1 {209 + 100 * Math.Sin (a)} {188 + 100 * Math.Cos (a)}"));
		}
		Assert.Equal (-400, steerworking.wheelAngle);
		Assert.Contains ("drawtexture wheel angle 40", Run ("screen"));
		Run ("release 1", "wait 1");
		// One second after release the wheel has come back 220 degrees, from -400 to -180; after
		// another second it rests at 0.
		Assert.Equal (-180, steerworking.wheelAngle, 0);
		Run ("wait 1");
		Assert.Equal (0, steerworking.wheelAngle);
	}
}
