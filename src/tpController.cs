using UnityEngine;

/// <summary>
/// Measures how fast the player moves, for the speed gauge and the enemies.
/// </summary>
public class tpController : MonoBehaviour {
	private Vector3 lastPosition;
	private float speed;
	private float accel;

	//Gets the units per second moved over the last frame.
	public float getSpeed()
	{
		return speed;
	}

	//Gets the change of speed per second.
	public float getAccel()
	{
		return accel;
	}

	void Start()
	{
		lastPosition = transform.position;
	}

	void Update()
	{
		float newSpeed = Vector3.Distance(transform.position, lastPosition) / Time.deltaTime;
		accel = (newSpeed - speed) / Time.deltaTime;
		speed = newSpeed;
		lastPosition = transform.position;
	}
}
