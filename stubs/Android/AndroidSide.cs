// Stand-in for the app's Android side, the host's half of AMenu: the channel's ads number, the ad
// and SDK managers, Log, the current activity, Toast and java.lang.String. Each call prints a line;
// answers go back to the scripts as UnitySendMessage does, on the next frame. Billing (pay) always
// answers unpaid.
using System.Collections.Generic;
using UnityEngine;

namespace StandIn.Android
{
	public static class JavaClasses
	{
		static readonly Dictionary<string, System.Type> byName = new Dictionary<string, System.Type>
		{
			{ "com.lanvaVia.decode", typeof(Decode) },
			{ "com.ads.ADApplication", typeof(ADApplication) },
			{ "android.util.Log", typeof(Log) },
			{ "com.unity3d.player.UnityPlayer", typeof(UnityPlayer) },
			{ "android.widget.Toast", typeof(Toast) },
			{ "java.lang.String", typeof(JavaString) },
		};
		public static System.Type Find(string className)
		{
			System.Type t;
			if (!byName.TryGetValue(className, out t)) throw new System.TypeLoadException("java class not found: " + className);
			return t;
		}

		// UnitySendMessage: a SendMessage to the object of that name, delivered on the next frame.
		public static void UnitySendMessage(string objectName, string methodName, string message)
		{
			Engine.Post(() =>
			{
				GameObject go = GameObject.Find(objectName);
				if (go != null) go.SendMessage(methodName, message);
			});
		}
	}

	public static class Decode
	{
		/// <summary>The channel's ads number; 0 lets AMenu show ads.</summary>
		public static int Number;
		public static int getNumber() { return Number; }
	}

	public static class ADApplication
	{
		public static readonly System.Type AdMangerClazz = typeof(AdManager);
		public static readonly System.Type SDKManagerClazz = typeof(SDKManager);
	}

	public static class AdManager
	{
		public static void showIAd(int adfrom, int adindex) { Engine.Print("android: showIAd " + adfrom + "," + adindex); }

		// The video plays through and its reward is reported back.
		public static void showVideoAd(int adfrom, int adindex)
		{
			Engine.Print("android: showVideoAd " + adfrom + "," + adindex);
			JavaClasses.UnitySendMessage("AMenu", "onAdReward", adindex + "," + adfrom + ",1");
		}
		public static void initBanner(int arg0, int arg1) { Engine.Print("android: initBanner " + arg0 + "," + arg1); }
		public static void hideBanner() { Engine.Print("android: hideBanner"); }
		public static void showIconAd() { Engine.Print("android: showIconAd"); }
	}

	public static class SDKManager
	{
		public static void pay(string item, int price, string hint)
		{
			Engine.Print("android: pay " + item + "," + price + "," + hint);
			JavaClasses.UnitySendMessage("AMenu", "onPayFailed", item);
		}
		public static void exit() { Engine.Print("android: exit"); }
		public static void login() { Engine.Print("android: login"); }
		public static void patchOrder() { Engine.Print("android: patchOrder"); }
		public static void showMoreGame2() { Engine.Print("android: showMoreGame2"); }
	}

	public static class Log
	{
		public static int e(string tag, string msg)
		{
			Engine.Print("E/" + tag + ": " + msg);
			return 0;
		}
	}

	public class Context { }

	public class Activity
	{
		readonly Context context = new Context();
		public Context getApplicationContext() { return context; }
		public void runOnUiThread(AndroidJavaRunnable runnable) { runnable(); }
	}

	public static class UnityPlayer
	{
		public static readonly Activity currentActivity = new Activity();
	}

	public class Toast
	{
		public static readonly int LENGTH_SHORT = 0;
		readonly string text;
		Toast(string text) { this.text = text; }
		public static Toast makeText(Context context, JavaString text, int duration) { return new Toast(text.ToString()); }
		public void show() { Engine.Print("toast: " + text); }
	}

	public class JavaString
	{
		readonly string value;
		public JavaString(string value) { this.value = value; }
		public override string ToString() { return value; }
	}
}
