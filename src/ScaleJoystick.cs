/*
 * Once, at Start, sets the x scale to the y scale divided by the aspect ratio; 1920 by 1080 gives
 * y divided by 1.78.
 */
using UnityEngine;

public class ScaleJoystick : MonoBehaviour
{
		void Start ()
		{
				float ratio = Mathf.Max (Screen.width, Screen.height) / Mathf.Min ((float)Screen.width, (float)Screen.height);
				transform.localScale = new Vector3 (transform.localScale.y / ratio, transform.localScale.y, transform.localScale.z);
    }
}
