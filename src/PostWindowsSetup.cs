/*
 * Holds a sprite list assigned in the inspector; it has no behaviour.
 */
using System.Collections.Generic;
using UnityEngine;

public class PostWindowsSetup : MonoBehaviour
{
	public List<Sprite> windows;
}
