using UnityEngine;

/// <summary>
/// Opens the store pages of this game and of its publisher.
/// </summary>
public static class AGameUtils
{
	public static void rateUsLink()
	{
		Application.OpenURL("market://details?id=" + Application.identifier);
	}

	public static void moreAppsLink()
	{
		Application.OpenURL("market://search?q=pub:" + Application.companyName);
	}
}
