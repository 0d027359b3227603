using UnityEngine;

/// <summary>
/// Sits on the main camera and follows the player's vehicle from behind and above.
/// </summary>
public class SmoothFollow_racing625 : MonoBehaviour {

	public Transform target;
	public float distance = 6f;
	public float height = 3f;
	public float damping = 3f;

	/// <summary>
	/// Makes the active object tagged Player the target; while none is active the target stays.
	/// </summary>
	public void PlayerCam()
	{
		GameObject player = GameObject.FindWithTag("Player");
		if (player != null)
			target = player.transform;
	}

	void Update()
	{
		// The vehicle the level shows is found once it is active.
		if (target == null)
			PlayerCam();
		if (target == null)
			return;
		Vector3 wanted = target.position + new Vector3(0, height, -distance);
		transform.position = Vector3.Lerp(transform.position, wanted, damping * Time.deltaTime);
	}
}
