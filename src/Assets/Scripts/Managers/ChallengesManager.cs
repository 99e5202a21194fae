using UnityEngine;

public class ChallengesManager : MonoBehaviour {
	public struct sChallengeData {
		public bool bAchieved;
	}
	public static sChallengeData[] chgData;
	public static bool bChallengesFulfilled;
	public static bool bNextSceneUnlocked;
	public static string GetChallengeString(int i) { return ""; }
	public static int GetStatsValue(int i) { return 0; }
}
