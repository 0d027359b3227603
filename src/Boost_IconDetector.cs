/*
 * Gives a car a boost when its collider tagged "car" enters this pickup, hides the pickup, then
 * schedules NitroOn to show it again after five seconds.
 */
using UnityEngine;

public class Boost_IconDetector : MonoBehaviour {

	void Start () {
	
	}
	void OnTriggerEnter(Collider col)
    {
		
		if (col.gameObject.CompareTag("car"))
		{
            Debug.Log("name-" + col.gameObject.transform.parent.parent.gameObject.name);
            // The car's collider must sit two levels below an object that carries
            // CarBoostManager_racing625.
            col.gameObject.transform.parent.parent.gameObject.GetComponent<CarBoostManager_racing625>().boost_controller();
            this.gameObject.SetActive(false);
                Invoke("NitroOn",5);
		}
    }
    public void NitroOn()
    {
        this.gameObject.SetActive(true);
    }
}
