// Test helper: reaching a game scene from the main menu, and finding what is on the screen.
using System;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

public static class Play
{
	public static PlayerManager.CStats Stats { get { return PlayerManager.GetStats(); } }
	/// <summary>
	/// Inactive zombies and dead bodies are left out, so this holds only zombies that can still
	/// walk and be hit.
	/// </summary>
	public static CZombie[] Live() { return ZombieManager.zombie.Where(z => z.IsActive() && z.IsAlive()).ToArray(); }

	// the main menu's Play, the chapter picture, the first scene's picture: 41_Cave's pre-scene
	public static Session PreScene(bool debugInfo = false, string prefs = null)
	{
		Session s = MenuTests.AtMainMenu(debugInfo, prefs);
		if (debugInfo)
		{	// the Store's debug panel: +10,000 gems
			s.Tap("button Button_Buy");
			s.Run("tap 785 91", "wait 1", "tap 102 634", "wait 1");
		}
		s.Tap("button Button_Play");
		ToTheCave(s);
		s.Run("tap " + s.At("texture Scene41"), "wait 2");
		Assert.Equal("41_Cave", Engine.loadedLevel);
		return s;
	}

	// the chapter select opens at the last played chapter; the window on the right is tapped until
	// The Cave is in the middle, and then The Cave
	public static void ToTheCave(Session s)
	{
		// At most three taps on the right-hand window. If The Cave is still off centre after them,
		// the tap below goes wherever Chapter4 is, or fails if it is not on screen.
		for (int i = 0; i < 3 && !s.Screen().Contains("texture Chapter4 at 640,350"); i++) s.Run("tap 1088 353", "wait 1");
		s.Tap("texture Chapter4");
	}

	public static Session Playing(bool debugInfo = false, string prefs = null)
	{
		Session s = PreScene(debugInfo, prefs);
		s.Run("tap 640 601", "wait 6");
		Assert.Equal(GameManager.eStatus.OnPlayScene, GameManager.GetStatus());
		return s;
	}

	// waits (up to a limit) until the screen shows a line that matches, and returns the X Y of it
	public static string WaitFor(Session s, string pattern, float seconds = 60, string step = "wait 0.2")
	{
		// Time is counted in 0.2 s steps whatever the step runs, so a longer step stretches the
		// real wait past the limit.
		for (float t = 0; t < seconds; t += 0.2f)
		{
			string line = s.Screen().FirstOrDefault(l => Regex.IsMatch(l, pattern));
			if (line != null)
			{
				// A matching line with no " at X,Y" gives empty groups, so the result is then a
				// single space.
				Match m = Regex.Match(line, @" at (-?\d+),(-?\d+)");
				return m.Groups[1].Value + " " + m.Groups[2].Value;
			}
			s.Run(step);
		}
		throw new Exception("never on screen: " + pattern);
	}

	// a live zombie on the screen
	public const string LiveZombie = @"^object Zombie\w+\(Clone\) at";
	// one that runs (a crawling one can only be hit while it attacks)
	public const string StandingZombie = @"^object Zombie09\(Clone\) at";

	public static void Until(Session s, Func<bool> condition, float seconds, string what)
	{
		// The condition is checked once more after the last wait, so it can still come true on the
		// final step.
		for (float t = 0; t < seconds && !condition(); t += 0.2f) s.Run("wait 0.2");
		Assert.True(condition(), what);
	}
}
