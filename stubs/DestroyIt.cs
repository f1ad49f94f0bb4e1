// Stand-in for the bought destruction asset's Destructible (DestroyIt): hit points that damage
// takes off, and the object removed when none are left. No debris, no effects.
using UnityEngine;

namespace DestroyIt {

	// something that breaks
	public class Destructible : MonoBehaviour {

		// hit points left
		public int hit_points = 100;

		// takes the damage off; at none left the object goes
		public void ApplyDamage(int amount) {
			hit_points -= amount;
			if (hit_points <= 0) Destroy(gameObject);
		}
	}
}
