/*
 * Drives the menus through scripted sessions: settings, saved data, help pages, spells, the store,
 * billing events, scene choice and the exit dialog. AtMainMenu starts a session, and when the
 * screen has the exact line "button Button_Play at 1178,634" it taps Play and then Back to reach
 * the main menu; passing an earlier session's prefs continues with that session's saved data. Text
 * joins the screen lines so that tests can check substrings, and Back holds the tap that leaves a
 * screen.
 */
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using Xunit;

public class MenuTests
{
	public static Session AtMainMenu(bool debugInfo = false, string prefs = null)
	{
		Session s = new Session(prefs, debugInfo);
		s.Run("wait 11");
		// Contains on the screen lines needs a whole line to match, so the coordinates must be
		// exact.
		if (s.Screen().Contains("button Button_Play at 1178,634"))
		{
			s.Tap("button Button_Play");
			s.Run("tap 102 634", "wait 1");
		}
		return s;
	}
	public static string Text(Session s) { return string.Join("\n", s.Screen()); }
	static string Back = "tap 102 634";

	[Fact]
	public void SettingsAreChangedSavedAndReadBackOnANewStart()
	{
		Session s = AtMainMenu();
		s.Tap("button Button_Settings");
		// Five taps at 986,108 go once round the five languages, ending back at LANGUAGE.
		foreach (string name in new[] { "LANGUE", "LINGUA", "SPRACHE", "IDIOMA", "LANGUAGE" })
		{
			s.Run("tap 986 108", "wait 0.1");
			Assert.Contains("label \"" + name + "\"", Text(s));
		}
		s.Run("tap 653 108", "wait 0.1");
		Assert.Contains("label \"IDIOMA\"", Text(s));
		// From IDIOMA two forward taps give LANGUAGE and then LANGUE, which is why French labels
		// follow.
		s.Run("tap 986 108", "tap 986 108");
		s.Run("tap 653 166", "tap 653 246", "tap 653 500", "tap 653 557");
		// A drag that starts and ends at the same point sets a slider to that position.
		s.Run("drag 640 304 640 304", "drag 1000 361 1000 361", "drag 760 442 760 442", "wait 1");
		string screen = Text(s);
		Assert.Contains("label \"QUALITÉ VISUELLE\"", screen);
		Assert.Contains("slider 0 at 819,304", screen);
		Assert.Contains("slider 2 at 819,361", screen);
		Assert.Contains("label \"34%\"", screen);
		Assert.DoesNotContain("toggle CheckBox on", screen);
		s.Run(Back, "wait 1");

		Session again = AtMainMenu(false, s.prefs);
		again.Tap("button Button_Settings");
		screen = Text(again);
		Assert.Contains("label \"LANGUE\"", screen);
		Assert.Contains("label \"MAUVAISE\"", screen);
		Assert.Contains("label \"HAUTE\"", screen);
		Assert.Contains("label \"34%\"", screen);
		Assert.DoesNotContain("toggle CheckBox on", screen);
	}

	[Fact]
	public void InvalidSavedValuesLoadAsDefaults()
	{
		Session s = AtMainMenu();
		// A saved gem count of 2,000,000 reads back as 0 on the next start.
		PlayerManager.GetStats().SetGems(2000000);
		GameManager.SaveGameData();
		Session again = AtMainMenu(false, s.prefs);
		Assert.Equal(0, PlayerManager.GetStats().GetGems());

		List<string> lines = new List<string>();
		// Each prefs line is a key and a value split by a tab; every value is replaced by text
		// that is not base-64 while the keys stay.
		foreach (string line in File.ReadAllLines(s.prefs)) lines.Add(line.Split('\t')[0] + "\tnot base-64!");
		File.WriteAllLines(s.prefs, lines);
		// Session is used without AtMainMenu so that the first-start screen is not tapped away
		// before it is checked.
		Session third = new Session(s.prefs);
		third.Run("wait 3");
		Assert.Contains("button Button_Play at 1178,634", Text(third));
		Assert.True(GameManager.bFirstTimeLaunched);
	}

