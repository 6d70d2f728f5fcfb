/*
 * Controls a 2D player. Horizontal input pushes the body up to maxSpeed, Space jumps when a line
 * cast to the GroundCheck child hits the Ground layer, and once the teleport device is picked up T
 * returns the player to the current checkpoint. Update reads keys into flags that FixedUpdate
 * applies and clears. Collisions collect coins, set checkpoints, take the device or cost a life.
 * Falling below lowestPointBeforeRespawn also costs a life, and with no lives left the GameOver
 * scene loads.
 */
using UnityEngine;
using UnityEngine.UI;

public class PlayerMovement : MonoBehaviour {
	public float maxSpeed = 5f;
	public float moveForce = 365f;
	public float jumpForce = 1000f;
	public int lowestPointBeforeRespawn;
	public Transform initialCheckpoint;
	public Transform currentCheckpoint;
	private bool isFacingRight = true;
	private bool grounded = false;
	private bool isTeleporting = false;
	private bool isJumping = false;
	private bool hasTeleportDevice = false;
	public AudioClip[] jumpClips;
	private int initialNumCoins = 0;
	private int numCoins;
	private int initialNumLives = 3;
	private int numLivesLeft;
	public Text coinText;
	public Text livesLeftText;
	private Rigidbody2D rgbd;
	private Animator anim;
	private Transform groundCheck;
	
	void Awake() {
		// keep track of number of coins collected
		this.numCoins = this.initialNumCoins;
		this.numLivesLeft = this.initialNumLives;
		this.updateCoinText();
		this.updateLivesLeftText();
		this.currentCheckpoint = this.initialCheckpoint;
		this.anim = GetComponent<Animator>();
		this.groundCheck = transform.Find("GroundCheck");
	}
	
	void Update() {
		// jump logic
		grounded = Physics2D.Linecast(transform.position, groundCheck.position, 1 << LayerMask.NameToLayer("Ground"));
		// Keys are read in Update so presses between physics steps are not lost; FixedUpdate
		// consumes the flag.
		if(Input.GetKeyDown(KeyCode.Space) && grounded)
			isJumping = true;
		// teleport logic
		if(Input.GetKeyDown(KeyCode.T) && hasTeleportDevice)
			isTeleporting = true;
	}
	
	void FixedUpdate() {
		// movement logic
		float move = Input.GetAxis("Horizontal");
		// The product is the speed in the pressed direction; force is added only while it is under
		// maxSpeed, so pressing against the current motion (negative product) always adds force.
		if(move * GetComponent<Rigidbody2D>().velocity.x < maxSpeed)
			GetComponent<Rigidbody2D>().AddForce(Vector2.right * move * moveForce);
		
		// Clamp horizontal speed to maxSpeed, keeping its sign and the vertical velocity.
		if(Mathf.Abs(GetComponent<Rigidbody2D>().velocity.x) > maxSpeed)
			GetComponent<Rigidbody2D>().velocity = new Vector2(Mathf.Sign(GetComponent<Rigidbody2D>().velocity.x) * maxSpeed, GetComponent<Rigidbody2D>().velocity.y);
		
		if(move > 0 && !isFacingRight)
			this.flip();
		else if(move < 0 && isFacingRight)
			this.flip();
		
		// jump logic
		if(isJumping) {
			Debug.Log("Jumping!");
			GetComponent<Rigidbody2D>().AddForce(new Vector2(0, jumpForce));
			isJumping = false;
		}
		
		// teleport logic
		if(isTeleporting) {
			this.teleport();
			isTeleporting = false;
		}
		
		// check to respawn at checkpoint
		if(transform.position.y < this.lowestPointBeforeRespawn)
			this.die();
	}
	
	private void flip() {
		this.isFacingRight = !this.isFacingRight;
		Vector3 playerScale = transform.localScale;
		// Negating the x scale mirrors the sprite and its children.
		playerScale.x *= -1;
		transform.localScale = playerScale;
	}
	
	private void teleport() {
		transform.position = this.currentCheckpoint.position;
	}

	private void die() {
		// With 3 lives, three deaths respawn the player (3→2→1→0) and the fourth loads GameOver.
		if(this.numLivesLeft <= 0)
			this.gameOver();
		else {
			this.gameObject.SetActive(false);
			this.numLivesLeft--;
			this.updateLivesLeftText();
			transform.position = this.currentCheckpoint.position;
			this.gameObject.SetActive(true);
		}
	}
	
	void OnCollisionEnter2D(Collision2D objectCollidedWith) {
		if(objectCollidedWith.gameObject.CompareTag("Collectable")) {
			Destroy(objectCollidedWith.gameObject);
			this.numCoins++;
			this.updateCoinText();
		} else if(objectCollidedWith.gameObject.CompareTag("Checkpoint")) {
			this.currentCheckpoint = objectCollidedWith.gameObject.transform;
		} else if(objectCollidedWith.gameObject.CompareTag("TeleportDevice")) {
			Destroy(objectCollidedWith.gameObject);
			this.hasTeleportDevice = true;
		} else if(objectCollidedWith.gameObject.CompareTag("Enemy")) {
			this.die();
		}
	}
	
	private void gameOver() {
		Application.LoadLevel("GameOver");
	}
	
	private void updateCoinText() {
		this.coinText.text = "Coins: " + this.numCoins;
	}
	
	private void updateLivesLeftText() {
		this.livesLeftText.text = "Lives: " + this.numLivesLeft;
	}
}
