/*
 * Marks a checkpoint reached when a "Player" object hits or enters it: it reports progress to
 * ObjectiveHandler_racing624 and hides itself, so it counts once.
 */
using UnityEngine;

public class CheckPoint : MonoBehaviour {
public static CheckPoint instance;

    /// <summary>
    /// Shared by all checkpoints; every CheckPoint's Start clears it, and only trigger entry sets
    /// it.
    /// </summary>
    public static bool gameplay;
	void Start () {

        gameplay = false;
        
	}

    void OnCollisionEnter(Collision collision)
    {
        if (collision.collider.gameObject.CompareTag("Player"))
        {
            ObjectiveHandler_racing624.instance.Progressed();
            this.gameObject.SetActive(false);
        }

    }

    void OnTriggerEnter(Collider col)
    {
        if (col.gameObject.CompareTag("Player"))
        {
            gameplay = true;
            ObjectiveHandler_racing624.instance.Progressed();
            this.gameObject.SetActive(false);
        }

    }
}
