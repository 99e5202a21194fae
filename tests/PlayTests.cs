/*
 * xUnit tests that drive one session through Play's helpers to 41_Cave's pre-scene or play scene.
 * Each test acts with taps, drags or direct Kill calls on zombies, then checks the player's stats,
 * the screen's labels, the game status and the sounds played. Every loop is bounded by a count or
 * a number of seconds and ends in an assert. Several tests set superPlayer first. KillAll, shared
 * by the wave tests, kills every live zombie each half second until a condition holds.
 */
using System.Linq;
using UnityEngine;
using Xunit;
using static Play;

public class PlayTests
{
	[Fact]
	public void PreSceneSellsAdvantagesAndPlayStartsTheWaves()
	{
		// PreScene(true) first takes the Store's debug gems, so the 200 gems that HitHarder costs
		// can be paid.
		Session s = Play.PreScene(true);
		string screen = MenuTests.Text(s);
		Assert.Contains("label \"THE CAVE\"", screen);
		Assert.Contains("label \"SCENE I: SMELL OF DEATH\"", screen);
		Assert.Contains("toggle Adv_Resistance off", screen);
		// None of the play HUD is drawn on the pre-scene yet: no pause button, bars, spell icons
		// or crystal ball.
		Assert.DoesNotMatch("texture (ButtonPause|BarLife|BarForce|IconSpell|CrystalBall)", screen);
		int gems = Stats.GetGems();
		// Turning an advantage on takes 200 gems and marks its advData entry active, and turning
		// it off gives them back, so gems ends at its first value.
		s.Tap("toggle Adv_HitHarder off");
		Assert.Equal(gems - 200, Stats.GetGems());
		Assert.True(PlayerManager.advData[(int)PlayerManager.eAdvTypes.HitHarder].bActive);
		s.Tap("toggle Adv_HitHarder on");
		Assert.Equal(gems, Stats.GetGems());
		// Resistance is left on and carried into play, where the last assert checks that it is
		// still active.
		s.Tap("toggle Adv_Resistance off");
		// The tap at 640 601 starts the scene. For about five seconds the status is StartingScene,
		// with THEY ARE COMING... shown, and then it is OnPlayScene.
		s.Run("tap 640 601", "wait 1");
		screen = MenuTests.Text(s);
		Assert.Contains("label \"THEY ARE COMING...\"", screen);
		Assert.Contains("texture BarLife", screen);
		Assert.Equal(GameManager.eStatus.StartingScene, GameManager.GetStatus());
		s.Run("wait 5");
		Assert.Equal(GameManager.eStatus.OnPlayScene, GameManager.GetStatus());
		// The 20-second limit bounds the arrival of the first zombie; its X Y is not used.
		Play.WaitFor(s, Play.LiveZombie, 20);
		Assert.True(PlayerManager.advData[(int)PlayerManager.eAdvTypes.Resistance].bActive);
	}

	[Fact]
	public void ZombiesWalkToThePlayerAndHurtHim()
	{
		Session s = Play.Playing();
		// Life must fall below 90 within 90 seconds. The sounds list must then hold the player's
		// hit cry and a zombie hit or bite.
		Play.Until(s, () => Stats.GetLife() < 90, 90, "the zombies never hurt the player");
		Assert.Contains(Engine.sounds, x => x.StartsWith("GObj_SFX_PlayerVoice: Player_Takes_Hit"));
		Assert.Contains(Engine.sounds, x => x.EndsWith(": Zombie_Hit") || x.EndsWith(": Zombie_Bite"));
		Assert.True(Stats.GetLifeLost() > 10);
	}

	[Fact]
	public void TapKillsWithForceAndOnlyHitsWithout()
	{
		Session s = Play.Playing();
		string at = Play.WaitFor(s, Play.LiveZombie);
		// A tap with force kills the zombie as a force kill and leaves force at 95. It adds at
		// least 150 to the score, which the HUD then shows as a label.
		s.Run("tap " + at);
		Assert.Equal(1, Stats.GetKilledZombiesForce());
		Assert.Equal(95, Stats.GetForce(), 0);
		Assert.True(Stats.GetScore() >= 150);
		Assert.Contains("label \"" + Stats.GetScore() + "\"", MenuTests.Text(s));

		at = Play.WaitFor(s, Play.StandingZombie);
		// With force at 0, the tap on a running zombie only hits it: the force-kill count stays 1
		// and the hit count becomes 1.
		Stats.SetForce(0);
		s.Run("tap " + at);
		Assert.Equal(1, Stats.GetKilledZombiesForce());
		Assert.Equal(1, Stats.GetHitZombies());
	}

