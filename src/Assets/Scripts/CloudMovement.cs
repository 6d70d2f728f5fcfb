using UnityEngine;

public class CloudMovement : MonoBehaviour {
	public float speed;

	
	// Use this for initialization
	void Start () {

	}
	
	// Update is called once per frame
	void Update () {
		// This moves per frame, not per second: 50 frames at 0.01 give 0.5.
		transform.position += new Vector3(speed, 0, 0);
	}
}
