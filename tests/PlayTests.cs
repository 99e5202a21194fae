using System.Linq;
using UnityEngine;
using Xunit;

public class PlayTests
{
	static PlayerManager.CStats Stats { get { return PlayerManager.GetStats(); } }

	[Fact]
	public void PreSceneSellsAdvantagesAndPlayStartsTheWaves()
	{
		Session s = Play.PreScene(true);
		string screen = MenuTests.Text(s);
		Assert.Contains("label \"THE CAVE\"", screen);
		Assert.Contains("label \"SCENE I: SMELL OF DEATH\"", screen);
		Assert.Contains("toggle Adv_Resistance off", screen);
		int gems = Stats.GetGems();
		s.Tap("toggle Adv_HitHarder off");
		Assert.Equal(gems - 200, Stats.GetGems());
		Assert.True(PlayerManager.advData[(int)PlayerManager.eAdvTypes.HitHarder].bActive);
		s.Tap("toggle Adv_HitHarder on");
		Assert.Equal(gems, Stats.GetGems());
		s.Tap("toggle Adv_Resistance off");
		s.Run("tap 640 601", "wait 1");
		Assert.Contains("label \"THEY ARE COMING...\"", MenuTests.Text(s));
		Assert.Equal(GameManager.eStatus.StartingScene, GameManager.GetStatus());
		s.Run("wait 5");
		Assert.Equal(GameManager.eStatus.OnPlayScene, GameManager.GetStatus());
		Play.WaitFor(s, Play.LiveZombie, 20);
		Assert.True(PlayerManager.advData[(int)PlayerManager.eAdvTypes.Resistance].bActive);
	}

	[Fact]
	public void ZombiesWalkToThePlayerAndHurtHim()
	{
		Session s = Play.Playing();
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
		s.Run("tap " + at);
		Assert.Equal(1, Stats.GetKilledZombiesForce());
		Assert.Equal(95, Stats.GetForce(), 0);
		Assert.True(Stats.GetScore() >= 150);
		Assert.Contains("label \"" + Stats.GetScore() + "\"", MenuTests.Text(s));

		at = Play.WaitFor(s, Play.StandingZombie);
		Stats.SetForce(0);
		s.Run("tap " + at);
		Assert.Equal(1, Stats.GetKilledZombiesForce());
		Assert.Equal(1, Stats.GetHitZombies());
	}
}
