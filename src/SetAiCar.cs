using UnityEngine;

/// <summary>
/// Drives this AI car toward waypoint i. AiWayPointIncrement advances i; past the last waypoint it
/// goes on from the first.
/// </summary>
public class SetAiCar : MonoBehaviour {

	public Transform[] waypoints;
	public float speed;
	public int i;

	// Update is called once per frame
	void Update () {
		Transform target = waypoints [i % waypoints.Length];

		float step = speed * Time.deltaTime;
		transform.position = Vector3.MoveTowards (transform.position, target.position, step);

		// At the waypoint the look vector is zero, so the heading is kept.
		if (transform.position != target.position)
			transform.rotation = Quaternion.Slerp (transform.rotation, Quaternion.LookRotation (target.position - transform.position), Time.deltaTime * 9.0f);
		// Only the yaw is kept, so the car stays upright.
		transform.eulerAngles = new Vector3 (0.0f, transform.eulerAngles.y, 0.0f);
	}
}
