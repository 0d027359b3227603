/*
 * Handles main-menu buttons, each of which plays buttonSound through this object's AudioSource.
 * Play and Continue load the scene at the next build index, FeedBack and moreapps open external
 * links, and ButtonYes quits the application. Exit shows an interstitial ad and hides the play,
 * feedback and exit buttons and the player object behind the exit dialog; ButtonNo reverses this,
 * hides the big banner when one exists and loads a banner ad.
 */
using UnityEngine;
using UnityEngine.UI;
public class MainMenu_racing625 : MonoBehaviour {
	private AndroidJavaClass exitClass;
	private AndroidJavaObject exitClassObject;
	public GameObject dialogexit;
	public GameObject play;
	public GameObject ContinueBtn;
	public GameObject feedback;
	public GameObject exitbt;
	public GameObject playerobj1;
	public static bool ads;
	/// <summary>
	/// The static flags keep their values across scene loads for the whole session.
	/// </summary>
	public static bool mainmenufirst=true;
	public static bool adsalternative=true;
	public AudioClip buttonSound;
	bool Exitadd;
	void Awake()
	{
	}
	public void Play()
	{
		GetComponent<AudioSource> ().PlayOneShot (buttonSound);
		// Relies on the build order: the scene after the menu is the one that gets loaded.
		Application.LoadLevel(Application.loadedLevel + 1);
	}
	public void Continue()
	{
		GetComponent<AudioSource> ().PlayOneShot (buttonSound);
		if(mainmenufirst)
		{
			// Because the flag is static, clearing it here holds on later visits to the menu.
			mainmenufirst=false;
		}

		Application.LoadLevel(Application.loadedLevel+1);
		
	}
	public void FeedBack()
	{
		GetComponent<AudioSource> ().PlayOneShot (buttonSound);
			AGameUtils.rateUsLink();
	
	}
	public void mopubrewardedvideo()
	{
	}
	public void Exit()
	{
		GetComponent<AudioSource> ().PlayOneShot (buttonSound);
		// The ad is requested before the exit dialog replaces the menu buttons.
		MoPubAds.showAd (MoPubAds._interstitialOnExit);
		dialogexit.SetActive (true);
		play.SetActive (false);
		feedback.SetActive (false);
		exitbt.SetActive (false);

		playerobj1.SetActive (false);
	}
	public void ButtonYes()
	{

		GetComponent<AudioSource> ().PlayOneShot (buttonSound);
		// Application.Quit has no effect when the game runs in the editor.
		Application.Quit();
	}
	public void moreapps()
	{
		GetComponent<AudioSource> ().PlayOneShot (buttonSound);

		AGameUtils.moreAppsLink();
	}

	public void ButtonNo()
	{
		if (AdsManagerMainMenu.big_bannerView != null) 
		{
			AdsManagerMainMenu.instance.hide_Big_banner ();
		}
		// A banner is loaded again on return to the menu, after any big banner has been hidden.
		AdsMainManagerController.instance.Load_Banner_Ad();
		GetComponent<AudioSource> ().PlayOneShot (buttonSound);
		dialogexit.SetActive (false);
		play.SetActive (true);
		feedback.SetActive (true);
		exitbt.SetActive (true);

		playerobj1.SetActive (true);
	}
	// Use this for initialization
	void Start () {
		Exitadd = false;
	}
	public Text gamename;
}
