using UnityEngine;

/// <summary>
/// Loops random idle clips z1_anim1..4; Random.Range with ints excludes the upper bound 5.
/// </summary>
public class PlayAnimation : MonoBehaviour {

	private int RndAnim;

	// Use this for initialization
	void Start () {
		RndAnim = Random.Range(1,5);
		GetComponent<Animation>().Play("z1_anim" + RndAnim);
	}
	
	// Update is called once per frame
	void Update () {
		// A new random clip starts when the current one stops, and it may repeat the same one.
		if(!GetComponent<Animation>().IsPlaying("z1_anim" + RndAnim)){
			RndAnim = Random.Range(1,5);
			GetComponent<Animation>().Play("z1_anim" + RndAnim);
		}
	}
}
