/*
 * Drives one level's flow through Time.timeScale and the GameDialogs_racing625 singleton. The
 * level runs half a second at normal speed, then freezes with the play button shown, and StartGame
 * unfreezes it and brings up the gameplay UI. Fail, time-up and success handlers hide the controls
 * and ask the dialog singleton for the matching dialog; success also silences the Player's audio
 * and updates the saved "LevelOpen" progress. Pause, resume, restart, main-menu and next handlers
 * set the time scale, hide the big banner when one exists, and load scenes. Other scripts reach
 * this object through the static instance, which is assigned in Awake.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;

public class GameManager_racing625 : MonoBehaviour {

	/// <summary>
	/// Assigned in Awake, so it is null until then; if several of these objects exist, the last one
	/// to wake is kept.
	/// </summary>
	public static GameManager_racing625 instance;
	public GameObject PlayButton;
	public GameObject CAdd;
	public float TimeDelay;
	bool GamePlayed;
	float time;
	AudioSource[] snd;

	public GameObject obj1;
	public GameObject Controls;
	void Awake()
	{
		instance = this;
	}

	/// <summary>
	/// The scaled WaitForSeconds can finish only because timeScale is set to 1 first; after it
	/// finishes, the game freezes with the play button showing.
	/// </summary>
	IEnumerator Start () {
		Time.timeScale = 1;
		yield return new WaitForSeconds(0.5f);
		Time.timeScale = 0;

		PlayButton.SetActive(true);
	}
	public void Startfunc()
	{
		if(Camera.main.GetComponent<AudioSource>() != null)
		{
			Camera.main.GetComponent<AudioSource>().Stop();
		}
		Time.timeScale = 0;
		PlayButton.SetActive(true);
	}

	public void closeCAdds()
	{
		// Mobile controls come back only while obj1 is active in the hierarchy, but the pause
		// button and normal time always resume.
		if(obj1 .activeInHierarchy)
		{
			if(GameDialogs_racing625.instance.mobileControls != null)
				GameDialogs_racing625.instance.mobileControls.SetActive(true);
		}
		CAdd.SetActive (false);
		GameDialogs_racing625.instance.PauseBtn.SetActive(true);
		Time.timeScale = 1;
	}
	public void ShowAltAdds()
	{
		GameDialogs_racing625.instance.ShowAdd();
	}

	public void StartGame() 
	{
		StartTheGamePlay();
	}

	void StartTheGamePlay()
	{
		Time.timeScale = 1;
		GameDialogs_racing625.instance.ShowUI();
		PlayButton.SetActive(false);

		GamePlayed = true;
	}

	public void OnFailAfter(float time)
	{
		// Invoke runs on scaled time, so while timeScale is 0 the OnFail call waits; once
		// CheckPoint.gameplay is true, nothing is scheduled.
		if (CheckPoint.gameplay == false)
			Invoke ("OnFail", time);
		
	}
	public void OnFail()
	{
		Controls.SetActive (false);
		
		GameDialogs_racing625.instance.Dia_Failed ();
	}

	public void OnTimeUp()
	{
		Controls.SetActive (false);
		
		GameDialogs_racing625.instance.Dia_TimesUp ();
	}

	public void OnSuccess()
	{
		// Disables every AudioSource on the object tagged Player, so its sounds stop under the
		// success dialog.
		snd = GameObject.FindWithTag ("Player").GetComponents<AudioSource>();
		foreach (AudioSource s in snd)
		{
			s.enabled = false;
		}
		GameDialogs_racing625.instance.Dia_Success ();
		// GetInt returns 0 for a missing key; for example, at build index 3 with a stored value of
		// 2, 2 < 4, so 3 is saved; with a stored value of 4, nothing changes.
		if (PlayerPrefs.GetInt ("LevelOpen") < Application.loadedLevel + 1) 
		{
			PlayerPrefs.SetInt ("LevelOpen", (Application.loadedLevel));
		}
	}
	public void OnSuccessAfter()
	{
		Controls.SetActive (false);
		// Controls vanish at once, and the success dialog follows five scaled seconds later.
		Invoke("OnSuccess",5);
	}

	public void OnRated()
	{
		AGameUtils.rateUsLink();

	}
	public void OnLater()
	{
		GameDialogs_racing625.instance.RateUsPanel.SetActive (false);
		OnSuccess ();
		// Counts how many times the rating prompt was put off, starting from 0 when the key is
		// missing.
		PlayerPrefs.SetInt ("RateSeen", PlayerPrefs.GetInt ("RateSeen", 0) + 1);

	}

	public void OnSuccessRate()
	{
		GameDialogs_racing625.instance.Dia_Rate ();
	}

    public void OnTapPause()
    {
		Controls.SetActive (false);
        Time.timeScale = 0;

        GameDialogs_racing625.instance.Dia_Paused();
		// An interstitial ad is requested as the pause dialog opens.
		MoPubAds.showAd (MoPubAds._interstitialOnSelectionId);
    }

    public void OnTapResume()
    {
		if (AdsManagerMainMenu.big_bannerView != null) 
		{
			AdsManagerMainMenu.instance.hide_Big_banner ();
		}
		Time.timeScale = 1;
		AdsManagerMainMenu.instance.request_smart_banner();
        GameDialogs_racing625.instance.Dia_Resume();
    }

    public void OnTapRestart()
    {
		if (AdsManagerMainMenu.big_bannerView != null) 
		{
			AdsManagerMainMenu.instance.hide_Big_banner ();
		}

		     // Time.timeScale persists across scene loads, so it is reset to 1 before leaving a
		     // paused game.
		     Time.timeScale = 1;
			GameDialogs_racing625.instance.Btn_Restart();
		SceneManager.LoadSceneAsync(SceneManager.GetActiveScene().name);
	}

    public void OnTapMain()
    {
		if (AdsManagerMainMenu.big_bannerView != null) 
		{
			AdsManagerMainMenu.instance.hide_Big_banner ();
		}
		GameDialogs_racing625.instance.Btn_Main();
		Time.timeScale = 1;
        // Loads the scene at build index 4.
        SceneManager.LoadScene(4);
	}

	public void OnTapNext()
	{
		if (AdsManagerMainMenu.big_bannerView != null) 
		{
			AdsManagerMainMenu.instance.hide_Big_banner ();
		}

		GameDialogs_racing625.instance.Btn_Next();
		// The index wraps to 0 once it reaches 9 or more; in both branches the active scene is
		// reloaded by name.
		if (GlobalScripts.CurrLevelIndex >= 9)
		{
			GlobalScripts.CurrLevelIndex = 0;
			SceneManager.LoadScene(SceneManager.GetActiveScene().name);
		}
		else
		{	
			SceneManager.LoadScene(SceneManager.GetActiveScene().name);
		}
	}
    void OnApplicationQuit()
    {
        PlayerPrefs.SetInt("InventoryStoredToLoad", 1);
    }

}
