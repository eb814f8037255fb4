using UnityEngine;

public class FotografasLook : MonoBehaviour {
	Transform target;
	// Use this for initialization
	void Start () {
		target = Refs.Instance.ballOBJ.transform;
	}
	
	// Update is called once per frame
	void Update () {
		// Tracking pauses while the ball is inactive, keeping the last facing.
		if (target.gameObject.activeSelf) {
			Vector3 rot = transform.position - target.position;
			transform.rotation = Quaternion.LookRotation (rot);
			// The extra 90° turn about y suits models whose front is not their local forward axis.
			transform.Rotate (0, 90, 0);
		}
	}
}
