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
		isMoving = false;
		maxX = this.transform.position.x + movementX;
		maxY = this.transform.position.y + movementY;
	}
	
	void Update() {
	}
	
	void FixedUpdate() {
		if(isMoving) {
			if(transform.position.x < maxX)
				rgbd.velocity = new Vector2(speed, rgbd.velocity.y);
			if(transform.position.y < maxY)
				rgbd.velocity = new Vector2(rgbd.velocity.x, speed);
		}
	}
	
	void OnCollisionEnter2D(Collision2D objectCollidedWith) {
		if(objectCollidedWith.gameObject.CompareTag("Player"))
			isMoving = true;
	}
}
