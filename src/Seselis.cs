/*
 * Keeps the object's starting world rotation and its offset from the parent, so it follows the
 * parent's position but never its turning.
 */
using UnityEngine;

public class Seselis : MonoBehaviour {
    Quaternion rotation;
    Vector3 position;
	void Awake () {
        rotation = transform.rotation;
        position = transform.parent.transform.position - transform.position;
	}
	
	void LateUpdate () {
        transform.rotation = rotation;
        transform.position = transform.parent.position - position;
	}
}
