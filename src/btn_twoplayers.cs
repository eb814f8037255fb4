/*
 * Starts the two-player duel from the main menu: it plays the click sound and the menu exit
 * animation, queues QuickPlay as the next menu and turns duel mode on.
 */
using UnityEngine;
using Prime31;

public class btn_twoplayers : MonoBehaviour {
	/// <summary>
	/// Blocks repeat presses until the object is enabled again.
	/// </summary>
	private bool pressed;
	void OnEnable()
	{
		this.pressed = false;
	}
	public void twoplayers()
	{
		if(pressed == false)
		{
		FlurryAnalytics.logEvent ("btn_twoplayers");
		this.pressed = true;
		Sounds.manager.GetComponent<Sounds>().PlayOnce(Sounds.manager.GetComponents<AudioSource>() [0]);
		Refs.Instance.MainMenu.GetComponent<blinkPrevention>().secondTitle.sprite = Refs.Instance.MainMenu.GetComponent<blinkPrevention>().player2;
		Refs.Instance.MainMenu.GetComponent<Animator>().Play("MenuMainDisappear", -1, 0f);
		MenuAnimationsController.next = "QuickPlay";
		playNext.current = "MainMenu";
		Tags.worldcup = false;
		Refs.Instance.gameControllerOBJ.GetComponent<KeepersMove>().duel = true;
		AMenu.mInstance.showInterstitial (2, 1);
		}
	}
}
