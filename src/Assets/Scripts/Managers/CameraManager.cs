using UnityEngine;

public class CameraManager : MonoBehaviour {
	public static bool bHit;
	public static bool bWag;
	public static void RotateCamera(float degrees) { }
}
