// Replacement for the PathFind library.
namespace PathFind;

public record struct Point(int x, int y);

public record Grid(int width, int height, bool[,] cells)
{
	public bool[,] cells = cells;
	public void UpdateCells(bool[,] cells) => this.cells = cells;
}

public static class Pathfinding
{
	public static List<Point> FindPath(Grid grid, Point start, Point end)
	{
		var cameFrom = new Dictionary<Point, Point> { [start] = start };
		var frontier = new Queue<Point>(new[] { start });
		while (frontier.TryDequeue(out Point point))
		{
			if (point == end)
			{
				var path = new List<Point> { end };
				while (point != start) path.Insert(0, point = cameFrom[point]);
				return path;
			}
			foreach (var next in new Point[] { new(point.x + 1, point.y), new(point.x - 1, point.y), new(point.x, point.y + 1), new(point.x, point.y - 1) })
				if (next.x >= 0 && next.y >= 0 && next.x < grid.width && next.y < grid.height && grid.cells[next.x, next.y] && cameFrom.TryAdd(next, point)) frontier.Enqueue(next);
		}
		return new List<Point>();
	}
}
