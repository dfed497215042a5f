using UnityEngine;

/// <summary>
/// Moves the wall from start toward end at speed; after it reaches end it goes back at 10 and stops
/// at start.
/// </summary>
public class DeathWallMoveScript : MonoBehaviour {
	
	public Transform start; //The start position of the platform
	public Transform end; //The end position of the platform
	public float speed;
	private float startGateSpeed = 5;
	public bool isEnd;
	public bool isStart;
	public GameObject deathStartGate; 
	public Transform startGateOpen;
	public Transform startGateClose;

	void Update ()
	{
		Debug.DrawLine (start.position, end.position, Color.green);

		// Uses the frame's deltaTime, so the distance per second does not depend on frame rate.
		// At speed 5, a 0.02 second frame moves 0.1 units.
		var step = speed * Time.deltaTime;
        var stepGate = startGateSpeed * Time.deltaTime; 

		// Exact equality works here because MoveTowards lands exactly on the target once the
		// remaining distance is shorter than one step.
		if (transform.position == end.position)
		{
			isEnd = true;
		}

        // The start gate closes whenever the wall is away from start and reopens only once it is
        // back there.
        if (transform.position != start.position)
        {
            deathStartGate.transform.position = Vector3.MoveTowards(deathStartGate.transform.position, startGateClose.position, stepGate);
        }else{
            deathStartGate.transform.position = Vector3.MoveTowards(deathStartGate.transform.position, startGateOpen.position, stepGate);
        }
		
		if (isEnd) {
			speed = 10;
			transform.position = Vector3.MoveTowards(transform.position, start.position, step);
			if (transform.position == start.position)
			{
				isEnd = false;
				// With speed 0 the wall stays at start until DeathWallStart sets a new speed.
				speed = 0;
			}
		}else{
			transform.position = Vector3.MoveTowards(transform.position, end.position, step);
		}
	}
}
