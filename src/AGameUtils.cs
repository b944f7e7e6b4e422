using UnityEngine;

/// <summary>
/// Store links: this app's page and the list of the maker's apps.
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
