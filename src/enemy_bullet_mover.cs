using UnityEngine;

/// <summary>
/// Moves an enemy bullet or rocket to its target, then removes it.
/// </summary>
public class enemy_bullet_mover : MonoBehaviour {

	// point to fly to
	public Vector3 target;

	// units a second
	public float speed = 60f;

	void Update () {

		// distance left
		float distance = Vector3.Distance(transform.position,target);

		// Arrived this frame: remove the bullet.
		if(distance <= speed * Time.deltaTime){

			// on the target
			transform.position = target;

			// destroy self
			Destroy(gameObject);

		}else{

			// one frame closer
			transform.position = Vector3.Lerp(transform.position,target,speed * Time.deltaTime / distance);

		}

	}

}
