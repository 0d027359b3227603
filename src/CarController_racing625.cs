using UnityEngine;

public class CarController_racing625 : MonoBehaviour {

	public Transform spawnPoint;

	/// <summary>
	/// Puts the car back at its spawn point, facing the spawn point's way and standing still.
	/// </summary>
	public void Refresh()
	{
		transform.position = spawnPoint.position;
		transform.rotation = spawnPoint.rotation;
		GetComponent<Rigidbody>().velocity = Vector3.zero;
	}
}
