/*
 * Persists across scene loads and destroys its own object once more than three exist.
 */
using UnityEngine;

public class NoDestroy : MonoBehaviour {



	void Awake(){
		DontDestroyOnLoad (this);
		if (FindObjectsOfType(GetType()).Length > 3)
		{
			Destroy(gameObject);
		} 
	}
}
