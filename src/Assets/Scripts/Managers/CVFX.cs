/*
 * Runs one slot of VFXManager's effects. Init claims a free slot by cloning a master at a position
 * and sets its lifetime from the matching spell's maxtime or a fixed time. Update, each frame
 * while the slot is active, moves the balls, applies shield and wall effects to the zombies in
 * ZombieManager.zombie, and ends the effect on timeout. Explode kills zombies within the spell's
 * range, queues a follow-up effect and an explosion sound, and ends the effect. End destroys the
 * clone and frees the slot for the next Init.
 */
using UnityEngine;

// One effect of VFXManager: the spells do what LanguageManager's descriptions say, with
// PlayerManager.spellData's range, power and maxtime; the witches' balls fly at the player.
public class CVFX {

	private const float showTime = 1.5f;
	private const float ballSpeed = 12.0f;
	private const float witchBallSpeed = 2.0f;
	private const float witchBallDamage = 10.0f;

	private bool active;

	private VFXManager.eVFXtype type;
	private GameObject GObj;
	private Vector3 target;
	private bool bHoming;
	private float timeInit;
	private float maxtime;

	#region CONSTRUCTORS | INIT

	public CVFX() {
		active = false;
	}

	/// <summary>
	/// Returns false and changes nothing while the slot is in use.
	/// </summary>
	public bool Init(GameObject master, VFXManager.eVFXtype itype, Vector3 ipos, Vector3 itarget) {
		if (active)
			return false;

		active = true;
		type = itype;
		target = itarget;
		bHoming = false;
		timeInit = Time.time;

		// The master is moved before cloning, so the clone starts at ipos; the master keeps that
		// position afterwards.
		master.transform.position = ipos;
		GObj = (GameObject)GameObject.Instantiate(master);

		// Types that no case sets, such as BlackHole and LightningBolt, keep the 1.5 s showTime.
		maxtime = showTime;
		switch (type) {
			case VFXManager.eVFXtype.FireBall:		maxtime = SpellData(PlayerManager.eSpells.FireBall).maxtime;		Sound(SFXManager.eSFX.Spell_FireBall);		break;
			case VFXManager.eVFXtype.LightningBall:	maxtime = SpellData(PlayerManager.eSpells.LightningBall).maxtime;	Sound(SFXManager.eSFX.Spell_LightningBall);	break;
			case VFXManager.eVFXtype.RainbowBall:	maxtime = SpellData(PlayerManager.eSpells.RainbowBall).maxtime;		Sound(SFXManager.eSFX.Spell_RainbowBall);	break;
			case VFXManager.eVFXtype.FireWall:		maxtime = SpellData(PlayerManager.eSpells.FireWall).maxtime;		Sound(SFXManager.eSFX.Spell_FireWall);		break;
			case VFXManager.eVFXtype.Shield:		maxtime = SpellData(PlayerManager.eSpells.Shield).maxtime;			break;
			case VFXManager.eVFXtype.ForceShield:	maxtime = SpellData(PlayerManager.eSpells.ForceShield).maxtime;		break;
			case VFXManager.eVFXtype.Whirlwind:		maxtime = SpellData(PlayerManager.eSpells.Whirlwind).maxtime;		Sound(SFXManager.eSFX.Spell_Whirlwind);		break;
			case VFXManager.eVFXtype.BlackHole:		Sound(SFXManager.eSFX.Spell_BlackHole);		break;
			case VFXManager.eVFXtype.LightningBolt:	Sound(SFXManager.eSFX.Spell_LightningBolt);	break;
			case VFXManager.eVFXtype.GreenFireBall:	maxtime = 10.0f;	Sound(SFXManager.eSFX.Spell_GreenFireBall);	break;
			case VFXManager.eVFXtype.IceBall:		maxtime = 10.0f;	Sound(SFXManager.eSFX.Spell_IceBall);		break;
		}

		return true;
	}

	private static PlayerManager.sSpellData SpellData(PlayerManager.eSpells spell) {
		return PlayerManager.spellData[(int)spell];
	}

	private static void Sound(SFXManager.eSFX id) {
		SFXManager.PutSound(id, SFXManager.spellAS);
	}

	#endregion

	#region GETTERS

	public bool IsActive() {
		return active;
	}

	public Transform GetTransform() {
		return GObj.transform;
	}

	public Vector3 GetPos() {
		return GObj.transform.position;
	}

	public float Distance(Vector3 pos) {
		return (pos - GetPos()).magnitude;
	}

	#endregion

	#region GAME LOGIC

	private void End() {
		active = false;
		GameObject.Destroy(GObj);
	}

	/// <summary>
	/// The step is speed times the frame time: at 12 m/s and 0.02 s a ball moves 0.24 m. Within one
	/// step the object snaps to the point and the method returns true, so it never overshoots.
	/// </summary>
	private bool MoveTowards(Vector3 point, float speed) {
		Vector3 dir = point - GetPos();
		float step = speed * Time.deltaTime;
		if (dir.magnitude <= step) {
			GObj.transform.position = point;
			return true;
		}
		GObj.transform.position = GetPos() + dir.normalized * step;
		return false;
	}

	private static void KillZombie(CZombie z) {
		// The kill is counted only when Kill returns true.
		if (z.Kill()) {
			PlayerManager.GetStats().AddKilledZombiesSpells(1);
		}
	}

	private static void KillZombiesNear(Vector3 pos, float range) {
		foreach (CZombie z in ZombieManager.zombie) {
			// Only active, living zombies strictly closer than range are killed.
			if (z.IsActive() && z.IsAlive() && z.Distance(pos) < range) {
				KillZombie(z);
			}
		}
	}

