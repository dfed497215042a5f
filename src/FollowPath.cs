using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using System;


/// <summary>
/// Moves an object along a pre-defined path using an instance of PathDefinition.
/// </summary>
public class FollowPath : MonoBehaviour {

    /// Follow mode
    public FollowType Type = FollowType.MoveTowards;

    /// <summary>
    /// Object is moved along this path
    /// </summary>
    public PathDefinition Path;

    /// <summary>
    /// Speed the object moves per second.
    /// </summary>
    public float speed = 1f;

    /// <summary>
    /// Defines the follow type.
    /// </summary>
    public enum FollowType{
        /// <summary>
        /// Constant speed, reaching the point exactly.
        /// </summary>
        MoveTowards,
        /// <summary>
        /// Eases in, covering a fraction of the remaining distance each frame.
        /// </summary>
        Lerp
    }

    /// <summary>
    /// Distance to the target until it counts as arrived.
    /// </summary>
    public float MaxDistanceToGoal = .1f;

    /// Current path point the object is moving towards
    private IEnumerator<Transform> currentPoint;

    /// <summary>
    /// Initializes the path and the object position.
    /// </summary>
    public void Start() {
        // Without a path the object stays put and Update does nothing, since currentPoint stays
        // null.
        if (Path == null) {
            Debug.LogError("Path cannot be null", gameObject);
            return;
        }


        currentPoint = Path.GetPathsEnumerator();
        // Advances to the first point; the object snaps there so movement starts on the path.
        currentPoint.MoveNext();

        // An empty path leaves the object where it was.
        if (currentPoint.Current == null)
            return;

        transform.position = currentPoint.Current.position;
    }
	
    /// <summary>
    /// Follows the path, using MoveTowards or Lerp.
    /// </summary>
    public void Update() {
        // A null Current means the enumerator has run out of points, which stops movement.
        if (currentPoint == null || currentPoint.Current == null)
            return;

        if (Type == FollowType.MoveTowards) {
            transform.position = Vector3.MoveTowards(transform.position, currentPoint.Current.position, Time.deltaTime * speed);
        }
        else if (Type == FollowType.Lerp) {
            // Time.deltaTime * speed is a fraction here, not a distance; e.g. speed 1 at 60 fps
            // closes about 1/60 of the gap per frame.
            transform.position = Vector3.Lerp(transform.position, currentPoint.Current.position, Time.deltaTime * speed);
        }

        // Squared distances avoid a square root; with the default 0.1 the point counts as reached
        // under 0.01.
        var distanceSquared = (transform.position - currentPoint.Current.position).sqrMagnitude;
        if (distanceSquared < MaxDistanceToGoal * MaxDistanceToGoal)        
            currentPoint.MoveNext();
    }
}