	[Fact]
	public void ASweepKillsTheZombiesItCrosses()
	{
		Session s = Play.Playing();
		string[] at = Play.WaitFor(s, Play.LiveZombie).Split(' ');
		int x = int.Parse(at[0]), y = int.Parse(at[1]);
		// The drag is 400 pixels long, level with the zombie and centred on it. For example, a
		// zombie at 600 300 gives drag 400 300 800 300.
		s.Run("drag " + (x - 200) + " " + y + " " + (x + 200) + " " + y);
		Assert.True(Stats.GetKilledZombiesForce() >= 1);
		Assert.True(Stats.GetForce() < 100);
	}

	// two zombies attack the player; one is killed where it stands, and its body is thrown at the other
	[Fact]
	public void ADeadZombieThrownIntoALiveOneKillsIt()
	{
		Session s = Play.Playing();
		GameManager.settings.superPlayer = true;
		bool freshChecked = false;
		// Each try waits for a pair of attackers, kills one and throws its body at the other.
		// Tries stop at the first kill by dragging, or after 20.
		for (int tries = 0; tries < 20 && Stats.GetKilledZombiesDragging() == 0; tries++)
		{
			CZombie dead = null, target = null;
			Play.Until(s, () => {
				CZombie[] near = Live().Where(z => z.DistancePlayer() < 1.3f).ToArray();
				// The inner FirstOrDefault assigns target as it runs, so once dead is found,
				// target is a zombie more than 1.2 from it. A single attacker gives no pair, and
				// the wait goes on.
				dead = near.FirstOrDefault(a => (target = near.FirstOrDefault(b => b.Distance(a.GetPos()) > 1.2f)) != null);
				return dead != null;
			}, 120, "no two zombies attacking");
			dead.Kill();
			// a short drag over a body killed under 1.5 s ago (the only body) starts no drag, and so uses no force
			s.Run("wait 0.5");
			// The check runs only when the new body is the only active dead zombie, so the short
			// drag can land on nothing else.
			if (ZombieManager.zombie.Count(z => z.IsActive() && !z.IsAlive()) == 1)
			{
				int drags = Engine.sounds.Count(x => x.EndsWith(": Spell_DragZombie"));
				// The point 0.75 above the body is projected to the screen. Its Y is flipped from
				// Unity's bottom-up screen space to the session's top-down taps.
				Vector3 fresh = Camera.main.WorldToScreenPoint(dead.GetPos() + Vector3.up * 0.75f);
				s.Run("drag " + Engine.Pixel(fresh.x) + " " + Engine.Pixel(Screen.height - fresh.y) + " " + (Engine.Pixel(fresh.x) + 14) + " " + Engine.Pixel(Screen.height - fresh.y));
				Assert.Equal(drags, Engine.sounds.Count(x => x.EndsWith(": Spell_DragZombie")));
				freshChecked = true;
			}
			// After 1.1 s more the body is 1.6 s dead, past the 1.5 s in the comment above, so it
			// can be dragged.
			s.Run("wait 1.1");
			Vector3 head = Camera.main.WorldToScreenPoint(dead.GetPos() + Vector3.up * 0.75f), through = Camera.main.WorldToScreenPoint(target.GetPos() + Vector3.up);
			RaycastHit hit;
			// The try is skipped if the target already died, or if the camera ray through the head
			// hits anything on the InputManager.lMZombies layer mask.
			if (!target.IsAlive() || Physics.Raycast(Camera.main.ScreenPointToRay(head), out hit, Mathf.Infinity, InputManager.lMZombies))
				continue;
			// The end lies as far past the target as the head lies before it, so the drag crosses
			// the target. A head at 300 400 and a target at 500 400 give an end at 700 400.
			Vector3 end = through + (through - head);
			s.Run("drag " + Engine.Pixel(head.x) + " " + Engine.Pixel(Screen.height - head.y) + " " + Engine.Pixel(end.x) + " " + Engine.Pixel(Screen.height - end.y), "wait 1");
		}
		Assert.True(Stats.GetKilledZombiesDragging() >= 1);
		Assert.True(freshChecked);
	}

