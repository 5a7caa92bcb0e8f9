using UnityEngine;

/// <summary>
/// One point of the agent's route, linked to the point after it and the one before it. A point
/// marked ActivePathPoint stays in PathManager.pathPoints after the agent leaves it.
/// </summary>
public class PathPoint : MonoBehaviour
{
	public PathPoint NextPoint;
	public PathPoint BackPoint;
	public bool ActivePathPoint;

	/// <summary>
	/// The first point ahead of this one whose object is active, or null when none is.
	/// </summary>
	public PathPoint GetFirstAvailablePoint()
	{
		PathPoint point = NextPoint;
		while (point && !point.gameObject.activeInHierarchy)
			point = point.NextPoint;
		return point;
	}
}
