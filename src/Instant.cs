using UnityEngine;

public class Instant : MonoBehaviour {

	public GameObject salut;

	// Use this for initialization
	void Start () {
		Instantiate(salut);
	}

}
