/*
 * Centres x and z in their unit cell (2.7 gives 2.5, -0.2 gives -0.5) and keeps y.
 */
using UnityEngine;

public static class GameUtils
{
	public static Vector3 SnapToGrid(Vector3 position)
	{
		return new Vector3(Mathf.Floor(position.x) + 0.5f, position.y, Mathf.Floor(position.z) + 0.5f);
	}
}
