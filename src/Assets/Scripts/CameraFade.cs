using UnityEngine;

// Full-screen colour fade drawn over everything in OnGUI; it creates itself on first use.
public class CameraFade : MonoBehaviour {
	private static CameraFade instance;

	private Texture2D fadeTexture;
	private Color color;
	private bool bFadeIn;
	private float timeStart;
	private float duration;

	public static void StartAlphaFade(Color newColor, bool isFadeIn, float fadeDuration) {
		if (instance == null) {
			instance = new GameObject("CameraFade").AddComponent<CameraFade>();
		}
		instance.color = newColor;
		instance.bFadeIn = isFadeIn;
		instance.timeStart = Time.realtimeSinceStartup;
		instance.duration = fadeDuration;
	}

	// alpha of the fade colour now: from full to none when fading in, from none to full when fading out
	private static float GetAlpha() {
		float t = Mathf.Clamp01((Time.realtimeSinceStartup - instance.timeStart) / instance.duration);
		return instance.color.a * (instance.bFadeIn ? 1.0f - t : t);
	}

	void Awake() {
		fadeTexture = new Texture2D(1, 1);
		fadeTexture.name = "CameraFade";
	}

	void OnGUI() {
		float alpha = GetAlpha();
		if (alpha <= 0.0f) {
			return;
		}
		GUI.color = new Color(color.r, color.g, color.b, alpha);
		GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), fadeTexture);
		GUI.color = Color.white;
	}
}