	/// <summary>
	/// Does nothing once the effect has ended, so a second call is harmless.
	/// </summary>
	public void Explode(Vector3 pos) {
		if (!active)
			return;

		switch (type) {
			case VFXManager.eVFXtype.FireBall:
				KillZombiesNear(pos, SpellData(PlayerManager.eSpells.FireBall).range);
				VFXManager.QueueVFX(VFXManager.eVFXtype.FireExplosion, pos, Vector3.zero);
				break;
			case VFXManager.eVFXtype.LightningBall:
				KillZombiesNear(pos, SpellData(PlayerManager.eSpells.LightningBall).range);
				VFXManager.QueueVFX(VFXManager.eVFXtype.DeathExplosion, pos, Vector3.zero);
				break;
			case VFXManager.eVFXtype.RainbowBall:
				KillZombiesNear(pos, SpellData(PlayerManager.eSpells.RainbowBall).range);
				VFXManager.QueueVFX(VFXManager.eVFXtype.ManaExplode, pos, Vector3.zero);
				break;
			case VFXManager.eVFXtype.GreenFireBall:
				VFXManager.QueueVFX(VFXManager.eVFXtype.FireExplosion, pos, Vector3.zero);
				break;
			case VFXManager.eVFXtype.IceBall:
				VFXManager.QueueVFX(VFXManager.eVFXtype.IceExplosion, pos, Vector3.zero);
				break;
		}
		// Random.Range with integers excludes its upper bound, so this plays one of five
		// consecutive explosion sounds. Every type plays one, including types without a case
		// above.
		SFXManager.PutSound(SFXManager.eSFX.Spell_Explosion_1 + Random.Range(0, 5), SFXManager.spellAS);

		End();
	}

	// a witch's ball reaches the player
	private void HitPlayer() {
		PlayerManager.GetStats().AddLife(-witchBallDamage, true);
		VFXManager.QueueVFX(VFXManager.eVFXtype.Blood, GetPos(), Vector3.zero);
		CameraManager.bHit = true;
		SFXManager.PutPlayerTakesHitSound();
		Explode(GetPos());
	}

	public void Update() {
		if (!IsActive())
			return;

		// Timeout is measured once at the start and used both by the type's branch and by the
		// final check.
		bool bTimeOut = GameManager.TimePassed(timeInit) > maxtime;
		Vector3 playerPos = PlayerManager.GetPos();

		switch (type) {
			case VFXManager.eVFXtype.FireBall:
			case VFXManager.eVFXtype.LightningBall:
				// These balls stop at the target and explode only when their time runs out.
				MoveTowards(target, ballSpeed);
				if (bTimeOut) {
					Explode(GetPos());
				}
				break;

			case VFXManager.eVFXtype.RainbowBall:
				// The ball re-aims each frame at 1 m above the nearest living zombie. It explodes
				// on arrival only if there was such a zombie; otherwise it waits at the last
				// target until it times out.
				CZombie nearest = ZombieManager.GetNearestAliveZombie(GetPos());
				if (nearest != null) {
					target = nearest.GetPos() + Vector3.up;
				}
				if ((MoveTowards(target, ballSpeed) && nearest != null) || bTimeOut) {
					Explode(GetPos());
				}
				break;

			case VFXManager.eVFXtype.FireWall:
				foreach (CZombie z in ZombieManager.zombie) {
					// The wall kills zombies near its own position on every frame while it lasts.
					if (z.IsActive() && z.IsAlive() && z.Distance(GetPos()) < SpellData(PlayerManager.eSpells.FireWall).range) {
						KillZombie(z);
					}
				}
				break;

			case VFXManager.eVFXtype.Shield:
				float range = SpellData(PlayerManager.eSpells.Shield).range;
				foreach (CZombie z in ZombieManager.zombie) {
					if (z.IsActive() && z.IsAlive() && z.DistancePlayer() < range) {
						Vector3 dir = z.GetPos() - playerPos;
						dir.y = 0;
						// Zombies inside the shield are pushed horizontally out to its rim and
						// sent on to three times the range: with range 2 they are placed 2 m away
						// and sent 6 m away.
						z.SetPos(playerPos + dir.normalized * range);
						z.SetDest(playerPos + dir.normalized * (range * 3));
					}
				}
				break;

			case VFXManager.eVFXtype.ForceShield:
				foreach (CZombie z in ZombieManager.zombie) {
					// Measured from the player, not from the effect's position.
					if (z.IsActive() && z.IsAlive() && z.DistancePlayer() < SpellData(PlayerManager.eSpells.ForceShield).range) {
						KillZombie(z);
					}
				}
				break;

			case VFXManager.eVFXtype.GreenFireBall:
			case VFXManager.eVFXtype.IceBall:
				// A witch ball first flies to its target and then homes on the camera; reaching
				// the camera hits the player.
				if (bHoming) {
					if (MoveTowards(Camera.main.transform.position, witchBallSpeed)) {
						HitPlayer();
						// HitPlayer has already ended the effect through Explode.
						return;
					}
				}
				else if (MoveTowards(target, witchBallSpeed)) {
					bHoming = true;
				}
				break;
		}

		// The active check skips effects that exploded this frame. The two shields play their end
		// sounds.
		if (active && bTimeOut) {
			if (type == VFXManager.eVFXtype.Shield) {
				Sound(SFXManager.eSFX.Spell_Shield_End);
			}
			else if (type == VFXManager.eVFXtype.ForceShield) {
				Sound(SFXManager.eSFX.Spell_ForceShield_End);
			}
			End();
		}
	}

	#endregion

}
