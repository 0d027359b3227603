/*
 * Sets up a level when the scene starts and tracks when it is won or lost. Start reads the saved
 * vehicle choice, shows that vehicle and hands off to set_totalenemy. set_totalenemy uses
 * GlobalScripts.CurrLevelIndex to place the vehicle, enable that level's enemy group, set the
 * skybox and mission text, and fix how many enemy events the level needs. Counter_enemy counts
 * those events and reports success to GameManager_racing625 once the count matches.
 * onfailcondition, playeffectonbuild and changebuildmat are separate hooks for failure and for the
 * building's fire and material change.
 */
using UnityEngine;
using UnityEngine.UI;

public class MissionController_racing624 : MonoBehaviour {

	public static MissionController_racing624 instance;

	/// <summary>
	/// One enemy group per level, indexed by CurrLevelIndex; only the current level's group is
	/// activated.
	/// </summary>
	public GameObject[] Enemyplayer;

	/// <summary>
	/// Number of Counter_enemy calls since Start; compared against totalenemy.
	/// </summary>
	private int enemycount;

	/// <summary>
	/// Required event count for the current level; it stays 0 when CurrLevelIndex matches none of
	/// the cases 0 to 19.
	/// </summary>
	private int totalenemy;

	/// <summary>
	/// Selectable vehicles, indexed by the saved "SelectedHorse" preference.
	/// </summary>
	public GameObject[] player;

    public GameObject timetext;

    public Text missionstatement;

    /// <summary>
    /// Spawn point per level; both its position and its rotation are copied onto the chosen
    /// vehicle.
    /// </summary>
    public Transform[] playerpos;

    public GameObject smoothcamera;

    public GameObject building;

    public GameObject fire;

    public AudioClip firesound;

    public Material mat;

    public GameObject currentobj;


    /// <summary>
    /// One skybox per level, indexed by CurrLevelIndex.
    /// </summary>
    public Material[] skyboxes;

    // Use this for initialization
    void Start () 
	{
        print("playercar: " + PlayerPrefs.GetInt("SelectedHorse"));
        // PlayerPrefs.GetInt returns 0 when the key was never saved, so the first vehicle is the
        // default; a saved index beyond the array length throws here.
        int idx = PlayerPrefs.GetInt("SelectedHorse");
        print("Index: " + idx);
        currentobj = player[idx];
        // The level's vehicles wait hidden; only the selected one is shown.
        currentobj.SetActive(true);
        print("Currentobj: " + currentobj);
        enemycount = 0;
		totalenemy = 0;

        // Must run after currentobj is assigned, because set_totalenemy moves that object to the
        // level's spawn point.
        set_totalenemy ();
	}

