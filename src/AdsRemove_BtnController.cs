/*
 * Hides this button when Elnovexlocal.Ads_purchase is already set at Awake.
 */
using UnityEngine;

public class AdsRemove_BtnController : MonoBehaviour {

    // Use this for initialization
    void Awake()
    {
        if (Elnovexlocal.Ads_purchase)
        {
            gameObject.SetActive(false);
        }
    }

    void Start() {

    }

    public void buyAds() {
        // buyAds only resets the shared static adcount to zero.
        AdsMainManagerController.adcount = 0;
    }
}
