using UnityEngine;

public class PlatformMoveScript : MonoBehaviour {

	// speed of platform
	public float speed = 0.09f;
	// distancce platform travels from start
	public float distance = 12.0f;
	// direction platform is going
	bool direction = true; // true = up ; false = down
	// start position of platform
	public Vector2 initialPosition;

	// Use this for initialization
	void Start () {
		initialPosition = new Vector2(transform.position.x, transform.position.y);
	}
	
	/// <summary>
	/// Moves up until more than distance above the start, then down until below the start; the step
	/// is per physics tick, for example 0.09 units at 50 ticks a second gives 4.5 units a second.
	/// </summary>
	void FixedUpdate () {	
		bool belowStart = initialPosition.y - transform.position.y > 0;
		if (transform.position.y > initialPosition.y + distance) {
			direction = false;
		} else if (belowStart) {
            direction = true;
        }
        // Step sign follows direction; reversal happens only after crossing a bound, so overshoot
        // of up to one step can occur.
        float step = !direction ? -speed : speed;
        transform.position = new Vector3(transform.position.x, transform.position.y + step, transform.position.z);
	}
}
