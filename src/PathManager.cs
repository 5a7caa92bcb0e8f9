using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// The agent's route in the level: the PathPoint children of this object, in order, linked each to
/// the next and back on Awake. pathPoints holds the points still ahead; PathFollower removes the
/// ones it leaves behind.
/// </summary>
public class PathManager : MonoSingleton<PathManager>
{
	public static List<PathPoint> pathPoints = new List<PathPoint>();

	protected override void Awake()
	{
		base.Awake();
		pathPoints.Clear();
		for (int i = 0; i < transform.childCount; i++) {
			PathPoint point = transform.GetChild(i).GetComponent<PathPoint>();
			if (point)
				pathPoints.Add(point);
		}
		for (int i = 1; i < pathPoints.Count; i++) {
			pathPoints[i - 1].NextPoint = pathPoints[i];
			pathPoints[i].BackPoint = pathPoints[i - 1];
		}
	}

	public PathPoint GetStartPathPoint()
	{
		return pathPoints[0];
	}
}