	[Fact]
	public void ZombiesEatTheDeadOnes()
	{
		Session s = Play.Playing();
		GameManager.settings.superPlayer = true;
		for (float t = 0; t < 150 && Stats.GetNumZombiesEating() == 0; t += 0.5f)
		{
			// Each half second, zombies within 1.25 of the player are killed, leaving bodies where
			// others arrive, until a zombie is counted as eating or 150 s pass.
			foreach (CZombie z in Live().Where(z => z.DistancePlayer() < 1.25f)) z.Kill();
			s.Run("wait 0.5");
		}
		Assert.True(Stats.GetNumZombiesEating() > 0);
	}

	[Fact]
	public void KilledZombiesDropItemsThatATapTakes()
	{
		Session s = Play.Playing();
		GameManager.settings.superPlayer = true;
		string item = null;
		for (int i = 0; i < 40 && item == null; i++)
		{
			// Up to 40 zombies are tapped dead, each followed by half a second for a drop to
			// appear. The first life, force or gem object line on screen is kept.
			s.Run("tap " + Play.WaitFor(s, Play.LiveZombie), "wait 0.5");
			item = s.Screen().FirstOrDefault(l => System.Text.RegularExpressions.Regex.IsMatch(l, @"^object (Life|Force|Gem_)\w+\(Clone\) at"));
		}
		Assert.NotNull(item);
		int gems = Stats.GetGems(), potions = Stats.GetPotionsCollected();
		// The text after " at " is "X,Y", which becomes the tap's "X Y".
		s.Run("tap " + item.Substring(item.IndexOf(" at ") + 4).Replace(',', ' '), "wait 0.5");
		// A gem raises the gem count and a potion raises potions collected by one, so either one
		// passes.
		Assert.True(Stats.GetGems() > gems || Stats.GetPotionsCollected() == potions + 1);
		Assert.Contains(Engine.sounds, x => x.EndsWith(": Item_Take"));
		// the item's "+N" shrinks away and is gone, never turned inside out
		for (int i = 0; i < 60; i++)
		{
			s.Run("wait 0.034");
			// Over 60 steps of 0.034 s, about two seconds, no TextMesh may have a negative
			// character size.
			Assert.All(Object.FindObjectsOfType(typeof(TextMesh)), t => Assert.True(((TextMesh)t).characterSize >= 0));
		}
	}

	[Fact]
	public void ATapOnABarMovesTenPointsToTheOther()
	{
		Session s = Play.Playing();
		Stats.SetForce(50);
		// Starting from force 50, the left bar's tap leaves life 95 and force 60. The right bar's
		// tap then gives life 100 and force 50.
		s.Run("tap 422 677");
		Assert.Equal(95, Stats.GetLife(), 0);
		Assert.Equal(60, Stats.GetForce(), 0);
		s.Run("tap 858 677");
		Assert.Equal(100, Stats.GetLife(), 0);
		Assert.Equal(50, Stats.GetForce(), 0);
	}

	/// <summary>
	/// Play.Until only waits, while this also kills every live zombie each half second. It stops
	/// when the condition holds or the seconds run out, then asserts the condition.
	/// </summary>
	static void KillAll(Session s, System.Func<bool> until, float seconds)
	{
		for (float t = 0; t < seconds && !until(); t += 0.5f)
		{
			foreach (CZombie z in Live()) z.Kill();
			s.Run("wait 0.5");
		}
		Assert.True(until());
	}

	[Fact]
	public void TheLastDeathOfAWaveStartsTheNext()
	{
		Session s = Play.Playing();
		GameManager.settings.superPlayer = true;
		// nWave counts from 0, so 1 means the first wave is cleared and the HUD reads WAVE 2 / 20.
		KillAll(s, () => ZombieManager.nWave == 1, 200);
		s.Run("wait 0.2");
		Assert.Contains("label \"WAVE 2 / 20\"", MenuTests.Text(s));
		Assert.Equal(1, Stats.GetWavesCompleted());
	}

