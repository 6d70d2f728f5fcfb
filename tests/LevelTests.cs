/*
 * Plays each case's steps through Level.Play and checks that the last printed line contains the
 * expected fragment.
 */
using Xunit;

public class LevelTests {
	/// <summary>
	/// With Ground directly after the lives text, the "right 45" case shows both coins no longer
	/// active in the scene; "left 600" expects the level name line written after the loop.
	/// </summary>
	[Theory]
	[InlineData("left 5", "Player (-0.5, 1) flipped")]
	[InlineData("space 10", "Player (0, 1.9)")]
	[InlineData("space 10\nspace 60", "Player (0, 1) ")]
	[InlineData("right 45", "Coins: 2 Lives: 3 Ground (10, 0) Checkpoint")]
	[InlineData("none 3", "Coin (3, 1) turn 15")]
	[InlineData("right 330\nnone 100", "Lives: 2 Ground (10, 0) Checkpoint (8, 1) Enemy (-4, 1) Player (8.1, 1)")]
	[InlineData("right 20\nt 2", "Player (2, 1)")]
	[InlineData("right 120\nt 2", "Checkpoint (8, 1) Enemy (-4, 1) Player (8, 1)")]
	[InlineData("left 30", "Enemy (-4, 1) Player (0, 1)")]
	[InlineData("left 600", "Level: GameOver")]
	[InlineData("right 90", "Camera (8, 0)")]
	[InlineData("space 30", "Camera (0, 2)")]
	[InlineData("none 50", "Cloud (0.5, 6)")]
	[InlineData("right 200", "MovingPlatform (26.5, 0)")]
	[InlineData("right 262\nnone 185", "MovingPlatform (26.5, 0)")]
	[InlineData("right 290\nnone 60", "FallingPlatform (29.5, -0.76)")]
	[InlineData("right 290\nnone 100", "FallingPlatform (29.5, 0)")]
	public void Plays(string steps, string printed) {
		var output = new StringWriter();
		Level.Play(new StringReader(steps), output);
		// Trim drops the final newline, so [^1] is the line from the last step or the Level line.
		Assert.Contains(printed, output.ToString().Trim().Split('\n')[^1]);
	}
}
