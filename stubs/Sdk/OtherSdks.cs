// Stand-ins for the rest of what the first commit's files name from outside: types of the Google
// Mobile Ads and Chartboost SDKs, and the AOT and P31RestKit.Helper namespaces. Names only; the
// scripts call nothing on them.
using System;

namespace GoogleMobileAds.Api
{
	public class AdFailedToLoadEventArgs : EventArgs { }
	public class CustomNativeEventArgs : EventArgs { }
	public class AdSize { }
	public class AdRequest { }
}

namespace ChartboostSDK
{
	public class Chartboost { }
}

namespace AOT
{
	[AttributeUsage(AttributeTargets.Method)]
	public sealed class MonoPInvokeCallbackAttribute : Attribute
	{
		public MonoPInvokeCallbackAttribute(Type type) { }
	}
}

namespace P31RestKit.Helper
{
	static class NamespaceMarker { }
}
