using UnityEngine;

/// <summary>
/// A set of points, such as the humvee spawn or end points.
/// </summary>
public class class_of_trans : MonoBehaviour {

	// the points
	public Transform[] trasn;

}
