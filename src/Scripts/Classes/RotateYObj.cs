using UnityEngine;

public class RotateYObj : MonoBehaviour {

	public float rotation;
		
	
	// Update is called once per frame
	void Update () {

		// Rotation is in degrees per second around world up.
		transform.Rotate(Vector3.up, Time.deltaTime * rotation, Space.World );
	}

}
