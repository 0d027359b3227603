/*
 * Steps through a five-state view cycle each time SwitchCamera is called. States 0 to 3 keep the
 * RCC_Camera object active, hide the touch image and select that camera mode by number, while
 * state 4 deactivates the camera object and shows and animates the touch image instead. CamIndex
 * starts at 0, so the first call moves to state 1.
 */
using UnityEngine;
using UnityEngine.UI;
public class InGameCameraHandling : MonoBehaviour {

	public static InGameCameraHandling instance;
	public RCC_Camera MainCam;
	public GameObject TouchImg;
	int CamIndex;
	void Awake()
	{
		instance = this;
	}


	public void SwitchCamera()
	{
		CamIndex++;
		// For example, a call made in state 4 raises the index to 5, which wraps back to 0.
		if (CamIndex >= 5)
			CamIndex = 0;
		switch (CamIndex)
		{
		case 0:
			MainCam.gameObject.SetActive(true);
			TouchImg.GetComponent<Image>().enabled = false;
			TouchImg.GetComponent<Animator>().enabled = false;

			MainCam.ChangeCamera(0);
			break;
		case 1:
			MainCam.gameObject.SetActive(true);
			TouchImg.GetComponent<Image>().enabled = false;
			TouchImg.GetComponent<Animator>().enabled = false;

			MainCam.ChangeCamera(1);
			break;
		case 2:
			MainCam.gameObject.SetActive(true);
			TouchImg.GetComponent<Image>().enabled = false;
			TouchImg.GetComponent<Animator>().enabled = false;

			MainCam.ChangeCamera(2);
			break;
		case 3:
			MainCam.gameObject.SetActive(true);
			TouchImg.GetComponent<Image>().enabled = false;
			TouchImg.GetComponent<Animator>().enabled = false;

			MainCam.ChangeCamera(3);
			break;
		case 4:
			MainCam.gameObject.SetActive(false);
			TouchImg.GetComponent<Image>().enabled = true;
			TouchImg.GetComponent<Animator>().enabled = true;
			// The "PlayIt" trigger starts the touch image's animation each time state 4 is
			// entered.
			TouchImg.GetComponent<Animator>().SetTrigger("PlayIt");


			break;
		}
	}
}
