using UnityEngine;

public class NoDestroyCB : MonoBehaviour
 {
	//Static instance of NoDestroyCB which allows it to be accessed by any other script.
	private static NoDestroyCB instance = null;
	
	//Getter for instance.
	public static NoDestroyCB Instance
	{
		get {return instance;}
	}
	
	void Awake()
	{
		//Check if instance already exists
		if (instance == null) {
			
			//if not, set instance to this
			instance = this;

			//Set NoDestroyCB to DontDestroyOnLoad so that it won't be destroyed when reloading our scene.
			DontDestroyOnLoad(gameObject);
		}
		//If instance already exists and it's not this:
		else if (instance != this) {
			
			//Then destroy this. This enforces our singleton pattern, meaning there can only ever be one instance of NoDestroyCB.
			Destroy(gameObject);
			return;
		}
		
	}
}
