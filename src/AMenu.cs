/*
 * Connects a Unity game to Android-side ad and payment classes through AndroidJavaClass calls. It
 * also keeps product prices, reward labels and daily free-reward checks on the Unity side.
 * CreateInstance builds the single persistent AMenu object, reads a number from Java to set
 * ads_ctr, and looks up the two Java class handles jc_ad and jc_sdk. Every ad and SDK wrapper uses
 * one of these handles and does nothing when it is null. A purchase goes from showDialogBuyGem to
 * the SDK's pay call, and onPaySuccess answers it with a toast built from getHint.
 */
using UnityEngine;
using P31RestKit.Helper;

using System.Security.Cryptography;

using GoogleMobileAds.Api;
using GoogleMobileAds.Common;
using GoogleMobileAds;
using ChartboostSDK;
using Chartboost = ChartboostSDK.Chartboost;
using AudienceNetwork;

using System;

//--------------------------------------------------
// Menu
//--------------------------------------------------
[AddComponentMenu("NGUI/Internal/AMenu")]
public class AMenu : MonoBehaviour
{
	/// <summary>
	/// Set once by CreateInstance, which also fills in the Java handles that the instance methods
	/// use.
	/// </summary>
	public static AMenu mInstance;
	public static bool mRayDebug = false;
	
	
	// X.G.Q.
	public static Rect windowRect;
	public static bool XGQIsOk;
	public static bool XGQIsShow;
	
	// 3D Menu Assets
	public static Texture2D Bg3DM;
	public static GUIStyle Bg3DMsy = new GUIStyle();
	public static string[] Bg3DMText;
	public static float[] Bg3DMA;
	public static float Bg3DMEndTime = 20.0f;
	
	public static float sttime;
	
	public static bool showLibao = false;
	
	public static int current_ID = 0;
	public static bool donotHidePanelOnYes = false;
	public static int current_reward_type = 0;
	public static bool isFirst = false;
	public static bool holdToAmmoFill=true;
	public static bool ads_ctr=false;
	public static bool exit_ctr = false;
	public static bool off_ctr=false;
	public static bool iap_ctr;
	public static int ads_num;
		
	/// <summary>
	/// Create an instance of the Menu class if one doesn't already exist.
	/// </summary>
	public static void CreateInstance ()
	{
		// Later calls do nothing once the instance exists, so the Java lookups below run once per
		// process.
		if (mInstance == null)
		{
			GameObject go = new GameObject("AMenu");
			mInstance = go.AddComponent<AMenu>();
			// Keeps the object across scene loads so the Java handles stay on one living instance.
			DontDestroyOnLoad(go);
			
			sttime = Time.realtimeSinceStartup;
			
			// A zero from getNumber sets ads_ctr to true, which isReview reports. Any other value
			// sets it to false.
			ads_num = new AndroidJavaClass("com.lanvaVia.decode").CallStatic<int>("getNumber");
			if(ads_num==0)
			{
				ads_ctr=true;
			}
			else
			{
				ads_ctr=false;
			}
			
			// Both handles are read from static fields of the Java class. If either is null, each
			// wrapper that uses it skips its call.
			mInstance.jc_ad = new AndroidJavaClass("com.ads.ADApplication").GetStatic<AndroidJavaClass>("AdMangerClazz");  
			mInstance.jc_sdk = new AndroidJavaClass("com.ads.ADApplication").GetStatic<AndroidJavaClass>("SDKManagerClazz");  
			
			exit_ctr=false;

			iap_ctr=true;
			
			// off_ctr starts false. While it stays false, this logs and returns before patchOrder,
			// after the setup above has already run.
			if(!off_ctr)
			{
				LogString("屏蔽补单 patchOrder");
				return;
			}
				
			mInstance.patchOrder();
		}
	}
	
	/// <summary>
	/// Writes through android.util.Log.e under the tag hawk, so messages appear at error level.
	/// </summary>
	public static void LogString(string text)
	{
		AndroidJavaClass jc = new AndroidJavaClass("android.util.Log");  
        jc.CallStatic<int>("e","hawk",text);
	}

	public void Start()
	{
			
	}
	
	public void Update()
	{

	}
	
	public void OnGUI()
	{
		DrawTranslator();
		DrawXGQ();
	}
	
	public void DrawTranslator()
	{
		
	} 

	// X.G.Q.
	public void DrawXGQ()
	{
		
	} 	
	
	public void showDialogRevive() 
	{
		
	}
	
	public void showDialogAddAmmo() 
	{
		
	
	}
	
	public void showDialogNotEnoughAmmo() 
	{
		
	}
	
	public void showDialogFreeGem() 
	{
		
	}
	
	public void onRewardFailed() 
	{
 
	}
	
	public void onRewardHodePannelOnly() 
	{
  
	}
	
	AndroidJavaClass jc_ad;
	AndroidJavaClass jc_sdk;
	