	[Fact]
	public void HelpTabsPageThroughRulesAndTipsAndStopAtTheEnds()
	{
		Session s = AtMainMenu();
		s.Tap("button Button_Help");
		s.Tap("label \"RULES\"");
		Assert.Contains("label \"RULE 1 / 10\"", Text(s));
		// The left arrow at rule 1 leaves the page at 1.
		s.Run("tap 422 432");
		Assert.Contains("label \"RULE 1 / 10\"", Text(s));
		// Twelve taps forward still stop at rule 10.
		for (int i = 0; i < 12; i++) s.Run("tap 858 432");
		Assert.Contains("label \"RULE 10 / 10\"", Text(s));
		s.Tap("label \"TIPS\"");
		for (int i = 0; i < 3; i++) s.Run("tap 896 432");
		// Tip arrows sit at other x positions than rule arrows: 1 + 3 forward - 1 back gives tip
		// 3.
		s.Run("tap 384 432", "wait 0.1");
		Assert.Contains("label \"TIP 3 / 10\"", Text(s));
		s.Tap("label \"CREDITS\"");
		Assert.Contains("label \"TESTING\"", Text(s));
		s.Run(Back, "wait 1");
		Assert.Contains("button Button_Settings", Text(s));
	}

	[Fact]
	public void SpellIsUnlockedWithGemsAndStaysUnlocked()
	{
		Session s = AtMainMenu(true);
		s.Tap("button Button_Buy");
		// In the debug panel 785,91 adds 10,000 gems, so after the 3,000-gem spell 7,000 are left.
		s.Run("tap 785 91", "wait 1", Back, "wait 1");
		s.Tap("button Button_Spells");
		Assert.Contains("label \"FIRE WALL\"", Text(s));
		s.Run("drag 900 400 500 400", "wait 2");
		Assert.Contains("label \"LIGHTNING BALL\"", Text(s));
		s.Run("drag 500 400 900 400", "wait 2");
		s.Tap("button Button_Unlock");
		Assert.Contains("THIS SPELL FOR 3,000 GEMS?", Text(s));
		s.Tap("button Button_OK");
		Assert.Equal(7000, PlayerManager.GetStats().GetGems());
		Assert.DoesNotContain("button Button_Unlock", Text(s));

		s.Run(Back, "wait 1");
		s.Tap("button Button_Settings");
		// One language tap turns the menus French, so the gem count is grouped as fr-FR formats
		// it.
		s.Run("tap 986 108", "wait 0.1", Back, "wait 1");
		s.Tap("button Button_Spells");
		Assert.Contains("label \"" + 7000.ToString("N0", new System.Globalization.CultureInfo("fr-FR")) + "\"", Text(s));

		Session again = AtMainMenu(true, s.prefs);
		Assert.True(PlayerManager.GetStats().GetUnlockedSpell((int)PlayerManager.eSpells.FireWall));
		Assert.Equal(7000, PlayerManager.GetStats().GetGems());
	}

	[Fact]
	public void WithoutGemsMoneyIsUnpaidAndGemsLeadToTheStore()
	{
		Session s = AtMainMenu();
		s.Tap("button Button_Spells");
		string log = s.Tap("button Button_Unlock");
		// Paying with money goes to the billing stub, which logs the purchase as unpaid.
		Assert.Contains("unpaid", log);
		Assert.False(PlayerManager.GetStats().GetUnlockedSpell((int)PlayerManager.eSpells.FireWall));
		s.Tap("toggle SelectBox off");
		Assert.Contains("NOT ENOUGH GEMS.", Text(s));
		s.Tap("button Button_OK");
		Assert.Equal(MenuManager.eMenuScreen.Store, MenuManager.currentScreen);
	}

