/*
 * Calls GameManager_racing625 to report failure when this vehicle touches a "Fail" trigger.
 */
using UnityEngine;

public class VehicalInfo_racing625 : MonoBehaviour {


	public Vehicals VehicalType;
	void Start () {
	}
	void Update () {
		
	}
	
	void OnTriggerEnter (Collider col)
	{
		if(col.gameObject.tag == "Fail")
		{
			GameManager_racing625.instance.OnFailAfter(2f);
		}
	}

}