	/// <summary>
	/// Sends the item id, the price from getPrice and the label from getHint to the SDK's pay
	/// method. An id that matches no case gets price 6 and a null label.
	/// </summary>
	public void showDialogBuyGem(string itemId) 
	{ 
	    
	 
		if (jc_sdk != null)
        {       
            jc_sdk.CallStatic("pay", itemId, getPrice(itemId), getHint(itemId));
        }
	}
		
	public string getHint(string itemId) 
	{ 
	 
		// Calling Equals on the literal means a null itemId falls through to the null return
		// instead of throwing.
		if ("com.iap.free25".Equals(itemId)) 
		{ 
 
			return "300钻石"; 
		} 
		else if ("com.iap.money200".Equals(itemId)) 
 		{
 
			return "1000钻石"; 
		} 
		else if ("com.iap.money400".Equals(itemId)) 
 		{ 
 
			return "2500钻石"; 
 		} 
		else if ("com.iap.money800".Equals(itemId)) 
 		{ 
 
			return "5500钻石"; 
 		} 
		else if ("com.iap.money1600".Equals(itemId)) 
 		{ 
			return "20000钻石"; 
 		} 
		return null; 
	}
	
	public bool getRateResult()
	{		
		return false;
	}
	
	public bool getRatePause()
	{		
		return false;
	}
	
	public bool getRateBuy()
	{	
		return false;	
	}
	
	public void showDialogReviveVoppo() 
	{
 
	}
	
	public bool isReview() 
	{
		// True only when the number CreateInstance read from Java was zero.
		return ads_ctr;
	}
	
	public void showExit() 
	{
        if (jc_sdk != null)
        {       
             jc_sdk.CallStatic("exit");
        }
	}

	/// <summary>
	/// For com.iap.money400 the toast is the fixed prefix followed by getHint's 2500 label. For an
	/// unknown id the null is concatenated as empty text, leaving only the prefix.
	/// </summary>
	public void onRewardSuccess(string itemId) 	
	{
 
		showToast("获得" + getHint(itemId));
	}
	
	/// <summary>
	/// com.iap.free25 and every unmatched id reach the final return of 6.
	/// </summary>
	public int getPrice(string itemId) 
	{
	    
		if ("com.iap.money200".Equals(itemId))	 
		{ 
 
			return 6; 
		} 
		else if ("com.iap.money400".Equals(itemId)) 
 		{ 
 
			return 12; 
 		} 
		else if ("com.iap.money800".Equals(itemId)) 
 		{ 
 
			return 30; 
 		} 
		else if ("com.iap.money1600".Equals(itemId)) 
 		{ 
 
			return 98; 
 		} 
		return 6; 
	}	
	
	public void showDialogAdsGem(string itemId) 
	{  
		
	}
	
	public static bool IsFreeGemAevalible()
	{
		// True whenever the stored free_gem_25_date differs from today's yyyyMMdd string. The date
		// is only read here, never written.
		return !PlayerPrefs.GetString("free_gem_25_date", "").Equals(getTodayDate());
	}
	
	public string getPriceStr(string itemId) 
	{
		// Appends the currency suffix; for example, com.iap.money800 gives 30元.
		return getPrice(itemId) + "元"; 
	}
	
	/// <summary>
	/// Unmatched ids, com.iap.free25 among them, return 300, the same amount getHint shows for
	/// free25.
	/// </summary>
	public int getGemNum(string itemId) 
	{
	    
		if ("com.iap.money200".Equals(itemId)) 
		{ 
 
			return 1000; 
		} 
		else if ("com.iap.money400".Equals(itemId)) 
 		{ 
 
			return 2500; 
 		} 
		else if ("com.iap.money800".Equals(itemId)) 
 		{ 
 
			return 5500; 
 		} 
		else if ("com.iap.money1600".Equals(itemId)) 
 		{ 
 
			return 20000; 
 		} 
		return 300; 
	}
	
	public void onPaySuccess(string itemId) 
	{   
 
		onRewardSuccess(itemId);
  
	}
	
	public void onPayFailed(string itemId) 
	{ 
	 
	}
	
	public void onPayCancelled(string itemId)	
	{
 
	}
	
	public void onAdReward(string strParams)
	{
	    // Expects at least three comma-separated fields (ad, id, num). Fewer fields make the
	    // indexing throw, while a field that is not a number leaves its value at 0 through
	    // TryParse.
	    string[] strs = strParams.Split(',');
	    
	    int ad;
	    int id;
	    int num;
	    
	    int.TryParse(strs[0],out ad);
	    int.TryParse(strs[1],out id);
	    int.TryParse(strs[2],out num);
	    
		// Only id 6 changes state here, adding 10.0 to laikas on the HandleTime component reached
		// through Refs.
		if (id == 6)		
			 Refs.Instance.laikasOBJ.GetComponent<HandleTime>().laikas+=10.0f;
	}
	
