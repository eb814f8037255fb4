using UnityEngine;

public class NoDestroyCross : MonoBehaviour
 {
	//Static instance of NoDestroyCross which allows it to be accessed by any other script.
	private static NoDestroyCross instance = null;
	
	//Getter for instance.
	public static NoDestroyCross Instance
	{
		get {return instance;}
	}
	
	void Awake()
	{
		//Check if instance already exists
		if (instance == null) {
			
			//if not, set instance to this
			instance = this;

			//Set NoDestroyCross to DontDestroyOnLoad so that it won't be destroyed when reloading our scene.
			DontDestroyOnLoad(gameObject);
		}
		//If instance already exists and it's not this:
		else if (instance != this) {
			
			//Then destroy this. This enforces our singleton pattern, meaning there can only ever be one instance of NoDestroyCross.
			Destroy(gameObject);
			return;
		}
		
	}
}
