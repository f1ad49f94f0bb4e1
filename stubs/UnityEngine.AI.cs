// Stand-in for the engine's navigation agent (UnityEngine.AI): no path finding, an agent goes
// straight toward its destination.
namespace UnityEngine.AI {

	// moves its object straight toward a destination at its speed
	public class NavMeshAgent : Component {

		// units a second
		public float speed = 3.5f;

		// the velocity the scripts set
		public Vector3 velocity;

		// where it goes
		Vector3 destination;

		// whether it has somewhere to go
		bool has_path;

		// whether it is stopped
		bool stopped;

		// sets where it goes
		public bool SetDestination(Vector3 target) {
			destination = target;
			has_path = true;
			return true;
		}

		// stops on its path
		public void Stop() => stopped = true;

		// goes on along its path
		public void Resume() => stopped = false;

		// forgets the path
		public void ResetPath() => has_path = false;

		// straight-line distance left, 0 without a path
		public float remainingDistance => has_path ? Vector3.Distance(transform.position, destination) : 0f;

		// one frame's move, never past the destination
		internal override void engine_step() {
			if (!has_path || stopped) return;
			float distance = Vector3.Distance(transform.position, destination);
			transform.position = distance > 0 ? Vector3.Lerp(transform.position, destination, speed * Time.deltaTime / distance) : destination;
		}
	}
}
