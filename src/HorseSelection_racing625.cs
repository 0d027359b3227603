using UnityEngine;

/// <summary>
/// Shows one horse at a time from GOList and keeps the shown index in "SelectedHorse" so the next
/// scene can read it.
/// </summary>
public class HorseSelection_racing625 : MonoBehaviour {

    public AudioClip buttonSound;
	public GameObject[] GOList;
	int _currentID;
	public GameObject loading;

	public GameObject nextbtn;
	public int levelOpen;
	public GameObject Selectbtn;
    public Transform GOLocationSpot;
    void Awake(){


}
	void Start () {

		// Every visit starts on the first horse, whatever was picked last time.
		PlayerPrefs.SetInt ("SelectedHorse", 0);

		// Game dialogs freeze time at 0, so it is set back to 1 here.
		Time.timeScale = 1;
		//hide all
		foreach (GameObject horse in GOList) {

			// All horses start hidden so that ShowID(0) leaves exactly one visible.
			horse.SetActive (false);
		}

		//Keep The Unlocked Level Count Between 1 And 7
        if(PlayerPrefs.GetInt("Playerselect1") <= 0)
        {
            PlayerPrefs.SetInt("Playerselect1", 1);
        }
        if(PlayerPrefs.GetInt("Playerselect1") >= 7)
        {
            PlayerPrefs.SetInt("Playerselect1", 7);
        }

        // Read after clamping, so a stored 9 comes back as 7.
        levelOpen= PlayerPrefs.GetInt("Playerselect1");
		ShowID (0);
	}
	
	public void ButtonBack()
        {
        GetComponent<AudioSource>().PlayOneShot(buttonSound);
        // Relies on build order: the previous scene in the build list is the one before this
        // screen.
        Application.LoadLevel(Application.loadedLevel - 1);
	}

	
	public void ButtonNexLevel(){
        print("SelectedCar: " + PlayerPrefs.GetInt("SelectedHorse"));

        GOList[_currentID].SetActive(false);
        GetComponent<AudioSource>().PlayOneShot(buttonSound);

        PlayerPrefs.SetInt("SelectedHorse",_currentID);


        Application.LoadLevel(Application.loadedLevel + 1);
		
		
	}
	
	void Update(){

		//Horse Selection Using Keyboard (For Testing Only-Not Available On Mobile Devices)
		if (Input.GetKeyDown (KeyCode.RightArrow)) {
			ShowNext ();
            GetComponent<AudioSource>().PlayOneShot(buttonSound);
        }
		if (Input.GetKeyDown (KeyCode.LeftArrow)) {
            GetComponent<AudioSource>().PlayOneShot(buttonSound);
            ShowPrevious ();
		}
	}

	//Working With Next And Previous Buttons On Player Selection Screen
	public void ShowNext(){
        GetComponent<AudioSource>().PlayOneShot(buttonSound);
        ShowID (_currentID + 1);
	}
	public void ShowPrevious(){
        GetComponent<AudioSource>().PlayOneShot(buttonSound);

        ShowID (_currentID - 1);
		
	}

	//Jump Directly To Any  Vehicle
	private void ShowID(int ID){
		//Wrap ID Around At Both Ends Of The Array
		if (ID == GOList.Length) {
			ID = 0;
		}else if(ID <= -1){
			ID = GOList.Length -1;
		}
		// The old horse is hidden before the new one is shown. Picking the same ID simply shows it
		// again.
		GOList [_currentID].SetActive (false);
		_currentID = ID;
		GOList [_currentID].SetActive (true);

	
		//Save the current horse ID To Player Prefs
		PlayerPrefs.SetInt ("SelectedHorse", _currentID);

	}
}
