/*
 * Whenever the ball enters this trigger, plays the parent object's AudioSource through the shared
 * Sounds component.
 */
using UnityEngine;

public class KeeperBump : MonoBehaviour {
	
	void OnTriggerEnter (Collider other){
		if(other.gameObject == Refs.Instance.ballOBJ){
			Sounds.manager.GetComponent<Sounds>().PlayOnce(gameObject.transform.parent.gameObject.GetComponent<AudioSource>());
		}
	}
}
