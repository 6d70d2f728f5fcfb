/*
 * Steps this object forward after a target: when the target is more than the snap distance ahead
 * in x or y, the position advances by exactly that distance, never backward.
 */
using UnityEngine;

public class CameraSnapping : MonoBehaviour {
	public Transform targetTransform;
	public int xsnapDistance;
	public int ysnapDistance;
	private Rigidbody2D rgbd;

	void Awake() {
	 
	}

	void Update() {
		if(targetTransform.position.x > transform.position.x + xsnapDistance)
			transform.position = new Vector3(transform.position.x + xsnapDistance, transform.position.y, transform.position.z);
		if(targetTransform.position.y > transform.position.y + ysnapDistance)
			transform.position = new Vector3(transform.position.x, transform.position.y + ysnapDistance, transform.position.z);
	}
}
