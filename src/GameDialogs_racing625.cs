/*
 * Runs the in-level dialog panels. Awake publishes this component as a static instance. The Dia_
 * methods show the success, failure, pause, player-choice and times-up panels and hide the
 * controls through ClearUI. ShowUI and the resume and button handlers bring the controls back.
 * Those dialogs freeze the game by setting Time.timeScale to 0, and the resume and button handlers
 * set it back to 1. Success and failure share the diaCalled guard, so only the first of them runs
 * in a scene, and success also writes progress to PlayerPrefs.
 */
using UnityEngine;
using UnityEngine.SceneManagement;


public class GameDialogs_racing625 : MonoBehaviour
{

    public static bool rateUsFlag;

    public GameObject successPanel, failedPanel, pausedPanel, GameControls, RateUsPanel, PlayerPanel, TimesUpPanel;

    public static bool isGameOver;
    public static GameDialogs_racing625 instance = null;

    public static bool ads;

    public GameObject PauseBtn;
    public GameObject mobileControls;

    public AudioClip lvlComplete, lvlFail, buttonSound;

    /// <summary>
    /// Set by whichever of Dia_Success or Dia_Failed runs first; Start clears it on each scene
    /// load.
    /// </summary>
    bool diaCalled;
    bool levelStart;
    /// <summary>
    /// Assigned in Awake so other scripts can reach the instance from their own Start.
    /// </summary>
    void Awake()
    {
        instance = this;
    }

    // Use this for initialization
    void Start()
    {
        isGameOver = false;
        diaCalled = false;
        levelStart = false;
        rateUsFlag = false;
    }

    /// <summary>
    /// mobileControls and GameControls are optional and null-checked, but PauseBtn must be
    /// assigned.
    /// </summary>
    public void ClearUI()
    {
        if (mobileControls != null)
        {
            mobileControls.SetActive(false);
        }
        PauseBtn.SetActive(false);
        if (GameControls != null)
        {
            GameControls.SetActive(false);
        }
    }
    public void ShowUI()
    {
        if (mobileControls != null)
        {
            mobileControls.SetActive(true);
        }
        PauseBtn.SetActive(true);
        if (GameControls != null)
        {
            GameControls.SetActive(true);
        }
    }
    public void PlayGame()
    {

    }
    public void HideBanner()
    {

    }
    /// <summary>
    /// Shows the MoPubAds interstitial for the gameplay-end id; called on success, failure and
    /// times up.
    /// </summary>
    public void ShowAdd()
    {
        MoPubAds.showAd(MoPubAds._interstitialOnGpEndId); 
    }

    public void Dia_Success()
    {

        // Runs outside the guard, so it is reset on every call, repeats included.
        PlayerPrefs.SetInt("InventoryStoredToLoad", 0);

        if (!diaCalled)
        { 

            diaCalled = true;
            isGameOver = true;
 ClearUI();


            GetComponent<AudioSource>().PlayOneShot(lvlComplete);

            successPanel.SetActive(true);
            ShowAdd();
            // Incremented before the unlock checks, so they compare against the next level.
            // Example: index 2 becomes 3, and a stored Playerselect1 of 3 or less becomes 4.
            GlobalScripts.CurrLevelIndex++;
            Debug.Log("CuurLevel: " + GlobalScripts.CurrLevelIndex);
			if(GlobalScripts.CurrLevelIndex >=PlayerPrefs.GetInt ("Playerselect1")){
				
				PlayerPrefs.SetInt ("Playerselect1", (GlobalScripts.CurrLevelIndex+1));
			}


            // Defaults to 4 and rises by one per win. Example: CurrLevelIndex 5 gives 4 < 6, so
            // the value becomes 5.
            if (PlayerPrefs.GetInt("UnlockedHorse",4) < (GlobalScripts.CurrLevelIndex + 1))
            {
                PlayerPrefs.SetInt("UnlockedHorse", (PlayerPrefs.GetInt("UnlockedHorse", 4) + 1));
            }


            if (GlobalScripts.CurrLevelIndex >= PlayerPrefs.GetInt("Tank1"))
            {
                
                    PlayerPrefs.SetInt("Tank1", (GlobalScripts.CurrLevelIndex + 1));

                
            }
            if (PlayerPrefs.GetInt("LevelOpen",4) < SceneManager.GetActiveScene().buildIndex + 1)
            {
                
                        PlayerPrefs.SetInt("LevelOpen", SceneManager.GetActiveScene().buildIndex + 4);

            }



            PauseBtn.SetActive(false);

			Debug.Log(PlayerPrefs.GetInt("Cash"));

            if (rateUsFlag)            { rateUsFlag = false;           }
			// Stays frozen until Btn_Next or Btn_Restart sets the time scale back to 1.
			Time.timeScale = 0;
        }


    }
    /// <summary>
    /// Leaves Time.timeScale unchanged; Btn_Resume is the handler that restores it to 1.
    /// </summary>
    public void Dia_Resume()
    {
        GetComponent<AudioSource>().PlayOneShot(buttonSound);
        PauseBtn.SetActive(true);
        ShowUI();
        if (GameControls != null)
        {
            GameControls.SetActive(true);
        }
        pausedPanel.SetActive(false);
    }

