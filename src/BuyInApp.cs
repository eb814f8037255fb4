/*
 * Plays a sound, logs a Flurry event, then starts a Google IAB purchase of the given product.
 */
using UnityEngine;

public class BuyInApp : MonoBehaviour {

	public void buyInApp(string id) {
		Sounds.manager.GetComponent<Sounds>().PlayOnce(Sounds.manager.GetComponents<AudioSource>() [0]);
		Prime31.FlurryAnalytics.logEvent("In-app buy phase");
		Prime31.GoogleIAB.purchaseProduct (id);
	}
}
