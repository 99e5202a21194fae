using UnityEngine;

// Turns the main camera about the player (two fingers sliding), and shakes it when the player is
// hit (a jolt) or bitten (a wag).
public class CameraManager : MonoBehaviour {
	private const float degreesPerPixel = 0.15f;
	private const float hitTime = 0.3f;
	private const float hitDegrees = 4.0f;
	private const float wagTime = 0.6f;
	private const float wagDegrees = 3.0f;

	public static bool bHit;
	public static bool bWag;

	private float timeHit = -1.0f;
	private float timeWag = -1.0f;
	private Quaternion shake = Quaternion.identity;

	// turns the camera about the player by that many degrees; 0 re-applies the current turn
	public static void RotateCamera(float degrees) {
		Transform cam = Camera.main.transform;
		Vector3 angles = cam.eulerAngles;
		Vector3 pivot = PlayerManager.GetPos();
		pivot.y = cam.position.y;
		cam.position = pivot + Quaternion.AngleAxis(degrees, Vector3.up) * (cam.position - pivot);
		cam.rotation = Quaternion.Euler(angles.x, angles.y + degrees, 0.0f);
	}

	void Start() {
		bHit = false;
		bWag = false;
	}

	void Update() {
		Transform cam = Camera.main.transform;
		// take off last frame's shake, so that the turn works on the settled camera
		cam.rotation = cam.rotation * Quaternion.Inverse(shake);
		shake = Quaternion.identity;

		if (!GameManager.GamePaused() && Input.touchCount == 2 && Input.touches[0].phase == TouchPhase.Moved && Input.touches[1].phase == TouchPhase.Moved) {
			float dx = (Input.touches[0].deltaPosition.x + Input.touches[1].deltaPosition.x) / 2.0f;
			RotateCamera(-dx * degreesPerPixel);

			if (GameManager.sceneData.scene == SceneData.eScene.Sandbox && MenuManager.nTutorialTip == 0) {
				MenuManager.nTutorialTip++;
				GA.API.Design.NewEvent("Tutorial:Pass1");
			}
		}

		if (bHit) {
			bHit = false;
			timeHit = Time.time;
		}
		if (bWag) {
			bWag = false;
			timeWag = Time.time;
		}

		float pitch = 0.0f;
		float roll = 0.0f;
		float t = GameManager.TimePassed(timeHit);
		if (timeHit >= 0.0f && t < hitTime) {
			pitch = -hitDegrees * (1.0f - t / hitTime);
		}
		t = GameManager.TimePassed(timeWag);
		if (timeWag >= 0.0f && t < wagTime) {
			roll = wagDegrees * Mathf.Sin(t / wagTime * 4.0f * Mathf.Deg2Rad * 180.0f) * (1.0f - t / wagTime);
		}
		shake = Quaternion.Euler(pitch, 0.0f, roll);
		cam.rotation = cam.rotation * shake;
	}
}
