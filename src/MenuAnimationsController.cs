using UnityEngine;

/// <summary>
/// On MainMenu. A menu button puts the menu to open in next, then plays the main menu's disappear
/// animation, whose end event calls openNext: "QuickPlay" hides the menus and starts the match with
/// the camera glide, "Select1" shows the hero select. playNext.current records what is open.
/// </summary>
public class MenuAnimationsController : MonoBehaviour {

	public static string next;

	public void openNext () {
		if(next == "QuickPlay") {
			Refs.Instance.Main.SetActive(false);
			Refs.Instance.SelectMenu1.SetActive(false);
			Refs.Instance.MenuBackground.SetActive(false);
			Camera.main.GetComponent<CameraLerp>().enabled = true;
			CameraLerp.LerpCamera = true;
		}
		else if(next == "Select1") {
			Refs.Instance.Main.SetActive(false);
			Refs.Instance.SelectMenu1.SetActive(true);
		}
		playNext.current = next;
	}
}
