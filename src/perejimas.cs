using UnityEngine;

/// <summary>
/// Kickoff transition. Once switched on it counts laikas seconds down, then switches itself off,
/// ready for the next time, and hands play on: Ball.Restart starts the kickoff, but in overtime
/// Restart would go back to the menu, so there HandleTime.resumeGame resumes the frozen match.
/// </summary>
public class perejimas : MonoBehaviour {

	public float laikas = 3f;
	float pradzia;

	void Awake () {
		pradzia = laikas;
	}

	void Update () {
		laikas -= Time.deltaTime;
		if(laikas <= 0) {
			laikas = pradzia;
			gameObject.SetActive(false);
			if(Tags.overtime) {
				Refs.Instance.laikasOBJ.SendMessage("resumeGame");
			}
			else {
				Refs.Instance.ballOBJ.GetComponent<Ball>().Restart();
			}
		}
	}
}
