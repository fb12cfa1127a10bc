// Stand-in for the AdMob ad plug-in's adapter, an ad service that is not here: it writes to the log
// what it would show, and shows nothing once the store's REMOVE_ADS purchase has set "RemoveAds" to 1.
using UnityEngine;

public sealed class AdmobAdapter
{
	public static readonly AdmobAdapter Instance = new AdmobAdapter();

	void Show(string what)
	{
		if (PlayerPrefs.GetInt("RemoveAds") != 1)
			Debug.Log("Admob: " + what);
	}

	public void ShowInterstitial() { Show("interstitial shown"); }
	public void ShowBanner() { Show("banner shown"); }
	public void HideBanner() { Show("banner hidden"); }
}
