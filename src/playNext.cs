using UnityEngine;

/// <summary>
/// The hero select's play button; current is the menu now open. play starts the match with the
/// chosen hero: Refs.selectHero1 counts the heroes from 0, Tags.number1 from 1.
/// </summary>
public class playNext : MonoBehaviour {

	public static string current;

	public void play () {
		Tags.number1 = Refs.selectHero1 + 1;
		MenuAnimationsController.next = "QuickPlay";
		Refs.Instance.MainMenu.GetComponent<MenuAnimationsController>().openNext();
	}
}
