/*
 * Plays five simulated seconds, checks the per-second log and the frozen time scale after losing,
 * then steps once more expecting the lost flag cleared and time running.
 */
using UnityEngine;
using Xunit;

public class ZombieTests
{
	[Fact]
	public void ZombiesAreHurtDieAndLoseThenTheSceneReloads()
	{
		var output = new StringWriter();
		// Captures console output so the game's per-second log can be matched exactly.
		Console.SetOut(output);
		Program.Play(5);
		Assert.Equal("1 s: kills 0, lost False\nDAMMAGE\n2 s: kills 0, lost False\nDAMMAGE\n3 s: kills 1, lost False\n4 s: kills 1, lost True\n5 s: kills 1, lost True\n", output.ToString());
		Assert.Equal(2, GameState.instance._zombicount);
		Assert.Equal(0, Time.timeScale);
		Assert.Single(GameObject.scene[^1].GetComponent<Zombie>().coroutines);
		Engine.Step(1);
		Assert.False(GameState.instance._lost);
		Assert.Equal(1, Time.timeScale);
	}
}