	[Fact]
	public void PauseShowsTheSceneAndResumesReplaysOrExits()
	{
		Session s = Play.Playing();
		// The tap at 51 50 pauses, and so does escape. Replay and Exit each ask for OK.
		s.Run("tap 51 50", "wait 1");
		string screen = MenuTests.Text(s);
		Assert.Contains("label \"GAME PAUSED\"", screen);
		Assert.Contains("label \"WAVE :\"", screen);
		Assert.Contains("label \"TOTAL KILLED:\"", screen);
		Assert.Contains("label \"KILL 10 ZOMBIES USING FORCE\"", screen);
		Assert.True(GameManager.GamePaused());
		s.Tap("button Button_Play");
		Assert.False(GameManager.GamePaused());
		s.Run("key escape", "wait 1");
		Assert.True(GameManager.GamePaused());
		s.Tap("button Button_Replay");
		s.Tap("button Button_OK");
		s.Run("wait 1");
		Assert.Equal(MenuManager.eMenuScreen.PreScene, MenuManager.currentScreen);
		// The scene is started again from the pre-scene and paused once more, so that Exit can be
		// checked.
		s.Run("tap 640 601", "wait 1", "tap 51 50", "wait 1");
		s.Tap("button Button_Exit");
		s.Tap("button Button_OK");
		s.Run("wait 1");
		Assert.Equal("00_MainMenu", Engine.loadedLevel);
	}

	[Fact]
	public void DeathLeadsToThePostSceneWhoseButtonsWork()
	{
		Session s = Play.Playing();
		// One zombie is tapped dead so the score is above zero. The player is then left to die,
		// and the score is read before death.
		s.Run("tap " + Play.WaitFor(s, Play.LiveZombie));
		int score = Stats.GetScore();
		Play.Until(s, () => GameManager.GetStatus() == GameManager.eStatus.EndingSceneFailed, 200, "the player never died");
		s.Run("wait 1");
		Assert.Contains("label \"YOU'RE DEAD\"", MenuTests.Text(s));
		s.Run("wait 12");
		string screen = MenuTests.Text(s);
		Assert.Contains("label \"KILL 10 ZOMBIES USING FORCE\"", screen);
		Assert.Contains("label \"YOU'VE FAILED...\"", screen);
		// The score is shown with en-US group separators, so 1234 appears as 1,234.
		Assert.Contains("label \"" + score.ToString("N0", System.Globalization.CultureInfo.GetCultureInfo("en-US")) + "\"", screen);
		Assert.Contains("label \"YOU'VE GOT A NEW HIGH SCORE!\"", screen);
		s.Tap("button Button_Details");
		Assert.Contains("label \"SCENE STATS\"", MenuTests.Text(s));
		// The tap at 102 634 closes each panel and returns to the post-scene.
		s.Run("tap 102 634", "wait 1");
		s.Tap("button Button_Settings");
		Assert.Contains("label \"LANGUAGE\"", MenuTests.Text(s));
		s.Run("tap 102 634", "wait 1");
		s.Tap("button Button_Help");
		Assert.Contains("label \"CONTROLS\"", MenuTests.Text(s));
		s.Run("tap 102 634", "wait 1");
		s.Tap("button Button_Exit");
		s.Run("wait 11");
		Assert.Equal("00_MainMenu", Engine.loadedLevel);
		s.Tap("button Button_Play");
		Play.ToTheCave(s);
		// The chapter select then shows the same score in a label that begins with a space.
		Assert.Contains("label \" " + score.ToString("N0", System.Globalization.CultureInfo.GetCultureInfo("en-US")) + "\"", MenuTests.Text(s));
	}

	[Fact]
	public void ClearingTheLastWaveIsStillAliveAndTheScoreIsKept()
	{
		Session s = Play.Playing();
		GameManager.settings.superPlayer = true;
		// maxWaves - 1 is the last wave's index, shown as FINAL WAVE. Up to 1500 s are allowed for
		// clearing all the waves before it.
		KillAll(s, () => ZombieManager.nWave == ZombieManager.maxWaves - 1, 1500);
		Assert.Contains("label \"FINAL WAVE\"", MenuTests.Text(s));
		KillAll(s, () => GameManager.GetStatus() == GameManager.eStatus.EndingSceneAlive, 200);
		s.Run("wait 1");
		Assert.Contains("label \"WELL DONE\\nSTILL ALIVE!\"", MenuTests.Text(s));
		s.Run("wait 12");
		Assert.Equal(MenuManager.eMenuScreen.PostScene, MenuManager.currentScreen);
		// The score becomes GetHighScoreScene(15), and three stars are given.
		Assert.Equal(Stats.GetScore(), Stats.GetHighScoreScene(15));
		Assert.Equal(3, Stats.GetStars());
		s.Tap("button Button_Replay");
		s.Run("wait 1");
		Assert.Equal(MenuManager.eMenuScreen.PreScene, MenuManager.currentScreen);
	}
}
