// Plain stand-in of the ad plug-in, the component on the scene's "Ads" object: shows no ad, logs
// each call and keeps whether the banner is up and how many interstitials were asked for.
using UnityEngine;

public class Ads : MonoBehaviour
{
	public bool bannerUp;
	public int interstitials;

	void showAdmobBanner()
	{
		bannerUp = true;
		Debug.Log("ads banner shown");
	}

	void HideAdmobbanner()
	{
		bannerUp = false;
		Debug.Log("ads banner hidden");
	}

	void AdmobInterstital()
	{
		interstitials++;
		Debug.Log("ads interstitial");
	}
}
