/*
 * Drops a platform after the player lands on it, then puts it back. Contact sets isFalling, and
 * while it is set FixedUpdate starts delayedFall. delayedFall waits delayBeforeFall, moves the
 * body down at fallingSpeed, waits delayBeforeResetPosition, then restores the position saved in
 * Awake.
 */
using UnityEngine;
using System.Collections;

public class FallingPlatform : MonoBehaviour {
	private string TAG = "FallingPlatform";
	public float delayBeforeFall;
	public float fallingSpeed;
	public float delayBeforeResetPosition;
	private Vector2 originalPosition;
	private bool isFalling;
	private Rigidbody2D rgbd;
	
	void Awake() {
		Debug.Log(TAG + " is Awake");
		rgbd = GetComponent<Rigidbody2D>();
		originalPosition = gameObject.transform.position;
	}
	
	void FixedUpdate() {
		if(isFalling)
			StartCoroutine(delayedFall());
	}
	
	void OnCollisionEnter2D(Collision2D objectCollidedWith) {
		if(objectCollidedWith.gameObject.CompareTag("Player"))
			isFalling = true;
	}
	
	IEnumerator delayedFall() {
		yield return new WaitForSeconds(delayBeforeFall);
		rgbd.velocity = new Vector2(0, -fallingSpeed);
		yield return new WaitForSeconds(delayBeforeResetPosition);
		gameObject.SetActive(false);
		// Clearing the flag here stops FixedUpdate from starting further coroutines.
		isFalling = false;
		rgbd.transform.position = originalPosition;
		rgbd.velocity = Vector2.zero;
		gameObject.SetActive(true);
	}
}
