/*
 * Checks camera behaviour through scripted sessions: a two-finger swipe turns the camera and moves
 * a zombie across the screen, the wide-angle setting changes the field of view both in the menu
 * and in a scene, and a hit tilts the camera before it settles. Turned measures how far apart two
 * rotations are by adding the angle between their rotated forward vectors to the angle between
 * their rotated up vectors, so it is near 0 only when both axes agree.
 */
using System.Linq;
using UnityEngine;
using Xunit;
using static Play;

public class CameraTests
{
	static float Turned(Quaternion a, Quaternion b)
	{	return Vector3.Angle(a * Vector3.forward, b * Vector3.forward) + Vector3.Angle(a * Vector3.up, b * Vector3.up);	}

	[Fact]
	public void TwoFingersTurnTheCameraAndTheZombiesMoveTheOtherWay()
	{
		Session s = Play.Playing();
		Play.WaitFor(s, Play.LiveZombie);
		// Only a zombie in front of the camera (screen z above 0) is taken, because a point behind
		// the camera gives a screen x that cannot be compared before and after the turn.
		CZombie z = Live().First(x => Camera.main.WorldToScreenPoint(x.GetPos()).z > 0);
		float before = Camera.main.WorldToScreenPoint(z.GetPos()).x;
		s.Run("swipe2 400 400 600 400");
		// CameraManager turns by -dx times 0.15 degrees, so a 200-pixel slide to the right gives
		// -30 degrees, and a yaw starting at 0 reads 330.
		Assert.Equal(330f, Camera.main.transform.eulerAngles.y, 1);
		// Turning the camera to the left makes a zombie in front of it move to the right on
		// screen.
		Assert.True(Camera.main.WorldToScreenPoint(z.GetPos()).x > before + 150);
		s.Run("swipe2 600 400 400 400");
		float yaw = Camera.main.transform.eulerAngles.y;
		// eulerAngles wraps into 0 to 360, so a camera turned back to zero can read just under
		// 360.
		Assert.True(yaw < 0.1f || yaw > 359.9f);
	}

	[Fact]
	public void WideAngleViewSetsTheFieldOfViewInMenuAndInPlay()
	{
		Session s = MenuTests.AtMainMenu();
		Assert.Equal(59f, Camera.main.fieldOfView);
		s.Tap("button Button_Settings");
		// On the settings screen the tap at 653,246 changes the field of view from 59 to 45
		// degrees.
		s.Run("tap 653 246", "wait 0.1");
		Assert.Equal(45f, Camera.main.fieldOfView);
		s.Run("tap 102 634", "wait 1");

		// A new session on the same prefs file shows the 45 degrees carried over, so the setting
		// was saved.
		s = Play.Playing(false, s.prefs);
		Assert.Equal(45f, Camera.main.fieldOfView);
		s.Run("tap 51 50", "wait 1");
		s.Tap("button Button_Settings");
		s.Run("tap 653 246", "wait 0.1");
		Assert.Equal(59f, Camera.main.fieldOfView);
	}

	[Fact]
	public void AHitShakesTheCameraThatThenSettles()
	{
		Session s = Play.Playing();
		GameManager.settings.superPlayer = true;
		Quaternion settled = Camera.main.transform.rotation;
		// Earlier hit sounds are counted so that Until waits for a new hit, not one already
		// logged.
		int hits = Engine.sounds.Count(x => x.Contains(": Player_Takes_Hit"));
		Play.Until(s, () => Engine.sounds.Count(x => x.Contains(": Player_Takes_Hit")) > hits, 120, "no zombie hit the player");
		// This wait is well inside CameraManager's 0.3 s jolt, whose pitch starts at -4 degrees
		// and shrinks linearly to 0.
		s.Run("wait 0.034");
		Assert.True(Turned(settled, Camera.main.transform.rotation) > 0.5f);
		// With every live zombie killed, no new hit starts a jolt, so after 1 s both the 0.3 s
		// jolt and the 0.6 s wag are over.
		foreach (CZombie z in Live()) z.Kill();
		s.Run("wait 1");
		Assert.True(Turned(settled, Camera.main.transform.rotation) < 0.01f);
	}
}
