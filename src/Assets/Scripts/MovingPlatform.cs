/*
 * Moves a platform between its starting position and that position plus (movementX, movementY),
 * setting velocity only on axes whose offset is nonzero. It moves from Awake on, or only after the
 * player touches it when onlyMoveOnCollide is set.
 */
using UnityEngine;

public class MovingPlatform : MonoBehaviour {
	public float movementX;
	public float movementY;
	public float speed;
	public bool onlyMoveOnCollide;
	private float maxX;
	private float minX;
	private float maxY;
	private float minY;
	private bool isMoving;
	private bool hasReachedEndPosition;
	private Rigidbody2D rgbd;
	
	void Awake() {
		rgbd = GetComponent<Rigidbody2D>();
		isMoving = !onlyMoveOnCollide;
		minX = this.transform.position.x;
		minY = this.transform.position.y;
		maxX = this.transform.position.x + movementX;
		maxY = this.transform.position.y + movementY;
	}
	
	void Update() {
	}
	
	void FixedUpdate() {
		if(isMoving) {
			// Direction reverses only when both axes reach the far bound, and turns forward again
			// only when both are back at the start; in between it keeps its current direction.
			if(transform.position.x >= maxX && transform.position.y >= maxY)
				hasReachedEndPosition = true;
			else if(transform.position.x <= minX && transform.position.y <= minY)
				hasReachedEndPosition = false;
			float velocity = hasReachedEndPosition ? -speed : speed;
			if(movementX != 0)
				rgbd.velocity = new Vector2(velocity, rgbd.velocity.y);
			if(movementY != 0)
				rgbd.velocity = new Vector2(rgbd.velocity.x, velocity);
		}
	}
	
	void OnCollisionEnter2D(Collision2D objectCollidedWith) {
		if(objectCollidedWith.gameObject.CompareTag("Player"))
			isMoving = true;
	}
}
