/*
 * Flies this object through WaypointCam.waypoints in order, turning toward the current point while
 * always moving along its own forward axis. When the point comes within magnitudeMax, it moves to
 * the next one, wrapping after the last.
 */
using UnityEngine;

public class FlyCam : MonoBehaviour
{
	public float rotateSpeed = 1f;
	public float moveSpeed = 10f;
	public float magnitudeMax = 10f;

	int currentWaypoint = 0;

	void Update()
	{
		// An empty array is skipped; the array itself must already be set by WaypointCam.Awake.
		if (WaypointCam.waypoints.Length > 0)
		{
			// Local coordinates, so the magnitude below is scaled by this transform's scale.
			Vector3 objPos = transform.InverseTransformPoint(new Vector3(WaypointCam.waypoints[currentWaypoint].position.x, WaypointCam.waypoints[currentWaypoint].position.y, WaypointCam.waypoints[currentWaypoint].position.z));

			Vector3 targetPos = new Vector3(WaypointCam.waypoints[currentWaypoint].position.x,
																WaypointCam.waypoints[currentWaypoint].position.y, WaypointCam.waypoints[currentWaypoint].position.z);
			Quaternion targetRotataion = Quaternion.LookRotation(targetPos - transform.position);
			// Partial turn per frame: with rotateSpeed 1 and deltaTime 0.02, it covers 2% of the
			// remaining angle.
			transform.rotation = Quaternion.Slerp(transform.rotation, targetRotataion, Time.deltaTime * rotateSpeed);

			Vector3 wayPoint = transform.TransformDirection(Vector3.forward);
			transform.position += wayPoint * moveSpeed * Time.deltaTime;

			if (objPos.magnitude < magnitudeMax)
			{
				currentWaypoint++;
				if (currentWaypoint >= WaypointCam.waypoints.Length)
				{
					currentWaypoint = 0;
				}
			}
		}
	}
}
