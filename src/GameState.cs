/*
 * Shares match state through a static instance set by the constructor; Reload restores
 * Time.timeScale before reloading scene 0.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class GameState : MonoBehaviour
{
	public static GameState instance;
	public int _zombicount;
	public int Kills;
	public bool _lost;

	public GameState()
	{
		instance = this;
	}

	public void Loose()
	{
		_lost = true;
	}

	public void Reload()
	{
		Time.timeScale = 1;
		SceneManager.LoadScene(0);
	}
}
