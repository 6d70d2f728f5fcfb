// The start: builds the level a scene would hold and plays it from typed steps, such as "right 40".
using UnityEngine;
using UnityEngine.UI;

public static class Level {
	/// <summary>
	/// Reads steps from standard input and writes one status line per step to standard output.
	/// </summary>
	public static void Main() => Play(Console.In, Console.Out);

	// a solid box of size w x h, or a point when w is 0
	static GameObject Box(string name, float x, float y, float w = 0, float h = 0, string tag = "Untagged") {
		var g = new GameObject(name) { tag = tag };
		g.transform.localPosition = new(x, y, 0);
		g.transform.localScale = new(w, h, 1);
		// Only objects with a collider are listed by Loop.Boxes, so a point is never landed on,
		// collided with or moved by the frame loop.
		if(w > 0) g.AddComponent<BoxCollider2D>();
		return g;
	}

	public static void Play(TextReader input, TextWriter output) {
		// Loop keeps its state in static fields, so each call clears it first; otherwise objects
		// and coroutines from an earlier game would stay in the scene.
		Loop.scene.Clear();
		Loop.routines.Clear();
		Loop.touching.Clear();
		Loop.time = 0;
		Application.loadedLevelName = null;
		int ground = LayerMask.NameToLayer("Ground");
		// Spans x from -5 to 25 with its top at 0.5, which is where the player's bottom edge
		// starts.
		Box("Ground", 10, 0, 30, 1).layer = ground;
		foreach(var x in new[] { 3, 5 })
			Box("Coin", x, 1, 0.5f, 0.5f, "Collectable").AddComponent<Rotator>().rotateAmount = 5;
		Box("Checkpoint", 8, 1, 1, 0.2f, "Checkpoint");
		Box("TeleportDevice", 10, 1, 0.5f, 0.5f, "TeleportDevice");
		Box("Enemy", -4, 1, 1, 1, "Enemy").AddComponent<Enemy>();

		var player = Box("Player", 0, 1, 1, 1, "Player");
		player.AddComponent<Rigidbody2D>();
		// A child point 0.6 below the player's centre, 0.1 under its bottom edge;
		// Transform.position adds the parent's position, so it moves with the player.
		Box("GroundCheck", 0, -0.6f).transform.parent = player.transform;
		var movement = player.AddComponent<PlayerMovement>();
		movement.jumpForce = 300;
		movement.lowestPointBeforeRespawn = -10;
		movement.initialCheckpoint = Box("Start", 0, 1).transform;
		movement.coinText = new Text();
		movement.livesLeftText = new Text();

		// Spans x 25 to 28, starting where the ground ends; the falling platform next to it spans
		// 28 to 31.
		var moving = Box("MovingPlatform", 26.5f, 0, 3, 1);
		var falling = Box("FallingPlatform", 29.5f, 0, 3, 1);
		foreach(var platform in new[] { moving, falling }) {
			platform.layer = ground;
			platform.AddComponent<Rigidbody2D>().isKinematic = true;
		}
		var movingPlatform = moving.AddComponent<MovingPlatform>();
		movingPlatform.movementY = 2;
		movingPlatform.speed = 1;
		movingPlatform.onlyMoveOnCollide = true;
		var fallingPlatform = falling.AddComponent<FallingPlatform>();
		fallingPlatform.delayBeforeFall = 0.5f;
		fallingPlatform.fallingSpeed = 2;
		fallingPlatform.delayBeforeResetPosition = 1;

		var camera = Box("Camera", 0, 0).AddComponent<CameraSnapping>();
		camera.targetTransform = player.transform;
		camera.xsnapDistance = 8;
		camera.ysnapDistance = 2;
		Box("Cloud", 0, 6).AddComponent<CloudMovement>().speed = 0.01f;

		Loop.Send("Awake");
		// Stops at the end of input or as soon as a script calls Application.LoadLevel.
		for(string line; Application.loadedLevelName == null && (line = input.ReadLine()) != null; ) {
			var step = line.Split(' ');
			for(int i = 0; i < int.Parse(step[1]); i++) {
				Input.axis = step[0] == "right" ? 1 : step[0] == "left" ? -1 : 0;
				// The key counts as pressed only on the first frame of a step; the match ignores
				// case, so "space" gives Space and "t" gives T.
				Input.key = i == 0 && Enum.TryParse(step[0], true, out KeyCode key) ? key : null;
				Loop.Frame();
			}
			// Lists active objects only, so a hidden coin no longer shows; a y rotation of 375
			// prints as turn 15, and a negative x scale adds flipped.
			output.WriteLine($"{movement.coinText.text} {movement.livesLeftText.text} " + string.Join(" ", Loop.scene.Where(g => g.activeSelf).Select(g =>
				$"{g.name} {g.transform.position}{(g.transform.eulerAngles.y != 0 ? $" turn {g.transform.eulerAngles.y % 360}" : "")}{(g.transform.localScale.x < 0 ? " flipped" : "")}")));
		}
		if(Application.loadedLevelName != null)
			output.WriteLine("Level: " + Application.loadedLevelName);
	}
}
