using UnityEngine;

/// <summary>
/// Loops random idle clips z2_anim1..3; the int upper bound 4 is excluded.
/// </summary>
public class PlayAnimation1 : MonoBehaviour {

	private int RndAnim;

	// Use this for initialization
	void Start () {
		RndAnim = Random.Range(1,4);
		GetComponent<Animation>().Play("z2_anim" + RndAnim);
	}
	
	// Update is called once per frame
	void Update () {
		// A new clip is picked each time the current one ends, and the same clip may come again.
		if(!GetComponent<Animation>().IsPlaying("z2_anim" + RndAnim)){
			RndAnim = Random.Range(1,4);
			GetComponent<Animation>().Play("z2_anim" + RndAnim);
		}
	}
}
