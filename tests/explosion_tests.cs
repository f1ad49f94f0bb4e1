using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// jobs 12, 15 and 16: barrels and buildings, grenades, debris
public class explosion_tests : scene_test {

	[Fact]
	public void debris_is_pushed_along_its_right_and_frozen_about_four_seconds_after_start(){

		// a piece of debris
		GameObject debris = make("debris");
		Rigidbody body = debris.AddComponent<Rigidbody>();
		debris.AddComponent<force_to_rigidbody>();

		// still free at 3.9 s, pushed along +x only
		SceneManager.Step(195);
		Assert.False(body.isKinematic);
		Assert.True(debris.transform.position.x > 1f);
		Assert.Equal(0f, debris.transform.position.z);

		// frozen by 4.1 s, and it stays put
		SceneManager.Step(10);
		Assert.True(body.isKinematic);
		Vector3 frozen_at = debris.transform.position;
		SceneManager.Step(10);
		Assert.Equal(frozen_at, debris.transform.position);

	}

}
