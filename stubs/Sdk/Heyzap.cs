// Stand-in for the Heyzap ad SDK's interstitial: a shown ad tells the display listener "show" at
// once and "hide" when it closes, on the next frame.
using StandIn;

namespace Heyzap
{
	public static class HZInterstitialAd
	{
		public delegate void AdDisplayListener(string adState, string adTag);
		static AdDisplayListener listener;

		public static void SetDisplayListener(AdDisplayListener displayListener) { listener = displayListener; }

		public static void Show()
		{
			Engine.Print("Heyzap: interstitial shown");
			AdDisplayListener shown = listener;
			if (shown == null) return;
			shown("show", "default");
			Engine.Post(() => shown("hide", "default"));
		}
	}
}
