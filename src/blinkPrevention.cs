using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// On MainMenu: the second title image, and the sprite it shows for the two-player game.
/// </summary>
public class blinkPrevention : MonoBehaviour {

	public Image secondTitle;
	public Sprite player2;
}