	[Fact]
	public void StoreScrollsBuysUnpaidAndDebugPanelChangesGems()
	{
		Session s = AtMainMenu();
		s.Tap("button Button_Buy");
		Assert.Contains("label \"GEMS DOUBLER\"", Text(s));
		s.Run("drag 900 400 500 400", "wait 2");
		Assert.Contains("texture GemsPack1000 at 640", Text(s));
		// The store's buy is answered unpaid and the gem count stays 0.
		Assert.Contains("unpaid", s.Tap("button Button_Buy"));
		Assert.Equal(0, PlayerManager.GetStats().GetGems());

		Session d = AtMainMenu(true);
		d.Tap("button Button_Buy");
		// 345, 565 and 785 add 500, 1,000 and 10,000 gems: 11,500 in all; 125,91 sets them back to
		// 0.
		d.Run("tap 345 91", "tap 565 91", "tap 785 91", "wait 1");
		Assert.Contains("Gems: 11500", Text(d));
		d.Run("tap 125 91", "wait 1");
		Assert.Contains("Gems: 0", Text(d));
		d.Run("quit");
		Session again = new Session(d.prefs);
		again.Run("wait 3");
		// A new session on these prefs still opens on the screen that AtMainMenu treats as the
		// first start.
		Assert.Contains("button Button_Play at 1178,634", Text(again));
	}

	[Fact]
	public void BillingEventsRaisedByATestDoWhatTheListenerSays()
	{
		Session s = AtMainMenu();
		// The billing stub never reports a purchase, so the test raises the inventory event itself
		// with two products owned.
		GoogleIABManager.TestRaiseQueryInventorySucceeded(new List<GooglePurchase> {
			new GooglePurchase { productId = "gems_doubler" },
			new GooglePurchase { productId = "fire_wall_spell" } }, new List<GoogleSkuInfo>());
		Assert.True(GameManager.settings.bGemsDoubler);
		Assert.True(PlayerManager.GetStats().GetUnlockedSpell((int)PlayerManager.eSpells.FireWall));
		s.Tap("button Button_Buy");
		Assert.Contains("label \"PURCHASED AND ACTIVATED\"", Text(s));

		GoogleIABManager.TestRaiseConsumePurchaseSucceeded(new GooglePurchase { productId = "gems_pack_1000" });
		Assert.Equal(1000, PlayerManager.GetStats().GetGems());
		Assert.False(GameManager.settings.bGemsDoubler);
		// A restart on the same prefs keeps the 1,000 gems from the consumed pack.
		AtMainMenu(false, s.prefs);
		Assert.Equal(1000, PlayerManager.GetStats().GetGems());
	}

	[Fact]
	public void PlayShowsChapterThenScenesAndLoadsTheChosenScene()
	{
		Session s = AtMainMenu(true);
		s.Tap("button Button_Buy");
		// 500 + 10,000 gems, so unlocking the 4,000-gem scene leaves 6,500.
		s.Run("tap 345 91", "tap 785 91", "wait 1", Back, "wait 1");
		s.Tap("button Button_Play");
		Assert.Contains("label \"THE VILLAGE\"", Text(s));
		s.Run("tap 1088 353", "wait 1");
		Assert.Contains("label \"THE CEMETERY\"", Text(s));
		Play.ToTheCave(s);
		string screen = Text(s);
		Assert.Contains("label \"SMELL OF DEATH\"", screen);
		Assert.Contains("texture IconStar", screen);
		s.Run("drag 900 400 500 400", "wait 2");
		Assert.Contains("label \"4,000\"", Text(s));
		s.Tap("button Button_Unlock");
		s.Tap("button Button_OK");
		Assert.True(PlayerManager.GetStats().GetUnlockedScene(16));
		Assert.Equal(6500, PlayerManager.GetStats().GetGems());
		s.Run("drag 500 400 900 400", "wait 2");
		s.Run("tap " + s.At("texture Scene41"), "wait 0.4");
		Assert.Contains("label \"LOADING...\"", Text(s));
		s.Run("wait 1");
		Assert.Equal("41_Cave", Engine.loadedLevel);
	}

	[Fact]
	public void ExitDialogCancelKeepsTheGame()
	{
		Session s = AtMainMenu();
		// Escape opens the exit dialog; Cancel keeps the game running on the main menu.
		s.Run("key escape", "wait 1");
		s.Tap("button Button_Cancel");
		Assert.False(s.game.Ended);
		Assert.Contains("button Button_Play", Text(s));
	}
}