    /// <summary>
    /// Undoes Dia_SelectPlayer, including its frozen time scale.
    /// </summary>
    public void Dia_ResumePlayerPanel()
    {
        Time.timeScale = 1;
        PauseBtn.SetActive(true);
    
        ShowUI();
        if (GameControls != null)
        {
            GameControls.SetActive(true);
        }
        PlayerPanel.SetActive(false);
    }

    public void Dia_Failed()
    {
        // Runs before the guard, so the camera's music stops on every call.
        if (Camera.main.GetComponent<AudioSource>() != null)
        {
            Camera.main.GetComponent<AudioSource>().Stop();
        }
        if (!diaCalled)
        {
            diaCalled = true;
            isGameOver = true;
            if (GetComponent<AudioSource>())
            {
                GetComponent<AudioSource>().PlayOneShot(lvlFail);
            }

            if (GameControls != null)
            {
                GameControls.SetActive(false);
            }
            ClearUI();
            failedPanel.SetActive(true);
            ShowAdd();

            PauseBtn.SetActive(false);
            Time.timeScale = 0;
        }
    }
    /// <summary>
    /// Not guarded by diaCalled, so it can open after a game-over panel.
    /// </summary>
    public void Dia_Paused()
    {
        if (GetComponent<AudioSource>())
        {
            GetComponent<AudioSource>().PlayOneShot(buttonSound);
        }
        Time.timeScale = 0;
        if (GameControls != null)
        {
            GameControls.SetActive(false);
        }
        pausedPanel.SetActive(true);
        ClearUI();
    }

    public void Dia_SelectPlayer()
    {
        Time.timeScale = 0;
        if (GameControls != null)
        {
            GameControls.SetActive(false);
        }
        PlayerPanel.SetActive(true);
        ClearUI();
    }
    /// <summary>
    /// Neither sets isGameOver nor diaCalled, so a later Dia_Success or Dia_Failed still runs;
    /// StopAllCoroutines affects only this component's coroutines.
    /// </summary>
    public void Dia_TimesUp()
    {
        PlayerPrefs.SetInt("InventoryStoredToLoad", 0);
        StopAllCoroutines();
        Time.timeScale = 0;
        if (GameControls != null)
        {
            GameControls.SetActive(false);
        }
        PauseBtn.SetActive(false);
        ClearUI();
        ShowAdd();
        TimesUpPanel.SetActive(true);
    }
    public void Dia_Rate()
    {
        RateUsPanel.SetActive(true);
    }
    public void Btn_Main()
    {
        if (GetComponent<AudioSource>())
        {
            GetComponent<AudioSource>().PlayOneShot(buttonSound);
        }
    }
    public void Btn_Restart()
    {
        PlayerPrefs.SetInt("InventoryStoredToLoad", 0);
        if (GetComponent<AudioSource>())
        {
            GetComponent<AudioSource>().PlayOneShot(buttonSound);
        }
        // Time.timeScale is global and survives scene loads, so it is reset here.
        Time.timeScale = 1;
    }
    public void Btn_Next()
    {
        Time.timeScale = 1;
        if (GetComponent<AudioSource>())
        {
            GetComponent<AudioSource>().PlayOneShot(buttonSound);
        }
    }
    public void Btn_Resume()
    {
        if (GetComponent<AudioSource>())
        {
            GetComponent<AudioSource>().PlayOneShot(buttonSound);
        }
        PauseBtn.SetActive(true);
        Time.timeScale = 1;
        ShowUI();

        if (GameObject.FindWithTag("MainCamera") != null)
        {
            if (GameObject.FindWithTag("MainCamera").GetComponent<AudioSource>() != null)
            {
                // AudioSource.Play restarts the camera's clip from the start, replacing music
                // stopped by Dia_Failed.
                GameObject.FindWithTag("MainCamera").GetComponent<AudioSource>().Play();
            }
        }
    }
}