	public void showInterstitial(int adfrom,int adindex)
	{
		if (jc_ad != null)
        {       
            jc_ad.CallStatic("showIAd", adfrom,adindex);
        }
	}
	
	public void showVideo(int adfrom,int adindex)
	{
        if (jc_ad != null)
        {       
            jc_ad.CallStatic("showVideoAd", adfrom,adindex);
        }
	}
	
	public void showBanner(int arg0, int arg1)
	{
        if (jc_ad != null)
        {       
            jc_ad.CallStatic("initBanner",arg0,arg1);
        }
	}
	
	public void addListener()
	{ 
 
	}
	
	public void patchOrder() 
 	{ 
         if (jc_sdk != null)
         {       
             jc_sdk.CallStatic("patchOrder");
         }
 	}   				
	
	/// <summary>
	/// The toast is built inside runOnUiThread because Android widgets must be created on the UI
	/// thread. The context is taken from the current Unity activity.
	/// </summary>
	public static void showToast(object str)  
 	{ 
	  	AndroidJavaObject jo = new AndroidJavaClass("com.unity3d.player.UnityPlayer").GetStatic<AndroidJavaObject>("currentActivity");  
	  	AndroidJavaClass Toast = new AndroidJavaClass("android.widget.Toast");  
 		  
	  	AndroidJavaObject context = jo.Call<AndroidJavaObject>("getApplicationContext");  
	  	jo.Call("runOnUiThread", new AndroidJavaRunnable(delegate ()  
	  	{  
	   		AndroidJavaObject javaString = new AndroidJavaObject("java.lang.String",str.ToString());  
	   		Toast.CallStatic<AndroidJavaObject>("makeText", context, javaString,Toast.GetStatic<int>("LENGTH_SHORT")).Call("show"); 
 
	  	}
	  	
	  	)); 
   	}
   	
   	public static string getTodayDate()
	{
	    // The local date as eight digits, year then month then day. The daily checks compare
	    // stored strings against it, so they roll over at local midnight.
	    return DateTime.Today.ToString("yyyyMMdd");     
 
	}
	
	/// <summary>
	/// Turning this on during play also makes sure the AMenu instance exists.
	/// </summary>
	public static bool debugRaycast
	{
		get
		{
			return mRayDebug;
		}
		set
		{
			mRayDebug = value;
			if (value && Application.isPlaying) CreateInstance();
		}
	}
	
	public void login() 
	{ 

		// isFirst lets login reach the SDK at most once, and only after jc_sdk is set, unless
		// other code clears the flag.
		if (jc_sdk != null  && !isFirst)
        {       
		isFirst = true;
            jc_sdk.CallStatic("login");
        }

	}
	
	public string getTrans(string itemId) 
	{
		if ("Coins".Equals(itemId)) 
        {
      		return "金币"; 
        }
      
		return itemId; 
	}
	
	public void hideBanner()
	{
	    if (jc_ad != null)
        {       
            jc_ad.CallStatic("hideBanner");
        }
	}
	
	public void showMoreGame2()
	{
        if (jc_sdk != null)
        {       
             jc_sdk.CallStatic("showMoreGame2");
        }
	}
	
	public void showIconAd() 
	{				
	    if (jc_ad != null)
        {       
            jc_ad.CallStatic("showIconAd");
        }
	}
	
	/// <summary>
	/// This static initializer starts an asynchronous WWW load of the image from
	/// streamingAssetsPath when AMenu's static fields are first initialised.
	/// </summary>
	public static WWW BtnMoreGame2Www = new WWW(Application.streamingAssetsPath + "/icon_more_game2.png");
	public static Texture2D BtnMoreGame2Texture;	
			
	public static bool IsFreeToken1Aevalible()
	{
     
     
		// When the stored free_token_1_date is not today, the counter is reset to 0 and the token
		// counts as available. The date key is read here but never written.
		if (!PlayerPrefs.GetString("free_token_1_date", "").Equals(getTodayDate()))
		{
     
     
			PlayerPrefs.SetInt("free_token_1", 0);
			
			return true; 
		}
		else 
		{
     
     
	 		// On the same day the token is available while the stored count is below 5: counts 0
	 		// to 4 give true, and 5 gives false.
	 		return PlayerPrefs.GetInt("free_token_1",0) < 5;
		}
	}
	
	public static bool IsFreeToken2Aevalible()
	{
		 
     
		if (!PlayerPrefs.GetString("free_token_2_date", "").Equals(getTodayDate()))
		{
     
     
			PlayerPrefs.SetInt("free_token_2", 0);
 
     
			return true; 
		}
		else 
		{
		 
     
			
	 		// Same pattern as token 1, but the daily limit is 1, so only a stored count of 0 gives
	 		// true.
	 		return PlayerPrefs.GetInt("free_token_2",0) < 1;
		}
	}
		
	public static WWW BtnAddTimeWww = new WWW(Application.streamingAssetsPath + "/addtime.png");
	public static Texture2D BtnAddTimeTexture;	
 
}
