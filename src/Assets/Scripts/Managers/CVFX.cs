using UnityEngine;

public class CVFX {
	public bool IsActive() { return false; }
	public Transform GetTransform() { return null; }
	public Vector3 GetPos() { return Vector3.zero; }
	public float Distance(Vector3 pos) { return 0; }
	public void Explode(Vector3 pos) { }
}
