/*
 * Orbits the camera around a target. The scroll wheel changes the orbit distance, dragging with
 * the left button changes yaw and pitch, and the pose is recomputed only on frames that had such
 * input.
 */
using UnityEngine;

[RequireComponent(typeof(Camera))]
public class CameraOrbit : MonoBehaviour {

	[SerializeField] private Transform target;
	[SerializeField] private float xSpeed = 250.0f;
	[SerializeField] private float ySpeed = 120.0f;
	
	[SerializeField] private float zoomSpeed;

	private float x = 0.0f;
	private float y = 0.0f;
	private float distance;
	
	private bool moving;
	// Use this for initialization
	void Start () {
		Vector3 angles = transform.eulerAngles;
		x = angles.y;
		y = angles.x;
		distance = (transform.position - target.position).magnitude;
	}
	
	// Update is called once per frame
	void Update () {
		bool moved = false;
		if (Input.GetAxis("Mouse ScrollWheel") < 0)
				{
			distance += zoomSpeed;
				moved = true;
				}
		// Zooming in stops once distance is no longer above zoomSpeed, which keeps it positive;
		// e.g. distance 10 with zoomSpeed 4 goes 10, 6, 2 and then stops.
		if (Input.GetAxis("Mouse ScrollWheel") > 0 && distance > zoomSpeed)
				{
			distance -= zoomSpeed;
				moved = true;
				}
		
		
		if (Input.GetMouseButtonDown(0)) moving = true;
		if (Input.GetMouseButtonUp(0)) moving = false;
		
		if (moving) {
			x += Input.GetAxis("Mouse X") * xSpeed * 0.02f;
			y -= Input.GetAxis("Mouse Y") * ySpeed * 0.02f;
			moved = true;
		}
		
		if (moved) {
			Quaternion rotation = Quaternion.Euler(y, x, 0);
			// Places the camera distance units behind the target along its rotated view direction,
			// so it faces the target.
			Vector3 position = rotation * new Vector3(0.0f, 0.0f, -distance) + target.position;
			transform.rotation = rotation;
			transform.position = position;
		}
	
	}
}
