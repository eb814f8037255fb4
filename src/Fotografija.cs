using UnityEngine;

public class Fotografija : MonoBehaviour {
	private float randF;
	private float timer;
	// Use this for initialization
	void Start () {
		// Each wait is drawn fresh between 1 and 5 seconds so playbacks are irregular.
		randF = Random.Range (1f, 5f);
		timer = 0;
	}
	
	// Update is called once per frame
	void Update () {
		timer += Time.deltaTime;
		if (timer >= randF) {
			timer = 0;
			randF = Random.Range (1f, 5f);
			this.GetComponent<Animation>().Play();
		}
	}
}
