/*
 * Takes scenes through to their end and checks what a scene's challenge unlocks. ToPostScene waits
 * up to 300 s for the failed ending and then 13 s until the post-scene screen. One test kills 10
 * zombies with force and checks the flags, sound, messages, dialog, next level and a saved unlock;
 * the other lets the player die without the challenge and checks that scene 16 stays locked after
 * a restart.
 */
using UnityEngine;
using Xunit;

public class ChallengesTests
{
	static void ToPostScene(Session s)
	{
		Play.Until(s, () => GameManager.GetStatus() == GameManager.eStatus.EndingSceneFailed, 300, "the player never died");
		s.Run("wait 13");
		Assert.Equal(MenuManager.eMenuScreen.PostScene, MenuManager.currentScreen);
	}

	[Fact]
	public void MeetingTheChallengeUnlocksTheNextScene()
	{
		Session s = Play.PreScene();
		Assert.Contains("label \"KILL 10 ZOMBIES USING FORCE\"", MenuTests.Text(s));
		s.Run("tap 640 601", "wait 6");
		string log = "";
		// The loop stops after 60 taps, even if the count of force kills never reaches 10; each
		// tap goes where Play.WaitFor finds a live zombie.
		for (int i = 0; i < 60 && PlayerManager.GetStats().GetKilledZombiesForce() < 10; i++)
			log += s.Run("tap " + Play.WaitFor(s, Play.LiveZombie), "wait 0.3");
		Assert.True(ChallengesManager.bChallengesFulfilled);
		Assert.True(ChallengesManager.bNextSceneUnlocked);
		Assert.Contains(Engine.sounds, x => x.EndsWith(": UI_Msg_Challenge_Fulfilled"));
		Assert.Contains("label \"CHALLENGE FULFILLED!\\n\\nTHE NEXT SCENE IS UNLOCKED!\"", MenuTests.Text(s));

		ToPostScene(s);
		string screen = MenuTests.Text(s);
		Assert.Contains("label \"CHALLENGE FULFILLED!\"", screen);
		// The label shows the number of force kills, 10.
		Assert.Contains("label \" (10)\"", screen);
		Assert.True(ChallengesManager.chgData[0].bAchieved);
		Assert.Equal(MenuManager.eDialog.RateGame, MenuManager.GetCurrentDialog());
		s.Tap("button Button_Cancel");
		s.Tap("button Button_Play");
		Assert.Equal("42_Cave", Engine.loadedLevel);

		// A new session on the same prefs file reads back the saved unlock of scene 16.
		Session again = MenuTests.AtMainMenu(false, s.prefs);
		Assert.True(PlayerManager.GetStats().GetUnlockedScene(16));
	}

	[Fact]
	public void ASceneEndedWithoutTheChallengeKeepsTheNextLocked()
	{
		Session s = Play.Playing();
		ToPostScene(s);
		string screen = MenuTests.Text(s);
		Assert.Contains("label \"YOU'VE FAILED...\"", screen);
		Assert.Contains("texture Button_Play", screen);
		// Play is drawn only as a texture, without a button, so it cannot be tapped.
		Assert.DoesNotContain("button Button_Play", screen);
		Assert.False(ChallengesManager.bNextSceneUnlocked);

		Session again = MenuTests.AtMainMenu(false, s.prefs);
		Assert.False(PlayerManager.GetStats().GetUnlockedScene(16));
	}
}
