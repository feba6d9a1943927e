using UnityEngine;

public class PlatformMoveScript2 : MonoBehaviour {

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
	/// Same motion rule as PlatformMoveScript: moves up past start plus distance, then down below
	/// start, for example 12 units at 0.09 per tick takes about 134 ticks each way.
	/// </summary>
	void FixedUpdate () {	
		bool belowStart = initialPosition.y - transform.position.y > 0;
		if (transform.position.y > initialPosition.y + distance) {
			direction = false;
		} else if (belowStart) {
            direction = true;
        }
        // The sign of the step comes from direction, which changes only once a bound is exceeded,
        // allowing up to one step of overshoot.
        float step = !direction ? -speed : speed;
        transform.position = new Vector3(transform.position.x, transform.position.y + step, transform.position.z);
		
	}
}
