using UnityEngine;
using System.Collections;
using System;
using System.Collections.Generic;
using System.Linq;

/// <summary>
/// Holds the waypoints an enemy walks between, back and forth along the list.
/// </summary>
public class PathDefinition : MonoBehaviour {
	//Defines the path of an enemy, using points (consisting of an empty game objects)
	public Transform[] Points;
	
	/// <summary>
	/// Endless ping-pong over Points: with 3 points it yields 0,1,2,1,0,1,2 and so on. Empty or
	/// null yields nothing.
	/// </summary>
	public IEnumerator<Transform> GetPathsEnumerator() {
		if (Points == null || Points.Length < 1)
			yield break;
		
		var direction = 1;
		var index = 0;
		
		while (true) {
			yield return Points[index];
			
			//Stops the enemy going from side to side
			if (Points.Length == 1){
				// With one point the same transform is yielded every time, so the enemy stays put.
				continue;
			}
			
			//Makes the enemy turn around at the end position
			if (index <= 0) {
				direction = 1;
			} else if (index >= Points.Length - 1) {
				direction = -1;
			}
			
			index = index + direction;
		}
		
	}
	
	//OnDrawGizmos is a Unity function and is called when the object is drawn.
	public void OnDrawGizmos() {
		if (Points == null || Points.Length < 2)
			return;
		
		// Null entries are skipped only for drawing; the enumerator above still yields them.
		var points = Points.Where(t => t != null).ToList();
		
		if (points.Count < 2)
			return;
		
		//A simple visualization, draws a line in places the enemy will travel.
		for (var i = 1; i < points.Count; i = i + 1) {
			Gizmos.DrawLine(points[i - 1].position, points[i].position);
		}
	}
}
