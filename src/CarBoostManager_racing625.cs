using UnityEngine;

/// <summary>
/// Sits on the car's root, beside its Rigidbody.
/// </summary>
public class CarBoostManager_racing625 : MonoBehaviour {

	// How many times faster a nitro pickup makes the car.
	public float boostFactor = 1.5f;

	public void boost_controller()
	{
		Rigidbody body = GetComponent<Rigidbody>();
		body.velocity = body.velocity * boostFactor;
	}
}