	/// <summary>
	/// Enemyplayer, playerpos and skyboxes must each have an entry at CurrLevelIndex, or the first
	/// three steps throw. For example, with level 2 this enables Enemyplayer[2], moves the vehicle
	/// to playerpos[2], applies skyboxes[2] and sets totalenemy to 3.
	/// </summary>
	public void set_totalenemy()
	{
		Enemyplayer [GlobalScripts.CurrLevelIndex].SetActive (true);

        currentobj.transform.position = playerpos[GlobalScripts.CurrLevelIndex].position;

        currentobj.transform.eulerAngles = playerpos [GlobalScripts.CurrLevelIndex].eulerAngles;

        RenderSettings.skybox = skyboxes[GlobalScripts.CurrLevelIndex];

        // Counts by level are 0→1, 1→2, 2→3, 3→3, 4→4, 5→9, and 15 for levels 6 through 19. Levels
        // 0 to 4 share one race text and levels 5 to 9 share a bike text that differs only in the
        // landing spot. For an index above 19, the mission text keeps whatever it held before.
        if (GlobalScripts.CurrLevelIndex == 0) {
				totalenemy = 1;
            missionstatement.text = "Transform you cars and pick NOS for Fastest Speed. Finish the Race in time and Finish at the First Place in this Transform Race.";
		} else if (GlobalScripts.CurrLevelIndex == 1) {
				totalenemy = 2;
            missionstatement.text = "Transform you cars and pick NOS for Fastest Speed. Finish the Race in time and Finish at the First Place in this Transform Race.";
        } else if (GlobalScripts.CurrLevelIndex == 2) {
				totalenemy = 3;
            missionstatement.text = "Transform you cars and pick NOS for Fastest Speed. Finish the Race in time and Finish at the First Place in this Transform Race.";
        } else if (GlobalScripts.CurrLevelIndex == 3) {
				totalenemy = 3;
          missionstatement.text = "Transform you cars and pick NOS for Fastest Speed. Finish the Race in time and Finish at the First Place in this Transform Race.";
        } else if (GlobalScripts.CurrLevelIndex == 4) {
				totalenemy = 4;
          missionstatement.text = "Transform you cars and pick NOS for Fastest Speed. Finish the Race in time and Finish at the First Place in this Transform Race.";
        } else if (GlobalScripts.CurrLevelIndex == 5) {
				totalenemy = 9;
            missionstatement.text = "Ride your bike, perform different stunts and finally land it onto the surface at the end of Impossible Track. Watch Out of sudden and sharp turns.";
        } else if (GlobalScripts.CurrLevelIndex == 6) {
				totalenemy = 15;
            missionstatement.text = "Ride your bike, perform different stunts and finally land it onto the surface at the end of Impossible Track. Watch Out of sudden and sharp turns.";
        } else if (GlobalScripts.CurrLevelIndex == 7) {
				totalenemy = 15;
            missionstatement.text = "Ride your bike, perform different stunts and finally land it onto the containers at the end of Impossible Track. Watch Out of sudden and sharp turns.";
        } else if (GlobalScripts.CurrLevelIndex == 8) {
				totalenemy = 15;
            missionstatement.text = " Ride your bike, perform different stunts and finally dunk it into the commode at the end of Impossible Track. Watch Out of sudden and sharp turns.";
        } else if (GlobalScripts.CurrLevelIndex == 9) {
				totalenemy = 15;
            missionstatement.text = "Ride your bike, perform different stunts and finally dunk it into the sink at the end of Impossible Track. Watch Out of sudden and sharp turns.";
        } else if (GlobalScripts.CurrLevelIndex == 10) {
				totalenemy = 15;
            missionstatement.text = "Gang war has been started in the city. 2 gang are killing each other. Get to the location and kill the gangsters and rescue the injured ones.";
        } else if (GlobalScripts.CurrLevelIndex == 11) {
				totalenemy = 15;
            missionstatement.text = "A car has hit a house and there is been explosion. House and car is on fire. Save a child on the rooftop and the car driver before the house explodes.";
        } else if (GlobalScripts.CurrLevelIndex == 12) {
				totalenemy = 15;
            missionstatement.text = "There is been a explosion in a car. It seems that there was bomb planted by gangsters in the car. Rescue 3 injured civilians around the car and fight the gangsters running away from the crime scene.";
        } else if (GlobalScripts.CurrLevelIndex == 13) {
				totalenemy = 15;
            missionstatement.text = "4 shooters are about to attack the hospital to kill the gangsters who are getting treatment in the bank. Kill them before they enter the hospital. ";
        } else if (GlobalScripts.CurrLevelIndex == 14) {
				totalenemy = 15;
            missionstatement.text = "4 shooters are having a drugs deal around the corner. They have black cars. Get to the location and kill them before they make a deal.";
        } else if (GlobalScripts.CurrLevelIndex == 15) {
				totalenemy = 15;
            missionstatement.text = "New gangsters than entered the city are dead now. It is time to finish the boss who is going to ask help of a powerful gang. Follow his car.";
        } else if (GlobalScripts.CurrLevelIndex == 16) {
				totalenemy = 15;
            missionstatement.text = "New gang is planning to destroy city with bomb attacks. There is bomb deal going on. Get to the meeting, kill gangsters and take custody of the bomb.";
        } else if (GlobalScripts.CurrLevelIndex == 17) {
				totalenemy = 15;
            missionstatement.text = "It seems that you have failed because there is been a massive bomb blast in the city. Bust 2 gangsters running out of the blast area. ";
        } else if (GlobalScripts.CurrLevelIndex == 18) {
				totalenemy = 15;
            missionstatement.text = "Intel has confirmed that some policeman is involved in delivering the bomb to mafia. We have tracked the policeman in a meeting with gangsters. Go and finish all.";
        } else if (GlobalScripts.CurrLevelIndex == 19) {
				totalenemy = 15;
            missionstatement.text = "Intel has found mafia blueprints in policeman's compound and found gangster's profiles. Identify all the mafia people spread all over in the city and kill them.";
        }
    }

    public void Reset()
	{
		// Finds the object tagged Player and calls Refresh on its CarController_racing625; without
		// such an object or component this throws.
		GameObject.FindWithTag ("Player").GetComponent<CarController_racing625> ().Refresh ();
	}

