/*
 * Pauses time and mutes the "CB"-tagged audio while a Heyzap interstitial shows, then restores
 * time and unmutes on hide, unless the saved "mute" preference is above zero.
 */
using UnityEngine;
using Heyzap;
using Prime31;
using System.Collections.Generic;

public class AdsManager : MonoBehaviour
{

	private HZInterstitialAd.AdDisplayListener listener = delegate(string adState, string adTag)
	{
		if (adState.Equals("show") == true)
		{
			Time.timeScale = 0;
			GameObject.FindGameObjectWithTag ("CB").GetComponent <AudioSource>().mute = true;
		}
		if (adState.Equals("hide") == true)
		{
			Time.timeScale = 1;
			if (PlayerPrefs.GetInt ("mute") <= 0) {
				GameObject.FindGameObjectWithTag ("CB").GetComponent <AudioSource>().mute = false;
			}
		}
	};

	public static int skaitliukas;
	public static string _interstitialAdUnit;
	public static List<GoogleSkuInfo> skus;


	void Awake()
	{
		Application.targetFrameRate = 60;
		AMenu.debugRaycast = true;
	}

	void Start()
	{
		skaitliukas = 0;
		// The pause and mute only happen for ads shown after this registration runs.
		HZInterstitialAd.SetDisplayListener(listener);
	}

	public static void showInterstitial()
	{
		HZInterstitialAd.Show();
	}
}
