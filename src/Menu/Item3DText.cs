/*
 * Turns the text toward the main camera each frame and drifts it upward one world unit per second;
 * once GameManager.TimePassed since Start exceeds 1.75, it shrinks the character size to zero.
 */
using UnityEngine;

public class Item3DText : MonoBehaviour {

	private float time;
		
	void Start () {
		time = Time.time;
	}
	
	void Update () {
		transform.LookAt(Camera.main.transform);
		transform.Rotate(0, 180, 0, Space.Self);
		transform.Translate(0, Time.deltaTime, 0, Space.World);
		if (GameManager.TimePassed(time) > 1.75f) {
			TextMesh text = gameObject.transform.gameObject.GetComponent<TextMesh>();
			if (text.characterSize > 0) {
				text.characterSize = Mathf.Max(0, text.characterSize - Time.deltaTime * 8f);
			}
		}	
	}

}
