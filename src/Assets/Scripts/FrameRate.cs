using UnityEngine;

// Frames per second measured from the frames: current every half second, average since the start.
public class FrameRate : MonoBehaviour {
	private const float updateInterval = 0.5f;

	public static float currentFPS;
	public static float averageFPS;

	private int frames;
	private float timeInterval;
	private int totalFrames;
	private float totalTime;

	void Start() {
		currentFPS = 0.0f;
		averageFPS = 0.0f;
		frames = 0;
		totalFrames = 0;
		timeInterval = Time.realtimeSinceStartup;
		totalTime = Time.realtimeSinceStartup;
	}

	void Update() {
		frames++;
		totalFrames++;
		float now = Time.realtimeSinceStartup;
		if (now - timeInterval >= updateInterval) {
			currentFPS = frames / (now - timeInterval);
			averageFPS = totalFrames / (now - totalTime);
			frames = 0;
			timeInterval = now;
		}
	}
}
