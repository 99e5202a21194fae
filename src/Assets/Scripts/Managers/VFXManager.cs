using UnityEngine;

public class VFXManager : MonoBehaviour {
	public enum eVFXtype {
		None = -1,
		Blood = 0, HitEffect2, HitEffect4, ManaExplode, PentagramRitual, DeathExplosion, IceExplosion, FireExplosion,
		FireBall, LightningBall, RainbowBall, FireWall, LightningBolt, Whirlwind, BlackHole, Shield, ForceShield,
		GreenFireBall, IceBall
	}
	public static CVFX[] aVFX;
	public static bool QueueVFX(eVFXtype type, Vector3 pos, Vector3 target) { return false; }
}
