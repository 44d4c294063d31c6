// Stand-in for the Unity engine.
using System.Collections;
using System.Reflection;

namespace UnityEngine;

public record struct Vector2(float x, float y);

public record struct Vector3(float x, float y, float z)
{
	public static Vector3 up => new(0, 1, 0);
	public static Vector3 down => new(0, -1, 0);
	public float magnitude => MathF.Sqrt(x * x + y * y + z * z);
	public Vector3 normalized => magnitude > 0 ? this * (1 / magnitude) : this;
	public static float Distance(Vector3 a, Vector3 b) => (a - b).magnitude;
	public static Vector3 operator +(Vector3 a, Vector3 b) => new(a.x + b.x, a.y + b.y, a.z + b.z);
	public static Vector3 operator -(Vector3 a, Vector3 b) => a + b * -1;
	public static Vector3 operator *(Vector3 a, float d) => new(a.x * d, a.y * d, a.z * d);
}

public static class Mathf
{
	public static float Sign(float f) => f >= 0 ? 1 : -1;
	public static float Abs(float f) => Math.Abs(f);
	public static float Floor(float f) => MathF.Floor(f);
	public static float Lerp(float a, float b, float t) => a + (b - a) * t;
	public static int RoundToInt(float f) => (int)Math.Round(f);
}

public enum Color { magenta, blue, red, green }
public enum QueryTriggerInteraction { Ignore }
public record Collision(GameObject gameObject);

public static class Time { public static float time, deltaTime, timeScale = 1; }

public static class Debug
{
	public static void Log(object message) => Console.WriteLine(message);
	/// <summary>
	/// Draws nothing here, where Unity draws the line in the Scene view.
	/// </summary>
	public static void DrawLine(Vector3 start, Vector3 end, Color color) { }
}

public struct LayerMask
{
	public int value;
	public static int NameToLayer(string layerName) => Array.IndexOf(new[] { "Default", "BLOCK" }, layerName);
}

public class Transform { public Vector3 position, localScale; }

public class GameObject
{
	public static List<GameObject> scene = new();
	public string tag;
	public int layer;
	public Transform transform = new();
	public List<MonoBehaviour> components = new();
	public GameObject() => scene.Add(this);
	/// <summary>
	/// Gives null for a tag no object carries, as Unity does, and also for an undefined tag, where
	/// Unity throws.
	/// </summary>
	public static GameObject FindGameObjectWithTag(string tag) => scene.Find(o => o.tag == tag);
	public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
	public T AddComponent<T>() where T : MonoBehaviour, new()
	{
		components.Add(new T { gameObject = this });
		return (T)components[^1];
	}
}

public class MonoBehaviour
{
	public GameObject gameObject;
	public List<IEnumerator> coroutines = new();
	public Transform transform => gameObject.transform;
	public T GetComponent<T>() => gameObject.GetComponent<T>();
	/// <summary>
	/// Removes the object at once, where Unity delays destruction until after the current Update
	/// loop.
	/// </summary>
	public static void Destroy(GameObject obj) => GameObject.scene.Remove(obj);
	public void StartCoroutine(IEnumerator routine) { if (routine.MoveNext()) coroutines.Add(routine); }
	public void SendMessage(string methodName, params object[] parameters) => GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(this, parameters);
}

public record WaitForSecondsRealtime(float seconds) { public float end = Engine.realtime + seconds; }

public class BoxCollider : MonoBehaviour
{
	/// <summary>
	/// Clamps to a fixed unit cube around the position, ignoring the size and rotation that Unity's
	/// BoxCollider uses.
	/// </summary>
	public Vector3 ClosestPoint(Vector3 point) => new(Clamp(point.x, transform.position.x), Clamp(point.y, transform.position.y), Clamp(point.z, transform.position.z));
	static float Clamp(float value, float center) => Math.Clamp(value, center - 0.5f, center + 0.5f);
}

public class Rigidbody : MonoBehaviour
{
	public Vector3 velocity;
	void Update()
	{
		Vector3 moved = transform.position + velocity * Time.deltaTime;
		var blocker = GameObject.scene.FirstOrDefault(o => o.GetComponent<BoxCollider>() is BoxCollider box && Vector3.Distance(box.ClosestPoint(moved), moved) < 0.3f);
		if (blocker == null) transform.position = moved;
		else foreach (var component in gameObject.components) component.SendMessage("OnCollisionStay", new Collision(blocker));
	}
}

public static class Physics
{
	/// <summary>
	/// Tests only 31 evenly spaced points along the ray against unit boxes and ignores the trigger
	/// option, where Unity intersects the ray exactly.
	/// </summary>
	public static bool Raycast(Vector3 origin, Vector3 direction, float maxDistance, LayerMask layerMask, QueryTriggerInteraction queryTriggerInteraction) =>
		Enumerable.Range(0, 31).Select(step => origin + direction * (maxDistance * step / 30)).Any(point => GameObject.scene.Any(o => (layerMask.value >> o.layer & 1) == 1 && o.GetComponent<BoxCollider>()?.ClosestPoint(point) == point));
}

public static class Engine
{
	public static float realtime;
	public static void Step(float seconds)
	{
		Time.deltaTime = seconds * Time.timeScale;
		Time.time += Time.deltaTime;
		realtime += seconds;
		foreach (var component in GameObject.scene.SelectMany(o => o.components).ToList())
		{
			component.SendMessage("Update");
			component.coroutines.RemoveAll(routine => !(routine.Current is WaitForSecondsRealtime wait && wait.end > realtime) && !routine.MoveNext());
		}
	}
}
