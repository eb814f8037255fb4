using UnityEngine;

/// <summary>
/// The world cup bracket, switched on after a won stage, once Tags.step names the next one. It shows
/// for rodymoLaikas seconds, then the next stage starts as the first match of the cup does: 0-0, a
/// full clock, no overtime, and the camera glide, whose toggleHero picks the stage's opponent.
/// </summary>
public class WorldSchema : MonoBehaviour {

	public float rodymoLaikas = 3f;
	float timer;

	public void Animate () {
		timer = rodymoLaikas;
	}

	void Update () {
		timer -= Time.deltaTime;
		if(timer > 0) {
			return;
		}
		gameObject.SetActive(false);
		Tags.overtime = false;
		HandleScore score = GameObject.FindGameObjectWithTag("ScoreHandle").GetComponent<HandleScore>();
		score.score1 = 0;
		score.score2 = 0;
		HandleTime clock = Refs.Instance.laikasOBJ.GetComponent<HandleTime>();
		clock.laikas = 60;
		clock.timer = 5;
		clock.restartGame = false;
		Refs.Instance.laikrodisOBJ.SetActive(true);
		MenuAnimationsController.next = "QuickPlay";
		Refs.Instance.MainMenu.GetComponent<MenuAnimationsController>().openNext();
	}
}
