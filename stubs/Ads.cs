// Stand-ins for the game's ad services (MoPubAds, AdsManagerMainMenu, AdsMainManagerController).
// They show nothing and only log each call; no banner view ever exists.
using UnityEngine;

public static class MoPubAds
{
    public const string _interstitialOnGpEndId = "interstitialOnGpEnd";
    public const string _interstitialOnSelectionId = "interstitialOnSelection";
    public const string _interstitialOnExit = "interstitialOnExit";

    public static void showAd(string adUnitId) { Debug.Log("[ads stand-in] showAd " + adUnitId + ": nothing shown"); }
}

public class AdsManagerMainMenu
{
    public static readonly AdsManagerMainMenu instance = new AdsManagerMainMenu();
    public static object big_bannerView;

    public void hide_Big_banner() { Debug.Log("[ads stand-in] hide_Big_banner"); }
    public void request_smart_banner() { Debug.Log("[ads stand-in] request_smart_banner: nothing shown"); }
}

public class AdsMainManagerController
{
    public static readonly AdsMainManagerController instance = new AdsMainManagerController();
    public static int adcount;

    public void Load_Banner_Ad() { Debug.Log("[ads stand-in] Load_Banner_Ad: nothing shown"); }
}
