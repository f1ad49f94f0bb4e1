using UnityEngine;
using System.Collections;

/// <summary>
/// Pushes the body along its local left axis every frame, then freezes it after about 4 seconds.
/// </summary>
public class force_to_rigidbody : MonoBehaviour {

	// force
	public float force = 5f;

	/// <summary>
	/// The inspector force is always replaced by -7, so the push is effectively along local right.
	/// </summary>
	void Start () {

		// set force
		force = -7f;

		// add force
		GetComponent<Rigidbody>().AddRelativeForce(force*Vector3.left);

		// make kinematics
		StartCoroutine("make_kinematics");

	}

	/// <summary>
	/// Started as a coroutine from Start, so the body freezes 2.5 plus 1.5 seconds after Start.
	/// </summary>
	IEnumerator make_kinematics(){

		yield return new WaitForSeconds (2.5f);
		yield return new WaitForSeconds (1.5f);
		GetComponent<Rigidbody>().isKinematic = true;

	}

	void Update () {

		// add force
		GetComponent<Rigidbody>().AddRelativeForce(force*Vector3.left);

	}



}
