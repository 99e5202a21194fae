/*
 * Effects are requested in two steps: any code may call the static QueueVFX to fill a free slot of
 * a 40-entry queue, and each Update hands queued requests to free CVFX objects of a 40-entry pool,
 * with the prefab at the type's index in masterVFXGObj, then updates every active one. Start must
 * have run before the first QueueVFX. A request that finds no free CVFX stays queued and is tried
 * again next frame.
 */
using UnityEngine;

// The spells' effects and the witches' projectiles: a queue and a pool like ItemManager's.
public class VFXManager : MonoBehaviour {

	public enum eVFXtype {
		None = -1,

		Blood = 0,
		HitEffect2,
		HitEffect4,
		ManaExplode,
		PentagramRitual,
		DeathExplosion,
		IceExplosion,
		FireExplosion,
		LightningBolt,
		Whirlwind,
		BlackHole,

		FireBall,
		LightningBall,
		RainbowBall,
		FireWall,
		Shield,
		ForceShield,

		GreenFireBall,
		IceBall
	}

	public GameObject[] masterVFXGObj;

	public static sqVFX[] qVFX;
	public static int nqVFX;
	public static int maxVFX;
	public static CVFX[] aVFX;

	public struct sqVFX {
		public eVFXtype type;
		public Vector3 pos;
		public Vector3 target;
	}

	/// <summary>
	/// Returns false and drops the request when all 40 slots are taken.
	/// </summary>
	public static bool QueueVFX(eVFXtype type, Vector3 pos, Vector3 target) {
		if (nqVFX >= maxVFX)
			return false;

		for (int i=0; i<maxVFX; i++) {
			if (qVFX[i].type == eVFXtype.None) {
				qVFX[i].type = type;
				qVFX[i].pos = pos;
				qVFX[i].target = target;
				nqVFX++;
				return true;
			}
		}

		return false;
	}

	public bool CreateVFX(eVFXtype type, Vector3 pos, Vector3 target) {
		foreach (CVFX vfx in aVFX) {
			if (!vfx.IsActive()) {
				vfx.Init(masterVFXGObj[(int)type], type, pos, target);
				return true;
			}
		}

		return false;
	}

	void Start () {
		maxVFX = 40;
		qVFX = new sqVFX[maxVFX];
		nqVFX = 0;

		aVFX = new CVFX[maxVFX];
		for (int i=0; i<maxVFX; i++) {
			aVFX[i] = new CVFX();
			qVFX[i] = new sqVFX();
			qVFX[i].type = eVFXtype.None;
		}
	}

	void Update () {
		if (nqVFX > 0) {
			for (int i=0; i<maxVFX; i++) {
				if (qVFX[i].type != eVFXtype.None) {
					if (CreateVFX(qVFX[i].type, qVFX[i].pos, qVFX[i].target)) {
						qVFX[i].type = eVFXtype.None;
						nqVFX--;
					}
				}
			}
		}

		foreach (CVFX vfx in aVFX) {
			if (vfx.IsActive()) {
				vfx.Update();
			}
		}
	}

}
