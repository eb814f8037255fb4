/*
 * Starts the world cup like btn_twoplayers, but queues Select1 and turns duel off, so CameraLerp
 * leaves the second joystick disabled.
 */
using UnityEngine;
using Prime31;

public class btn_worldcup : MonoBehaviour {
	/// <summary>
	/// Set on the first press and cleared only in OnEnable, so extra taps are ignored.
	/// </summary>
	private bool pressed;
	void OnEnable()
	{
		this.pressed = false;
	}
	public void worldcup()
	{
		if(pressed == false)
		{
		FlurryAnalytics.logEvent ("btn_worldcup");
		this.pressed = true;
		Sounds.manager.GetComponent<Sounds>().PlayOnce(Sounds.manager.GetComponents<AudioSource>() [0]);
		Refs.Instance.MainMenu.GetComponent<Animator>().Play("MenuMainDisappear", -1, 0f);
		MenuAnimationsController.next = "Select1";
		playNext.current = "MainMenu";
		Tags.worldcup = true;
		Refs.Instance.gameControllerOBJ.GetComponent<KeepersMove>().duel = false;
		AMenu.mInstance.showInterstitial (2, 2);
		}
	}
}
