/*
 * Moves a zombie along waypoints toward cell (0,0) of a 12 by 6 grid in whichever world quadrant
 * it stands in. About once a second FindPath raycasts down over the quadrant to mark free cells
 * and reruns pathfinding; Update then steers toward the front waypoint. Blocks only hurt the
 * zombie while no path exists. Getting within 0.6 of the house pauses time and starts the
 * game-over coroutine.
 */
using System.Collections.Generic;
using FMODUnity;
using PathFind;
using UnityEngine;

public class Zombie : MonoBehaviour
{
	// Constructor

	public Zombie()
	{
	}

	// Public

	public LayerMask _raycastMask;
	public Transform _sprend;
	public float _speed = 5;
	public StudioEventEmitter _soundDammage;
	public StudioEventEmitter _soundDeath;

	// Private

	bool[,] _cells = new bool[12, 6];
	Rigidbody _rigidbody;
	public float _health = 2;
	List<Vector3> _path = new List<Vector3>();
	Vector3 _currentTarget;
	public bool _hasSolution;
	/// <summary>
	/// Starting below zero makes the first Update search again at once.
	/// </summary>
	float _searchPathTimer = -1;
	float _lastDammage = 0;
	BoxCollider _houseBox;
	Grid _grid;

	// Private methods

	void Start()
	{
		GameState.instance._zombicount += 1;
		_houseBox = GameObject.FindGameObjectWithTag("HOUSE").GetComponent<BoxCollider>();
		FindPath();
	}

	void Update()
	{
		if (_rigidbody == null)
		{
			_rigidbody = GetComponent<Rigidbody>();
		}


		Vector3 direction = _currentTarget - transform.position;
		_sprend.localScale = new Vector3(-Mathf.Sign(direction.x), 1, 1);

		Vector3 velocity = direction.normalized * _speed;
		// Keeps the physics vertical speed so gravity still acts.
		velocity.y = _rigidbody.velocity.y;
		_rigidbody.velocity = velocity;

		_searchPathTimer -= Time.deltaTime;
		if (_searchPathTimer <= 0)
		{
			FindPath();
			_searchPathTimer = 1;
		}

		Debug.DrawLine(_currentTarget, _currentTarget + Vector3.up * 3, Color.magenta);

		if (_health <= 0)
		{
			GameState.instance.Kills++;
			Destroy(gameObject);
			_soundDeath.Play();
		}

		Vector3 position = transform.position;
		position.y = 0;
		// Drops reached waypoints (within 0.2) from the front; the last one is never removed, so
		// _path[0] stays valid once filled.
		for (int i = 0; i < _path.Count - 1; i++)
		{
			if (Vector3.Distance(position, _currentTarget) < 0.2f)
			{
				_path.RemoveAt(0);
				_currentTarget = _path[0];
			}
			else
			{
				_currentTarget = _path[0];
				break;
			}
		}

		for (int i = 1; i < _path.Count; i++)
		{
			Debug.DrawLine(_path[i - 1], _path[i], Color.blue);
		}
		Vector3 point = _houseBox.ClosestPoint(position);
		// Checking timeScale makes this fire once, since it is set to 0 right after.
		if (Vector3.Distance(position, point) < 0.6f && Time.timeScale > 0)
		{
			Time.timeScale = 0;
			StartCoroutine(GameOver());
		}
	}


	void FindPath()
	{
		// Searches in absolute coordinates, and these signs mirror cells back into the real
		// quadrant; for example cell x=6 maps to 6.5*signX.
		float signX = Mathf.Sign(transform.position.x);
		float signY = Mathf.Sign(transform.position.z);
		Vector3 start = GameUtils.SnapToGrid(transform.position);
		start.x = Mathf.Abs(start.x);
		start.z = Mathf.Abs(start.z);

		Vector2 min = new Vector2(0.5f * signX, 0.5f * signY);
		Vector2 max = new Vector2(12.5f * signX, 6.5f * signY);
			

		for (int x = 0; x < 12; x++)
		{
			for (int y = 0; y < 6; y++)
			{
				var origin = new Vector3(
					Mathf.Lerp(min.x, max.x, x / 12f),
					2,
					Mathf.Lerp(min.y, max.y, y / 6f)
				);
				bool hitSomething = Physics.Raycast(origin, Vector3.down, 3, _raycastMask, QueryTriggerInteraction.Ignore);
				_cells[x, y] = !hitSomething;
				Debug.DrawLine(origin + Vector3.down, origin + Vector3.down * 2, hitSomething ? Color.red : Color.green);
			}
		}

		if (_grid == null)
		{
			_grid = new Grid(12, 6, _cells);
		}
		else
		{
			_grid.UpdateCells(_cells);
		}

		// Cell x sits at 0.5+x, so an absolute x of 6.5 gives cell 6.
		Point startPoint = new Point(
			Mathf.RoundToInt(start.x - 0.5f),
			Mathf.RoundToInt(start.z - 0.5f)
		);
		Point endPoint = new Point(0, 0);

		List<Point> path = Pathfinding.FindPath(_grid, startPoint, endPoint);
		// A path of one point or none keeps the previous waypoints.
		if (path.Count > 1)
		{
			_path.Clear();
			for (int i = 0; i < path.Count; i++)
			{
				var p = new Vector3(
					Mathf.Lerp(min.x, max.x, path[i].x / 12f),
					0,
					Mathf.Lerp(min.y, max.y, path[i].y / 6f)
				);
				_path.Add(p);
			}
		}
		_hasSolution = path.Count > 0;
	}

	void OnCollisionStay(Collision col)
	{
		// At most one damage per second, only from BLOCK-layer objects while no path was found.
		if (col.gameObject.layer == LayerMask.NameToLayer("BLOCK") && Time.time - _lastDammage >= 1 && !_hasSolution)
		{
			_health--;
			Debug.Log("DAMMAGE");
			_lastDammage = Time.time;
			_soundDammage.Play();
		}
	}

	System.Collections.IEnumerator GameOver()
	{
		GameState.instance.Loose();
		// Realtime wait, because scaled waits would never finish with timeScale at 0.
		yield return new WaitForSecondsRealtime(1);
		GameState.instance.Reload();
	}
}
