/*
 * Tests the training dungeon, 61_Sandbox, which the main menu's Help reaches with the tap at 115
 * 79. Each tutorial tip advances once its action is done, and the Tutorial:PassN line appears in
 * the output of the command that did it. Zombies keep coming, help pauses the game, and escape
 * returns to the main menu.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class SandboxTests
{
	static Session Sandbox()
	{
		Session s = MenuTests.AtMainMenu();
		s.Tap("button Button_Help");
		s.Run("tap 115 79", "wait 2");
		Assert.Equal("61_Sandbox", Engine.loadedLevel);
		return s;
	}

	[Fact]
	public void TheTutorialTipsAdvanceAsThePlayerDoesWhatEachAsks()
	{
		Session s = Sandbox();
		Assert.Contains("label \"TRAINING\\nDUNGEON\"", MenuTests.Text(s));
		s.Run("wait 5");
		Assert.Contains("label \"SLIDE TWO FINGERS\"", MenuTests.Text(s));
		// Run returns only these commands' output, so the pass line must come from this swipe.
		Assert.Contains("Tutorial:Pass1", s.Run("swipe2 400 400 700 400"));
		Assert.Equal(1, MenuManager.nTutorialTip);

		Assert.Contains("Tutorial:Pass2", s.Run("tap " + Play.WaitFor(s, Play.LiveZombie)));
		string[] at = Play.WaitFor(s, Play.LiveZombie).Split(' ');
		Assert.Contains("Tutorial:Pass3", s.Run("drag " + (int.Parse(at[0]) - 200) + " " + at[1] + " " + (int.Parse(at[0]) + 200) + " " + at[1]));
		Assert.Contains("Tutorial:Pass4", s.Run("tap 422 677"));

		// Tip 4 is passed by tapping a ragdoll's head and then a live zombie, up to 30 times.
		for (int i = 0; i < 30 && MenuManager.nTutorialTip == 4; i++)
			s.Run("tap " + Play.WaitFor(s, @"^object Zombie\w+_Ragdoll\(Clone\)/Head at"), "wait 0.5", "tap " + Play.WaitFor(s, Play.LiveZombie), "wait 1.6");
		Assert.Equal(5, MenuManager.nTutorialTip);
		for (int i = 0; i < 60 && MenuManager.nTutorialTip == 5; i++)
		{
			string item = s.Screen().FirstOrDefault(l => System.Text.RegularExpressions.Regex.IsMatch(l, @"^object (Life|Force)\w+\(Clone\) at"));
			// Tip 5 is passed by taking a life or force item, or else by tapping zombies until one
			// drops one.
			s.Run("tap " + (item != null ? item.Substring(item.IndexOf(" at ") + 4).Replace(',', ' ') : Play.WaitFor(s, Play.LiveZombie)), "wait 0.5");
		}
		Assert.Equal(6, MenuManager.nTutorialTip);
		// The tutorial leaves the wave at 0 and the score at 0.
		Assert.Equal(0, ZombieManager.nWave);
		Assert.Equal(0, PlayerManager.GetStats().GetScore());
	}

	[Fact]
	public void ZombiesKeepComingHelpOpensAndEscapeReturnsToTheMenu()
	{
		Session s = Sandbox();
		s.Run("wait 30");
		// After 30 s at least five zombies are alive, and the tap at 51 158 opens the controls and
		// pauses.
		Assert.True(ZombieManager.nAliveZombies >= 5);
		s.Run("tap 51 158", "wait 1");
		Assert.Contains("label \"CONTROLS\"", MenuTests.Text(s));
		Assert.True(GameManager.GamePaused());
		s.Run("tap 102 634", "wait 1");
		Assert.False(GameManager.GamePaused());
		s.Run("key escape", "wait 1");
		Assert.Equal("00_MainMenu", Engine.loadedLevel);
	}
}
