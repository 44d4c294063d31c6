/*
 * Runs a headless twelve-second match: Play registers Scene as build index 0, loads it, then steps
 * the engine 0.02 s per frame and prints the kill count and lost flag every simulated second.
 * Scene builds the GameState, a HOUSE collider at the origin, BLOCK colliders and two zombies that
 * AddZombie wires by hand.
 */
using FMODUnity;
using UnityEngine;
using UnityEngine.SceneManagement;

public static class Program
{
	public static void Main() => Play(12);

	public static void Play(int seconds)
	{
		SceneManager.scenes.Add(Scene);
		SceneManager.LoadScene(0);
		// Fifty frames make one second, so frame 50 prints "1 s" and 12 seconds print twelve
		// lines.
		for (int frame = 1; frame <= seconds * 50; frame++)
		{
			Engine.Step(0.02f);
			if (frame % 50 == 0)
			{
				Console.WriteLine($"{frame / 50} s: kills {GameState.instance.Kills}, lost {GameState.instance._lost}");
			}
		}
	}

	static void Scene()
	{
		new GameObject().AddComponent<GameState>();
		new GameObject { tag = "HOUSE" }.AddComponent<BoxCollider>();
		for (int x = 0; x < 10; x++)
		{
			AddBlock(-0.5f - x, -2.5f);
		}
		AddBlock(10.5f, 5.5f);
		AddBlock(11.5f, 4.5f);
		AddZombie(-5.5f, -5.5f);
		AddZombie(11.5f, 5.5f);
	}

	static void AddBlock(float x, float z) => new GameObject { layer = LayerMask.NameToLayer("BLOCK"), transform = { position = new Vector3(x, 0, z) } }.AddComponent<BoxCollider>();

	static void AddZombie(float x, float z)
	{
		var zombie = new GameObject { transform = { position = new Vector3(x, 0, z) } };
		var script = zombie.AddComponent<Zombie>();
		// NameToLayer gives BLOCK index 1, so this mask value is 1 << 1 = 2.
		script._raycastMask.value = 1 << LayerMask.NameToLayer("BLOCK");
		script._sprend = zombie.transform;
		script._soundDammage = zombie.AddComponent<StudioEventEmitter>();
		script._soundDeath = zombie.AddComponent<StudioEventEmitter>();
		zombie.AddComponent<Rigidbody>();
	}
}
