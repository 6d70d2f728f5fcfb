/*
 * Spins this object about its local y axis by rotateAmount degrees every frame.
 */
using UnityEngine;

public class Rotator : MonoBehaviour {
	public int rotateAmount;
	
	void Update() {
		gameObject.transform.Rotate(0, rotateAmount, 0);
	}
}
