/*
 * Tests each spell in 41_Cave. Playing grants every spell through a test billing answer, Attacker
 * waits for a zombie within 1.3 of the player, and Cast taps a HUD icon and then the zombie. Kills
 * are read from the spell stats. The slowdown test reads the private headAS field by reflection.
 * The witch tests turn the camera to a witch and follow her green fireball.
 */
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;
using static Play;

public class SpellsTests
{
	// every spell bought (a test's own billing answer), then 41_Cave with force that never runs out
	static Session Playing()
	{
		Session menu = MenuTests.AtMainMenu();
		GoogleIABManager.TestRaiseQueryInventorySucceeded(new List<GooglePurchase> { new GooglePurchase { productId = "unlock_all_spells" } }, new List<GoogleSkuInfo>());
		// menu.prefs is passed so the play session uses the same prefs file as the session that
		// got the purchase.
		Session s = Play.Playing(false, menu.prefs);
		GameManager.settings.superPlayer = true;
		return s;
	}

	static string Screen(Vector3 world)
	{
		Vector3 p = Camera.main.WorldToScreenPoint(world);
		// Y is flipped from Unity's bottom-up screen space to the session's top-down coordinates.
		return Engine.Pixel(p.x) + " " + Engine.Pixel(UnityEngine.Screen.height - p.y);
	}

	static CZombie Attacker(Session s)
	{
		CZombie z = null;
		Play.Until(s, () => (z = Live().FirstOrDefault(x => x.DistancePlayer() < 1.3f)) != null, 120, "no zombie reached the player");
		return z;
	}

	// chooses the spell by its HUD icon and casts it with a tap on the zombie
	static void Cast(Session s, string spell, CZombie at)
	{
		// The trailing space makes the name match whole, so a spell whose name begins another's is
		// not chosen by mistake.
		s.Run("tap " + s.At("texture IconSpell" + spell + " "));
		Assert.Equal(spell, PlayerManager.spell.ToString());
		s.Run("tap " + Screen(at.GetPos() + Vector3.up));
		// After one cast the chosen spell falls back to Force.
		Assert.Equal(PlayerManager.eSpells.Force, PlayerManager.spell);
	}

	[Theory]
	[InlineData("FireBall")]
	[InlineData("RainbowBall")]
	public void ThrownBallsExplodeAndKillTheZombiesNearby(string spell)
	{
		Session s = Playing();
		Cast(s, spell, Attacker(s));
		Assert.Contains(VFXManager.aVFX, v => v.IsActive());
		Play.Until(s, () => Stats.GetKilledZombiesSpells() > 0, 10, "the ball killed nobody");
		Assert.Equal(1, Stats.GetSpellsUsed());
	}

	[Theory]
	[InlineData("FireWall")]
	[InlineData("LightningBolt")]
	[InlineData("Whirlwind")]
	[InlineData("BlackHole")]
	public void GroundSpellsKillTheZombiesWhereTheyStrike(string spell)
	{
		Session s = Playing();
		Cast(s, spell, Attacker(s));
		s.Run("wait 0.5");
		Assert.True(Stats.GetKilledZombiesSpells() > 0);
		// A black hole must leave no live zombie at all.
		if (spell == "BlackHole") Assert.Empty(Live());
	}

