/*
 * Gives each scene one challenge, a kind and a target taken by scene number from two parallel
 * 25-entry tables, and tests it every frame against PlayerManager's stats. Start must run first,
 * since it fills the static chgData that the other methods read. The first time the stat reaches
 * the target, Update unlocks the next scene in the stats, shows a message, plays a sound and stops
 * checking. If the scene ends short of the target, a failure message is shown instead.
 */
using UnityEngine;

// One challenge a scene, measured on PlayerManager's stats while the scene plays; meeting it
// unlocks the next scene. The kinds follow LanguageManager's Chg* strings, in their order.
public class ChallengesManager : MonoBehaviour {
	public enum eChallenge {
		None = -1,
		StayAlive = 0, StayUnwounded, KillZombies, KillMonsters, KillWitches, KillZombiesUnwounded,
		KillZombiesForce, KillZombiesSpells, KillZombiesDragging, KillZombiesAttacking, KillZombiesEating,
		KillMonstersAttacking, KillWitchesAttacking, HitZombies, HitZombiesHead, GetZombiesEating,
		CollectPotions, CollectLife, CollectForce, CollectGems, LoseMaxLife, UseMaxForce, UseMinSpells,
		UseMaxSpells, GetStars, GetScore
	}

	public struct sChallengeData {
		public eChallenge type;
		public int value;
		public bool bAchieved;
	}

	// the challenge of each scene, Scene_I to Scene_XXV: kind and number
	private static eChallenge[] sceneChallenge = {
		eChallenge.StayAlive, eChallenge.KillZombies, eChallenge.CollectPotions, eChallenge.HitZombies, eChallenge.UseMinSpells,
		eChallenge.StayUnwounded, eChallenge.KillZombiesDragging, eChallenge.CollectGems, eChallenge.CollectForce, eChallenge.GetStars,
		eChallenge.KillZombiesAttacking, eChallenge.HitZombiesHead, eChallenge.GetZombiesEating, eChallenge.KillZombiesSpells, eChallenge.KillWitches,
		eChallenge.KillZombiesForce, eChallenge.KillMonsters, eChallenge.KillZombiesEating, eChallenge.CollectLife, eChallenge.KillWitchesAttacking,
		eChallenge.StayUnwounded, eChallenge.KillZombiesUnwounded, eChallenge.KillMonstersAttacking, eChallenge.UseMinSpells, eChallenge.GetScore
	};
	/// <summary>
	/// Targets, paired by index with sceneChallenge: index 0 gives StayAlive with 3, so the first
	/// scene asks for 3 completed waves; index 24 gives GetScore with 250000.
	/// </summary>
	private static int[] sceneValue = {
		3, 30, 5, 10, 5,
		2, 3, 100, 200, 2,
		20, 15, 5, 30, 3,
		10, 3, 5, 200, 5,
		3, 25, 5, 10, 250000
	};

	public static sChallengeData[] chgData;
	public static bool bChallengesFulfilled;
	/// <summary>
	/// True if the next scene was already unlocked at load, or once the challenge is met; with no
	/// challenge it stays false even when the next scene is unlocked.
	/// </summary>
	public static bool bNextSceneUnlocked;

	public static string GetChallengeString(int i) {
		if (chgData[i].type == eChallenge.None) {
			return string.Empty;
		}
		// The text is picked by offsetting ChgStayAlive by the kind's value, so KillZombies (2)
		// takes the third Chg string; it gets the target with group separators in the current
		// culture, e.g. 250000 as 250,000 in an English culture.
		return string.Format(LanguageManager.GetString(LanguageManager.eStrings.ChgStayAlive + (int)chgData[i].type),
		                     chgData[i].value.ToString("N0", LanguageManager.GetCurrentCultureInfo()));
	}

