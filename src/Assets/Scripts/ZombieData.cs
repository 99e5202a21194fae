/*
 * Per-prefab zombie setup: enumerations for type, movement, class, attack and behaviour, the
 * values chosen, a ragdoll object and an attack power that other scripts read.
 */
using UnityEngine;

public class ZombieData : MonoBehaviour {
	/// <summary>
	/// ZombieManager casts these values to int to index its prefab arrays, so the order must match
	/// those arrays; None (-1) is not a usable index.
	/// </summary>
	public enum eZType { None = -1,
		Zombie00 = 0, Zombie01, Zombie01b, Zombie02, Zombie02b, Zombie03, Zombie04, Zombie08, Zombie09,
		Zombie10, Zombie11, Zombie12, Zombie15, Zombie16, Zombie17, Zombie18, Zombie19, Zombie20,
		Zombie21, Zombie22, Zombie23, Zombie24, Zombie25, Zombie26, Zombie27, Zombie28
	};
	public enum eZAniMov { Walk, WalkInjured, Crawl, Run, RandomWalk };
	public enum eZClass { HumanMale, HumanFemale, Monster, Witch };
	public enum eZAttack { Punch, Bite, RandomPunchBite, Magic_GreenFireBall, Magic_IceBall };
	public enum eZBehaviour { Standard, Witch, Monster };

	public eZType zType;
	public eZClass zClass;
	public eZAniMov zAniMov;
	public eZAttack zAttack;
    public eZBehaviour zBehaviour;
	public GameObject ragdoll;
	/// <summary>
	/// Multiplies the class base score when ZombieManager adds up the points needed for three
	/// stars.
	/// </summary>
	public float attackPower = 1f;
}
