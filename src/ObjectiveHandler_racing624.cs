/*
 * Runs a level as an ordered list of objectives, each with objects to show. InitObjeiveMech starts
 * at objective 0 and enables its objects. Progressed, or enough EnemyKilled calls on a Kill
 * objective, advances Progress. That either reports success after the last objective or starts a
 * fade of the toFade image. At full opacity the finished objective's flagged objects are hidden
 * and the next one's are shown, then the image fades back out and is deactivated. Update does
 * nothing until InitObjeiveMech has run.
 */
using UnityEngine;
using UnityEngine.UI;

[System.Serializable]
public class AssociatedObject
{
    /// <summary>
    /// When set, AObject is deactivated as the next objective is swapped in under the fade;
    /// otherwise it stays active.
    /// </summary>
    public bool DisableOnNext;
    public GameObject AObject;
}

[System.Serializable]
public class Objective
{
    public ObjectiveTypes type;
    public AssociatedObject[] AsociatedObjects;
}

[System.Serializable]
public class Level
{
    /// <summary>
    /// Objectives in the order they are played; Progress indexes this array.
    /// </summary>
    public Objective[] All;
}

public class ObjectiveHandler_racing624 : MonoBehaviour
{
    //Instance Thingy
    public static ObjectiveHandler_racing624 instance;


    //Inspector Data
    public Level[] AllObjectives;
    public Image toFade;

    //Private Data
    private int currentLevel = 0;       //0 index is the first level
    private bool Started = false;
    public GameObject malestretcher;    
    public GameObject male2stretcher;
    public int Progress;
    public int Enemies;

    private bool fading;
    private bool fadeIn;
    private bool fadeOut;

    void Awake()
    {
        instance = this;
    }
    void Start()
    {
        Started = false;  //To Prevent Shit From Happening Before Initialization
        // Copied once, so changing GlobalScripts.CurrLevelIndex later does not affect this
        // handler.
        currentLevel = GlobalScripts.CurrLevelIndex;    //To Make it Easier in my Programming for Redundancy Purposess
    }

    public void InitObjeiveMech()
    {
        Started = true;
        Progress = 0;       //Starting from the First

        // For a Kill objective, the kills needed equal the number of associated objects; for
        // example, four objects need four EnemyKilled calls.
        if(AllObjectives[currentLevel].All[Progress].type == ObjectiveTypes.Kill)
        {
            Enemies = AllObjectives[currentLevel].All[Progress].AsociatedObjects.Length;
        }

        foreach(AssociatedObject a in AllObjectives[currentLevel].All[Progress].AsociatedObjects)
        {
            a.AObject.SetActive(true);
        }   
    }

    void Update()
    {
        if (!Started)
            return;
        if (fading)
        {
            if (fadeIn)
            {
                FadingIn();
            }
            else if (fadeOut)
            {
                FadingOut();
            }
        }
    }

    private void FadingIn()
    {
        if (toFade.color.a < 1)
        {
            // Alpha rises by the frame time, so a full fade-in takes about one second and may
            // overshoot past 1.
            toFade.color = new Vector4(toFade.color.r, toFade.color.g, toFade.color.b, toFade.color.a + Time.deltaTime);
        }
        else //I.E if completed!
        {
            fadeIn = false;
            fadeOut = true;

            // The swap happens at full opacity, so the change of objects is hidden behind the
            // image.
            OutOfViewProcess();
        }
    }

    private void FadingOut()
    {
        if (toFade.color.a > 0)
        {
            toFade.color = new Vector4(toFade.color.r, toFade.color.g, toFade.color.b, toFade.color.a - Time.deltaTime);
        }
        else //I.E if completed!
        {
            fadeIn = false;
            fadeOut = false;
            fading = false;

            toFade.gameObject.SetActive(false);
        }
    }

    private void OutOfViewProcess()
    {
        // Progress was already incremented, so Progress - 1 is the objective just finished.
        foreach(AssociatedObject a in AllObjectives[currentLevel].All[Progress - 1].AsociatedObjects)
        {
            if (a.DisableOnNext)
            {
                a.AObject.SetActive(false);
            }
        }

        foreach (AssociatedObject ao in AllObjectives[currentLevel].All[Progress].AsociatedObjects)
        {
            ao.AObject.SetActive(true);
        }

        // The Kill count is reset only after the new objects are active; until then EnemyKilled
        // counts no kill.
        switch (AllObjectives[currentLevel].All[Progress].type)
        {
            case ObjectiveTypes.Kill:
                Enemies = AllObjectives[currentLevel].All[Progress].AsociatedObjects.Length;
                break;
        }
    }

    public void Progressed()
    {
        Progress++;

        if (Progress >= AllObjectives[currentLevel].All.Length)
        {
            GameManager_racing625.instance.OnSuccessAfter();
        }
        else
        {
            toFade.gameObject.SetActive(true);
            fading = true;
            fadeIn = true;
            fadeOut = false;
            
        }
    }

    public void EnemyKilled()
    {
        // Kills during the fade-in are ignored; during the fade-out they already count toward the
        // new objective.
        if (fadeIn || AllObjectives[currentLevel].All[Progress].type != ObjectiveTypes.Kill)
            return;

        Enemies--;
        if (Enemies <= 0)
        {
            Progress++;

            if (Progress >= AllObjectives[currentLevel].All.Length)
            {
                GameManager_racing625.instance.OnSuccessAfter();
            }
            else
            {
                toFade.gameObject.SetActive(true);
                fading = true;
                fadeIn = true;
                fadeOut = false;
                 
            }
        }
    }

    /// <summary>
    /// Parents the object to the one tagged RescuePos and resets its local position, rotation and
    /// scale, so it sits exactly at the anchor.
    /// </summary>
    void RescueObjOnPlayer(GameObject Rescue)
    {
        
        Transform anchor = GameObject.FindWithTag("RescuePos").transform;



        Rescue.transform.parent = anchor;
        Debug.Log("Anchor: " + anchor.gameObject.name);
        Rescue.transform.localPosition = Vector3.zero;
        Rescue.transform.localRotation = Quaternion.identity;
        Rescue.transform.localScale = Vector3.one;
    }

    void RescueCivilianOnPlayer(GameObject Rescue)
    {
        
        // Same as RescueObjOnPlayer, but it anchors to the object tagged RescuePos1.
        Transform anchor = GameObject.FindWithTag("RescuePos1").transform;



        Rescue.transform.parent = anchor;
        Debug.Log("Anchor: " + anchor.gameObject.name);
        Rescue.transform.localPosition = Vector3.zero;
        Rescue.transform.localRotation = Quaternion.identity;
        Rescue.transform.localScale = Vector3.one;
    }


}