	static AudioSource HeadSound(CZombie z) { return (AudioSource)typeof(CZombie).GetField("headAS", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(z); }

	[Fact]
	public void SlowdownAndParalysisHoldTheZombies()
	{
		Session s = Playing();
		Play.Until(s, () => Live().Length >= 2, 60, "no zombies");
		s.Run("tap " + s.At("texture IconSpellSlowdown "));
		Assert.True(PlayerManager.bSlowdownActive);
		Assert.All(Live(), z => Assert.True(z.bSlowdown));
		// a slowed zombie killed cries at its slowed pitch
		CZombie slowed = Live()[0];
		s.Run("wait 0.5");
		float pitch = HeadSound(slowed).pitch;
		// A slowed zombie's head sound plays below pitch 1, and the pitch is the same after its
		// death.
		Assert.True(pitch < 1);
		s.Run("tap " + Screen(slowed.GetPos() + Vector3.up));
		Assert.False(slowed.IsAlive());
		Assert.Equal(pitch, HeadSound(slowed).pitch);
		s.Run("tap " + s.At("texture IconSpellParalysis "));
		Assert.All(Live(), z => Assert.True(z.bParalysis));
		CZombie z0 = Live()[0];
		Vector3 pos = z0.GetPos();
		s.Run("wait 2");
		// A paralysed zombie moves less than 0.01 in 2 s, and 15 s later paralysis is off.
		Assert.True(Vector3.Distance(pos, z0.GetPos()) < 0.01f);
		s.Run("wait 15");
		Assert.False(PlayerManager.bParalysisActive);
	}

	[Fact]
	public void ShieldRepelsAndForceShieldKillsTheZombiesThatCome()
	{
		Session s = Playing();
		Attacker(s);
		s.Run("tap " + s.At("texture IconSpellShield "), "wait 0.5");
		for (int i = 0; i < 20; i++)
		{
			s.Run("wait 0.5");
			// For 10 s the shield keeps every live zombie beyond 1.9 and kills none. After 6 s
			// more, the force shield kills.
			Assert.DoesNotContain(Live(), z => z.DistancePlayer() < 1.9f);
		}
		Assert.Equal(0, Stats.GetKilledZombiesSpells());
		s.Run("wait 6");
		Attacker(s);
		s.Run("tap " + s.At("texture IconSpellForceShield "), "wait 0.5");
		Assert.True(Stats.GetKilledZombiesSpells() > 0);
		Assert.DoesNotContain(Live(), z => z.DistancePlayer() < 1.9f);
	}

	static CVFX Ball() { return VFXManager.aVFX.FirstOrDefault(v => v.IsActive() && v.GetTransform().name == "GreenFireBall(Clone)"); }

	// 41_Cave's witches come from the third wave: the others are killed until one reaches the
	// player, and the camera is turned to her with two fingers
	static Session WitchCasting()
	{
		Session s = Playing();
		CZombie witch = null;
		for (int i = 0; i < 2000 && witch == null; i++)
		{
			// Only zombies whose names start with Zombie11 are left alive, until one comes within
			// 1.5 of the player.
			foreach (CZombie z in Live().Where(z => !z.GetTransform().name.StartsWith("Zombie11"))) z.Kill();
			s.Run("wait 0.5");
			witch = Live().FirstOrDefault(z => z.DistancePlayer() < 1.5f);
		}
		Vector3 p = witch.GetPos();
		// The witch's angle about the vertical axis, in degrees, is divided by 0.15 to give dx
		// pixels, and the two-finger swipe is centred on 640. For example, 30 degrees gives dx
		// -200 and swipe2 740 400 540 400.
		int dx = (int)(-System.Math.Atan2(p.x, p.z) * Mathf.Rad2Deg / 0.15f);
		s.Run("swipe2 " + (640 - dx / 2) + " 400 " + (640 + dx - dx / 2) + " 400");
		// superPlayer is turned off before the witch tests measure life.
		GameManager.settings.superPlayer = false;
		return s;
	}

	[Fact]
	public void AWitchsBallHurtsThePlayer()
	{
		Session s = WitchCasting();
		Play.Until(s, () => Ball() != null, 10, "the witch never cast");
		float life = Stats.GetLife();
		Play.Until(s, () => Ball() == null, 5, "the ball never arrived");
		Assert.True(Stats.GetLife() < life);
		Assert.Contains(Engine.sounds, x => x.Contains(": Player_Takes_Hit"));
	}

	[Fact]
	public void AWitchsBallTappedFirstExplodesHarmlessly()
	{
		Session s = WitchCasting();
		int score = Stats.GetScore();
		for (int i = 0; i < 600 && Stats.GetScore() < score + 100; i++)
		{
			CVFX ball = Ball();
			Vector3 p = ball == null ? Vector3.zero : Camera.main.WorldToScreenPoint(ball.GetPos());
			// A missing ball, one nearer than 0.5 in depth, or one outside the 1280 by 720 screen
			// is not tapped. Score is re-read so that only a tap's exact +100 counts.
			if (ball == null || p.z < 0.5f || p.x < 0 || p.x > 1280 || p.y < 0 || p.y > 720)
			{
				score = Stats.GetScore();
				s.Run("wait 0.034");
				continue;
			}
			float life = Stats.GetLife();
			s.Run("tap " + Engine.Pixel(p.x) + " " + Engine.Pixel(720 - p.y));
			if (Stats.GetScore() == score + 100)
			{
				// A tap that gives exactly 100 points has burst the ball: it is gone and life is
				// unchanged.
				Assert.False(ball.IsActive() && ball.GetTransform().name == "GreenFireBall(Clone)");
				Assert.Equal(life, Stats.GetLife());
			}
		}
		Assert.Equal(score + 100, Stats.GetScore());
	}
}
