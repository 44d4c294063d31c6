// Stand-in for Unity's scene manager.
namespace UnityEngine.SceneManagement;

public static class SceneManager
{
	public static List<Action> scenes = new();
	public static void LoadScene(int sceneBuildIndex)
	{
		// This stub loads at once, while Unity finishes LoadScene in the next frame.
		GameObject.scene.Clear();
		scenes[sceneBuildIndex]();
		foreach (var component in GameObject.scene.SelectMany(o => o.components)) component.SendMessage("Start");
	}
}