	public void Counter_enemy()
	{
		// Increments on every call, whatever the level.
		enemycount++;

		// Every branch from 0 to 19 runs the same test. Because it uses equality, success fires
		// only on the call that reaches totalenemy, and later calls pass it. Example: level 1 has
		// totalenemy 2, so the first call leaves the count at 1 with no effect and the second call
		// triggers OnSuccessAfter. For a level outside 0 to 19, no branch matches and success
		// never fires here.
		if (GlobalScripts.CurrLevelIndex == 0) {
			if (enemycount == totalenemy) {
				GameManager_racing625.instance.OnSuccessAfter ();
			}
		} else if (GlobalScripts.CurrLevelIndex == 1) {
			if (enemycount == totalenemy) {
				GameManager_racing625.instance.OnSuccessAfter ();
			}
		} else if (GlobalScripts.CurrLevelIndex == 2) {
			if (enemycount == totalenemy) {
				GameManager_racing625.instance.OnSuccessAfter ();
			}
		} else if (GlobalScripts.CurrLevelIndex == 3) {
			if (enemycount == totalenemy) {
				GameManager_racing625.instance.OnSuccessAfter ();
			}
        } else if (GlobalScripts.CurrLevelIndex == 4) {
            if (enemycount == totalenemy) {
                GameManager_racing625.instance.OnSuccessAfter ();
			}
		} else if (GlobalScripts.CurrLevelIndex == 5) {
			if (enemycount == totalenemy) {
                GameManager_racing625.instance.OnSuccessAfter ();
            }
		} else if (GlobalScripts.CurrLevelIndex == 6) {
			if (enemycount == totalenemy) {
                GameManager_racing625.instance.OnSuccessAfter ();
            }
		} else if (GlobalScripts.CurrLevelIndex == 7) {
			if (enemycount == totalenemy) {
                GameManager_racing625.instance.OnSuccessAfter ();
            }
        } else if (GlobalScripts.CurrLevelIndex == 8) {
            if (enemycount == totalenemy) {
                GameManager_racing625.instance.OnSuccessAfter ();
            }
        } else if (GlobalScripts.CurrLevelIndex == 9) {
			if (enemycount == totalenemy) {
                GameManager_racing625.instance.OnSuccessAfter ();
            }
        } else if (GlobalScripts.CurrLevelIndex == 10) {
            if (enemycount == totalenemy) {
                GameManager_racing625.instance.OnSuccessAfter ();
            }
        } else if (GlobalScripts.CurrLevelIndex == 11) {
            if (enemycount == totalenemy) {
                GameManager_racing625.instance.OnSuccessAfter ();
			}
		} else if (GlobalScripts.CurrLevelIndex == 12) {
			if (enemycount == totalenemy) {
                GameManager_racing625.instance.OnSuccessAfter ();
            }
		} else if (GlobalScripts.CurrLevelIndex == 13) {
			if (enemycount == totalenemy) {
                GameManager_racing625.instance.OnSuccessAfter ();
            }
        } else if (GlobalScripts.CurrLevelIndex == 14) {
            if (enemycount == totalenemy) {
                GameManager_racing625.instance.OnSuccessAfter ();
            }
		} else if (GlobalScripts.CurrLevelIndex == 15) {
			if (enemycount == totalenemy) {
                GameManager_racing625.instance.OnSuccessAfter ();
            }
		} else if (GlobalScripts.CurrLevelIndex == 16) {
			if (enemycount == totalenemy) {
                GameManager_racing625.instance.OnSuccessAfter ();
            }
        } else if (GlobalScripts.CurrLevelIndex == 17) {
            if (enemycount == totalenemy) {
                GameManager_racing625.instance.OnSuccessAfter ();
			}
		} else if (GlobalScripts.CurrLevelIndex == 18) {
			if (enemycount == totalenemy) {
                GameManager_racing625.instance.OnSuccessAfter ();
            }
		} else if (GlobalScripts.CurrLevelIndex == 19) {
			if (enemycount == totalenemy) {
                GameManager_racing625.instance.OnSuccessAfter ();
            }
        } 
	}

    public void onfailcondition()
    {
        // Level 4 alone clears the dialogs and calls OnFailAfter with 6f; every other level ends
        // through OnTimeUp.
        if (GlobalScripts.CurrLevelIndex == 4)
        {
            GameDialogs_racing625.instance.ClearUI();
            GameManager_racing625.instance.OnFailAfter(6f);


        }
        else
        {
            GameManager_racing625.instance.OnTimeUp();

        }


    }


    public void playeffectonbuild()
    {
        // Shows the fire object and plays firesound once on the AudioSource of the object tagged
        // MainCamera, which must exist and carry that component.
        fire.SetActive(true);
        GameObject.FindWithTag("MainCamera").GetComponent<AudioSource>().PlayOneShot(firesound);
    }

    public void changebuildmat()
    {
      // Renderer.materials returns a new array, so slot 0 is replaced in that copy and the array
      // is assigned back; changing m[0] alone would not change the renderer.
      Material[] m =   building.GetComponent<Renderer>().materials;
        m[0] = mat;
        building.GetComponent<Renderer>().materials = m;

    }


}