	public static int GetStatsValue(int i) {
		PlayerManager.CStats stats = PlayerManager.GetStats();
		switch (chgData[i].type) {
			case eChallenge.StayAlive:				return stats.GetWavesCompleted();
			case eChallenge.StayUnwounded:			return stats.GetMaxWavesUnwounded();
			case eChallenge.KillZombies:			return stats.GetKilledZombies();
			case eChallenge.KillMonsters:			return stats.GetKilledMonsters();
			case eChallenge.KillWitches:			return stats.GetKilledWitches();
			case eChallenge.KillZombiesUnwounded:	return stats.GetMaxKilledZombiesUnwounded();
			case eChallenge.KillZombiesForce:		return stats.GetKilledZombiesForce();
			case eChallenge.KillZombiesSpells:		return stats.GetKilledZombiesSpells();
			case eChallenge.KillZombiesDragging:	return stats.GetKilledZombiesDragging();
			case eChallenge.KillZombiesAttacking:	return stats.GetKilledZombiesAttacking();
			case eChallenge.KillZombiesEating:		return stats.GetKilledZombiesEating();
			case eChallenge.KillMonstersAttacking:	return stats.GetKilledMonstersAttacking();
			case eChallenge.KillWitchesAttacking:	return stats.GetKilledWitchesAttacking();
			case eChallenge.HitZombies:				return stats.GetHitZombies();
			case eChallenge.HitZombiesHead:			return stats.GetHitZombiesHead();
			case eChallenge.GetZombiesEating:		return stats.GetNumZombiesEating();
			case eChallenge.CollectPotions:			return stats.GetPotionsCollected();
			// Life and force are cast to int, which drops fractions: 199.9 collected reads as 199,
			// short of a target of 200.
			case eChallenge.CollectLife:			return (int)stats.GetLifeCollected();
			case eChallenge.CollectForce:			return (int)stats.GetForceCollected();
			case eChallenge.CollectGems:			return stats.GetGemsCollected();
			// UseMinSpells reads spells used, so Update's >= test counts it met once at least the
			// target number has been used.
			case eChallenge.UseMinSpells:			return stats.GetSpellsUsed();
			case eChallenge.GetStars:				return stats.GetStars();
			case eChallenge.GetScore:				return stats.GetScore();
		}
		return 0;
	}

	void Start() {
		int nScene = (int)GameManager.sceneData.scene;
		chgData = new sChallengeData[1];
		chgData[0].type = eChallenge.None;
		chgData[0].bAchieved = false;
		// The scene's enum value indexes both tables; scene numbers of 25 or more keep None, so
		// Update does nothing for them.
		if (nScene < sceneChallenge.Length) {
			chgData[0].type = sceneChallenge[nScene];
			chgData[0].value = sceneValue[nScene];
		}
		bChallengesFulfilled = false;
		bNextSceneUnlocked = (chgData[0].type != eChallenge.None) && PlayerManager.GetStats().GetUnlockedScene(GameManager.GetNextSceneId());
	}

	void Update() {
		if (bChallengesFulfilled || chgData[0].type == eChallenge.None) {
			return;
		}
		GameManager.eStatus status = GameManager.GetStatus();
		// Stats are tested only while playing or in the two ending states; because the ending
		// states are still tested, a target reached while the scene is ending still counts.
		if (status != GameManager.eStatus.OnPlayScene && status != GameManager.eStatus.EndingSceneAlive && status != GameManager.eStatus.EndingSceneFailed) {
			return;
		}
		chgData[0].bAchieved = (GetStatsValue(0) >= chgData[0].value);
		if (chgData[0].bAchieved) {
			bChallengesFulfilled = true;
			PlayerManager.GetStats().SetUnlockedScene(GameManager.GetNextSceneId(), true, true);
			bNextSceneUnlocked = true;
			GUIManager.PutUpperMessage(LanguageManager.GetString(LanguageManager.eStrings.ChallengeFulfilledMessage) + LanguageManager.GetString(LanguageManager.eStrings.NextSceneUnlockedMessage),
			                           null, MenuManager.textColorActive, 8.0f, 5);
			SFXManager.PutSound(SFXManager.eSFX.UI_Msg_Challenge_Fulfilled, SFXManager.cameraAS);
		}
		else if (status != GameManager.eStatus.OnPlayScene && GameManager.IsStatusChangedLastFrame()) {
			// Reached only while the target is unmet: the failure message is given when the status
			// has left OnPlayScene on the frame it changed, not on the later ending frames that
			// Update still tests.
			GUIManager.PutUpperMessage(LanguageManager.GetString(LanguageManager.eStrings.ChallengeFailedMessage), null, MenuManager.textColorNormal, 8.0f, 5);
			SFXManager.PutSound(SFXManager.eSFX.UI_Msg_Challenge_Failed, SFXManager.cameraAS);
		}
	}
}
