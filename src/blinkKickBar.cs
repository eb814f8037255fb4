using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// On the kick bar's fill: while the charge is full (x scale 1) the fill blinks, switching every
/// blinkTime seconds; below that it stays shown.
/// </summary>
public class blinkKickBar : MonoBehaviour {

	public float blinkTime = 0.1f;
	float timer;

	void Update () {
		Image fill = GetComponent<Image>();
		if(transform.localScale.x >= 1) {
			timer += Time.deltaTime;
			if(timer >= blinkTime) {
				timer = 0;
				fill.enabled = !fill.enabled;
			}
		}
		else {
			timer = 0;
			fill.enabled = true;
		}
	}
}
