/*
 * Tests the game's first starts, each on a new Session with its own prefs file. One start goes
 * through the first-time screen and help to the main menu. Another shows that leaving settings
 * writes the prefs file, after which the next start loads into the main menu. A third shows that
 * escape asks to exit and that OK quits.
 */
using System.Globalization;
using System.IO;
using Xunit;

public class StartTests
{
	// on a Turkish device, where the game falls back to English: its labels are upper-cased in English
	[Fact]
	public void FirstStartShowsFirstTimeScreenThenHelpThenMainMenu()
	{
		CultureInfo device = CultureInfo.CurrentCulture;
		// The finally restores the device's culture, so the tests after this one are not run under
		// tr-TR.
		CultureInfo.CurrentCulture = new CultureInfo("tr-TR");
		try { FirstStart(); }
		finally { CultureInfo.CurrentCulture = device; }
	}

	static void FirstStart()
	{
		Session s = new Session();
		// Eleven seconds take the game past its opening screens.
		s.Run("wait 11");
		string screen = string.Join("\n", s.Screen());
		Assert.Contains("IN A DARK ENVIRONMENT AND IN SILENCE", screen);
		Assert.Contains("THIS GAME REQUIRES A POWERFUL DEVICE", screen);
		s.Tap("button Button_Play");
		screen = string.Join("\n", s.Screen());
		Assert.Contains("label \"CONTROLS\"", screen);
		Assert.Contains("label \"RULES\"", screen);
		Assert.Contains("label \"TIPS\"", screen);
		s.Tap("button Button_Back");
		screen = string.Join("\n", s.Screen());
		foreach (string b in new[] { "Button_Buy", "Button_Play", "Button_Spells", "Button_Settings", "Button_Help" })
			Assert.Contains("button " + b, screen);
		foreach (string l in new[] { "STORE", "PLAY", "SPELLS", "SETTINGS", "HELP" })
			Assert.Contains("label \"" + l + "\"", screen);
	}

	[Fact]
	public void SettingsBackSavesAndNextStartOpensMainMenu()
	{
		Session s = new Session();
		s.Run("wait 11");
		s.Tap("button Button_Play");
		s.Tap("button Button_Back");
		// The prefs file is not written on the way through help; it first appears when Back is
		// tapped in settings.
		Assert.False(File.Exists(s.prefs));
		s.Tap("button Button_Settings");
		s.Run("tap 102 634", "wait 1");
		Assert.True(File.Exists(s.prefs));
		// A second session on the same file still shows LOADING... after 2 s, and the main menu
		// after 9 s more.
		Session again = new Session(s.prefs);
		again.Run("wait 2");
		string loading = MenuTests.Text(again);
		Assert.Contains("label \"LOADING...\"", loading);
		Assert.DoesNotContain("button Button_Settings", loading);
		again.Run("wait 9");
		Assert.Contains("button Button_Settings", string.Join("\n", again.Screen()));
	}

	[Fact]
	public void EscapeOnMainMenuAsksToExitAndOkQuits()
	{
		Session s = new Session();
		s.Run("wait 11");
		s.Tap("button Button_Play");
		s.Tap("button Button_Back");
		s.Run("key escape", "wait 1");
		Assert.Contains("DO YOU WANT TO EXIT THE GAME?", string.Join("\n", s.Screen()));
		// The output of OK holds quit, and the game reports that it has ended.
		Assert.Contains("quit", s.Tap("button Button_OK"));
		Assert.True(s.game.Ended);
	}
}
