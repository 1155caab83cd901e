/*
 * Publishes this object's Transform and those of all its children as the shared static waypoint
 * list, which FlyCam reads, and draws each one as a gizmo sphere.
 */
using UnityEngine;

/// <summary>
/// 场景摆拍关键点
/// </summary>
public class WaypointCam : MonoBehaviour
{
	public static Transform[] waypoints;
	public Color WaypointsColor = new Color(1, 0, 0, 1);
	public bool draw = true;

	void Awake()
	{
		// The parent's own Transform comes first, so it is a waypoint too.
		waypoints = gameObject.GetComponentsInChildren<Transform>();
	}

	void OnDrawGizmos()
	{
		if (draw)
		{
			// Refreshed here so the editor view tracks added or moved children.
			waypoints = gameObject.GetComponentsInChildren<Transform>();
			foreach (Transform item in waypoints)
			{
				Gizmos.color = WaypointsColor;
				Gizmos.DrawSphere(item.position, 1f);

				Gizmos.color = WaypointsColor;
				Gizmos.DrawWireSphere(item.position, 6);
			}
		}
	}
}
