/*
 * Moves two goalkeepers along z every frame and picks their animations. Keeper1 guards while the
 * ball is at x < 0, and Keeper2 guards while it is at x > 0. A guarding keeper either tracks the
 * ball's z, clamped to ±1.7, or runs a random action in which it drifts toward random z targets
 * for several timed stages. The keeper whose half is empty resets its action state and slides back
 * to z = 0. KeeperAnimation picks a clip name from the hero prefix on the "Tags" object, and
 * HandleStovi cross-fades it without cutting short a playing v_stovi clip. Each Update runs the
 * action timers first and then, unless the ball reports gameOver, the movement and animation.
 */
using UnityEngine;

public class KeepersMove : MonoBehaviour {

	GameObject ball;
	public GameObject Keeper1;
	public GameObject Keeper2;
	/// <summary>
	/// Number of stages in Keeper1's current action, redrawn as Random.Range(1, maxDest1) each time
	/// an action starts; the int upper bound is exclusive, so maxDest1 = 5 gives 1 to 4.
	/// </summary>
	int maxDestinations1 = 5;
	int maxDestinations2 = 5;
	/// <summary>
	/// Percent threshold compared with r drawn from 0..99 using &lt;=, so a value of 20 starts an
	/// action on 21 of 100 rolls, 0 still on 1 roll, and 99 or more on every roll.
	/// </summary>
	public float dummyKeeper1Posibility;
	public float dummyKeeper2Posibility;
	/// <summary>
	/// Seconds each action stage lasts before a new destination is drawn; both keepers share it.
	/// </summary>
	public float stageLength ;
	/// <summary>
	/// Seconds between action rolls while a keeper is tracking the ball.
	/// </summary>
	public float calcTime1, calcTime2;
	/// <summary>
	/// Lerp factor applied once per frame, so it is the fraction of the remaining gap closed each
	/// frame; Mathf.Lerp clamps it to 0..1, and 1 snaps the keeper straight to its target.
	/// </summary>
	public float keeperSpeed1 = 1f;
	public float keeperSpeed2 = 1f;
	/// <summary>
	/// Lerp factor used instead of keeperSpeed while a keeper is in an action.
	/// </summary>
	public float dummySpeed1;
	public float dummySpeed2;
	public int maxDest1;
	public int maxDest2;
	/// <summary>
	/// True while a keeper follows random destinations instead of the ball.
	/// </summary>
	bool keeper1Action = false;
	bool keeper2Action = false;
	int keeper2ActionStage = 0;
	int keeper1ActionStage = 0;
	/// <summary>
	/// The K?1 timers count toward the next action roll while a keeper is tracking; the K?2 timers
	/// count the time spent in the current action stage.
	/// </summary>
	float timerK21 = 0;
	float timerK22 = 0;
	float timerK11 = 0;
	float timerK12 = 0;
	/// <summary>
	/// Current action target on z, always drawn from -1.3 to 1.3, which is inside the ±1.7 clamp.
	/// </summary>
	float destination2;
	float destination1;
	GameObject player;
	public bool duel = false;
	GameObject galva1;



	/// <summary>
	/// Caches the ball and player from Refs, which Update and KeeperAnimation read every frame, so
	/// Refs.Instance must be set up before this Start runs.
	/// </summary>
	void Start () {
		ball = Refs.Instance.ballOBJ;
		player = Refs.Instance.playerOBJ;
	}



	/// <summary>
	/// A keeper at or beyond ±1.7, the movement clamp, always gets a random v_stovi clip. Otherwise
	/// a free ball at rest gives v_stovi, and a free ball in motion gives v_bega. A ball held by
	/// the player gives v_bega while PlayerMovement h or v is nonzero and v_stovi when both are
	/// zero. A ball parented to anything else gives v_bega. Random.Range(1, 4) yields 1 to 3, which
	/// are the three v_stovi clips HandleStovi checks.
	/// </summary>
	void KeeperAnimation (GameObject keeper){
		if (keeper == Keeper1) {
	
			if (keeper.transform.position.z >= 1.7f) {
				HandleStovi (GameObject.FindGameObjectWithTag ("Tags").GetComponent<Tags> ().whichHero + "v_stovi" + Random.Range (1, 4), keeper);
			} else if (keeper.transform.position.z <= -1.7f) {
				HandleStovi (GameObject.FindGameObjectWithTag ("Tags").GetComponent<Tags> ().whichHero + "v_stovi" + Random.Range (1, 4), keeper);			
			} else {
				if (ball.transform.parent == null) {
					if (ball.GetComponent<Rigidbody> ().velocity == Vector3.zero) {
						HandleStovi (GameObject.FindGameObjectWithTag ("Tags").GetComponent<Tags> ().whichHero + "v_stovi" + Random.Range (1, 4), keeper);
					} else {
						HandleStovi (GameObject.FindGameObjectWithTag ("Tags").GetComponent<Tags> ().whichHero + "v_bega", keeper);
					}
				} else if (ball.transform.parent == player.transform) {
					if (player.GetComponent<PlayerMovement> ().h != 0f || player.GetComponent<PlayerMovement> ().v != 0f) {
						HandleStovi (GameObject.FindGameObjectWithTag ("Tags").GetComponent<Tags> ().whichHero + "v_bega", keeper);
	
					} else {

						HandleStovi (GameObject.FindGameObjectWithTag ("Tags").GetComponent<Tags> ().whichHero + "v_stovi" + Random.Range (1, 4), keeper);
					}
				} else {
					HandleStovi (GameObject.FindGameObjectWithTag ("Tags").GetComponent<Tags> ().whichHero + "v_bega", Keeper1);
				}
			}
		} else {

			if (keeper.transform.position.z >= 1.7f) {
				HandleStovi (GameObject.FindGameObjectWithTag ("Tags").GetComponent<Tags> ().whichHero1 + "v_stovi" + Random.Range (1, 4), keeper);
			} else if (keeper.transform.position.z <= -1.7f) {
				HandleStovi (GameObject.FindGameObjectWithTag ("Tags").GetComponent<Tags> ().whichHero1 + "v_stovi" + Random.Range (1, 4), keeper);
			} else {
				// Only Keeper2 forces v_bega for the whole of its action; Keeper1 picks its clip
				// from the ball state even during an action.
				if (!keeper2Action) {
				

					if (ball.transform.parent == null) {
						if (ball.GetComponent<Rigidbody> ().velocity == Vector3.zero) {
							HandleStovi (GameObject.FindGameObjectWithTag ("Tags").GetComponent<Tags> ().whichHero1 + "v_stovi" + Random.Range (1, 4), keeper);
						} else {
							HandleStovi (GameObject.FindGameObjectWithTag ("Tags").GetComponent<Tags> ().whichHero1 + "v_bega", keeper);
						}
					} else if (ball.transform.parent == player.transform) {
						if (player.GetComponent<PlayerMovement> ().h != 0f || player.GetComponent<PlayerMovement> ().v != 0f) {
							HandleStovi (GameObject.FindGameObjectWithTag ("Tags").GetComponent<Tags> ().whichHero1 + "v_bega", keeper);
		
						} else {

							HandleStovi (GameObject.FindGameObjectWithTag ("Tags").GetComponent<Tags> ().whichHero1 + "v_stovi" + Random.Range (1, 4), keeper);
						}
					} else {
						HandleStovi (GameObject.FindGameObjectWithTag ("Tags").GetComponent<Tags> ().whichHero1 + "v_bega", Keeper2);
					}

				} else {
					HandleStovi (GameObject.FindGameObjectWithTag ("Tags").GetComponent<Tags> ().whichHero1 + "v_bega", keeper);
				}
			}
		}
	}





	/// <summary>
	/// The keeper's identity chooses the whichHero or whichHero1 prefix. A v_bega request is
	/// cross-faded on every call. A v_stovi request is faded in only when none of v_stovi1..3 is
	/// playing, so a randomly chosen idle clip finishes before the next random one is picked
	/// instead of switching every frame.
	/// </summary>
	void HandleStovi (string anim, GameObject keeper) {

		if (keeper== Keeper1) {
			if (anim == GameObject.FindGameObjectWithTag ("Tags").GetComponent<Tags> ().whichHero + "v_bega") {
				keeper.transform.GetComponentInChildren<Animation> ().CrossFade (GameObject.FindGameObjectWithTag ("Tags").GetComponent<Tags> ().whichHero + "v_bega", 0.1f);
			} else {
				if (!keeper.transform.GetComponentInChildren<Animation> ().IsPlaying (GameObject.FindGameObjectWithTag ("Tags").GetComponent<Tags> ().whichHero + "v_stovi1") && !keeper.transform.GetComponentInChildren<Animation> ().IsPlaying (GameObject.FindGameObjectWithTag ("Tags").GetComponent<Tags> ().whichHero + "v_stovi2") && !keeper.transform.GetComponentInChildren<Animation> ().IsPlaying (GameObject.FindGameObjectWithTag ("Tags").GetComponent<Tags> ().whichHero + "v_stovi3")) {
					keeper.transform.GetComponentInChildren<Animation> ().CrossFade (anim, 0.1f);
				}
			}
		} else {
			if (anim == GameObject.FindGameObjectWithTag ("Tags").GetComponent<Tags> ().whichHero1 + "v_bega") {
				keeper.transform.GetComponentInChildren<Animation> ().CrossFade (GameObject.FindGameObjectWithTag ("Tags").GetComponent<Tags> ().whichHero1 + "v_bega", 0.1f);
			} else {
				if (!keeper.transform.GetComponentInChildren<Animation> ().IsPlaying (GameObject.FindGameObjectWithTag ("Tags").GetComponent<Tags> ().whichHero1 + "v_stovi1") && !keeper.transform.GetComponentInChildren<Animation> ().IsPlaying (GameObject.FindGameObjectWithTag ("Tags").GetComponent<Tags> ().whichHero1 + "v_stovi2") && !keeper.transform.GetComponentInChildren<Animation> ().IsPlaying (GameObject.FindGameObjectWithTag ("Tags").GetComponent<Tags> ().whichHero1 + "v_stovi3")) {
					keeper.transform.GetComponentInChildren<Animation> ().CrossFade (anim, 0.1f);
				}
			}
		}
	}







	// Update is called once per frame
	void Update () {

		// While Keeper2 is tracking, every calcTime2 seconds it rolls r; an action can start only
		// while the ball is at x < 6.3. For example, with calcTime2 = 2 and a posibility of 20,
		// about one roll in five starts an action, once every 2 seconds.
		if (!keeper2Action) {
			timerK21 += Time.deltaTime;
			if (timerK21 > calcTime2) {
				timerK21 = 0;
				int r = Random.Range (0, 100);

				if (ball.transform.position.x < 6.3f) {
	

					if (r <= dummyKeeper2Posibility) {
						maxDestinations2 = Random.Range (1, maxDest2);
						destination2 = Random.Range (-1.3f, 1.3f);
						keeper2ActionStage = 1;
						timerK22 = 0;
						keeper2Action = true;
					}
				} else {
					keeper2Action = false;
				}
			}
		} else {
			// Each time timerK22 passes stageLength, the stage advances and a new target is drawn;
			// the action ends once the stage exceeds maxDestinations2. With maxDestinations2 = 3
			// and stageLength = 0.5, stages 1 to 3 run and the action ends at about 1.5 s.
			timerK22 += Time.deltaTime;

			if (timerK22 > stageLength) {
				timerK22 = 0;
				keeper2ActionStage = keeper2ActionStage + 1;
				destination2 = Random.Range (-1.3f, 1.3f);
			}

			if (keeper2ActionStage > maxDestinations2) {
				keeper2Action = false;
			}
		}



		// Mirror of Keeper2's timer, except that Keeper1 may start an action only while the ball
		// is at x > -6.3.
		if (!keeper1Action) {
			timerK11 += Time.deltaTime;
			if (timerK11 > calcTime1) {
				timerK11 = 0;
				int r = Random.Range (0, 100);

				if (ball.transform.position.x > -6.3f) {
				

					if (r <= dummyKeeper1Posibility) {
						maxDestinations1 = Random.Range (1, maxDest1);
						destination1 = Random.Range (-1.3f, 1.3f);
						keeper1ActionStage = 1;
						timerK12 = 0;
						keeper1Action = true;
					}
				
				} else {
					keeper1Action = false;
				}
			}
		} else {
			timerK12 += Time.deltaTime;

			if (timerK12 > stageLength) {
				timerK12 = 0;
				keeper1ActionStage = keeper1ActionStage + 1;
				destination1 = Random.Range (-1.3f, 1.3f);
			}

			if (keeper1ActionStage > maxDestinations1) {
				keeper1Action = false;
			}
		}



		// Once the ball reports gameOver, both keepers stop moving and animating, although the
		// timers above keep running.
		if (ball.GetComponent<Ball> ().gameOver == false) {

			//Reagiranje vratara na udarac


			if (ball.transform.position.x < 0f) {
				// When the ball is wide of a post, the target is clamped to that post's z of ±1.7
				// instead of the ball's z.
				if (keeper1Action == false) {
					if (ball.transform.position.z > 1.7f) {
						Keeper1.transform.position = new Vector3 (Keeper1.transform.position.x, Keeper1.transform.position.y, Mathf.Clamp (Mathf.Lerp (Keeper1.transform.position.z, 1.7f, keeperSpeed1), -1.7f, 1.7f));
						// Compares the new position with where one more Lerp step would put it;
						// once that step is under 0.01 the keeper snaps exactly to 1.7 instead of
						// creeping closer every frame.
						if (Vector3.Distance (Keeper1.transform.position, new Vector3 (Keeper1.transform.position.x, Keeper1.transform.position.y, Mathf.Clamp (Mathf.Lerp (Keeper1.transform.position.z, 1.7f, keeperSpeed1), -1.7f, 1.7f))) < 0.01) {
							Keeper1.transform.position = new Vector3 (Keeper1.transform.position.x, Keeper1.transform.position.y, 1.7f);
						}
					
					} else if (ball.transform.position.z < -1.7f) {
						Keeper1.transform.position = new Vector3 (Keeper1.transform.position.x, Keeper1.transform.position.y, Mathf.Clamp (Mathf.Lerp (Keeper1.transform.position.z, -1.7f, keeperSpeed1), -1.7f, 1.7f));
						if (Vector3.Distance (Keeper1.transform.position, new Vector3 (Keeper1.transform.position.x, Keeper1.transform.position.y, Mathf.Clamp (Mathf.Lerp (Keeper1.transform.position.z, -1.7f, keeperSpeed1), -1.7f, 1.7f))) < 0.01) {
							Keeper1.transform.position = new Vector3 (Keeper1.transform.position.x, Keeper1.transform.position.y, -1.7f);
						}
					
					} else {
						// Follows the ball's z directly. For example, with keeperSpeed1 = 0.1, a
						// keeper at 0 and a ball at 1.0, z goes to 0.1, then 0.19, then 0.271.
						Keeper1.transform.position = new Vector3 (Keeper1.transform.position.x, Keeper1.transform.position.y, Mathf.Clamp (Mathf.Lerp (Keeper1.transform.position.z, ball.transform.position.z, keeperSpeed1), -1.7f, 1.7f));
					}

					KeeperAnimation (Keeper1);
				} else {
					
					// During an action the keeper ignores the ball and eases toward destination1
					// at dummySpeed1.
					Keeper1.transform.position = new Vector3 (Keeper1.transform.position.x, Keeper1.transform.position.y, Mathf.Clamp (Mathf.Lerp (Keeper1.transform.position.z, destination1, dummySpeed1), -1.7f, 1.7f));
					KeeperAnimation (Keeper1);
				}
			} else {
				// The ball is at x >= 0, so Keeper1 clears its action state; next frame its idle
				// roll timer runs again. At exactly x = 0 this branch and Keeper2's return branch
				// both run, so both keepers head to the centre.
				timerK12 = 0;
				keeper1ActionStage = 0;
				keeper1Action = false;
				Keeper1.transform.position = new Vector3 (Keeper1.transform.position.x, Keeper1.transform.position.y, Mathf.Clamp (Mathf.Lerp (Keeper1.transform.position.z, 0f, keeperSpeed1), -1.7f, 1.7f));
				// Plays a v_stovi clip once the next step toward z = 0 is under 0.01, and v_bega
				// while the keeper is still moving.
				if (Vector3.Distance (Keeper1.transform.position, new Vector3 (Keeper1.transform.position.x, Keeper1.transform.position.y, Mathf.Clamp (Mathf.Lerp (Keeper1.transform.position.z, 0f, keeperSpeed1), -1.7f, 1.7f))) < 0.01) {
					HandleStovi (GameObject.FindGameObjectWithTag ("Tags").GetComponent<Tags> ().whichHero + "v_stovi" + Random.Range (1, 4), Keeper1);	
				} else {
					HandleStovi (GameObject.FindGameObjectWithTag ("Tags").GetComponent<Tags> ().whichHero + "v_bega", Keeper1);
				}
			}

			// Mirror of Keeper1's logic for the ball at x > 0, using Keeper2's speeds, destination
			// and the whichHero1 prefix.
			if (ball.transform.position.x > 0f) {
				if (keeper2Action == false) {
					if (ball.transform.position.z > 1.7f) {
						Keeper2.transform.position = new Vector3 (Keeper2.transform.position.x, Keeper2.transform.position.y, Mathf.Clamp (Mathf.Lerp (Keeper2.transform.position.z, 1.7f, keeperSpeed2), -1.7f, 1.7f));
						if (Vector3.Distance (Keeper2.transform.position, new Vector3 (Keeper2.transform.position.x, Keeper2.transform.position.y, Mathf.Clamp (Mathf.Lerp (Keeper2.transform.position.z, 1.7f, keeperSpeed2), -1.7f, 1.7f))) < 0.01) {
							Keeper2.transform.position = new Vector3 (Keeper2.transform.position.x, Keeper2.transform.position.y, 1.7f);
						}
					
					} else if (ball.transform.position.z < -1.7f) {
						Keeper2.transform.position = new Vector3 (Keeper2.transform.position.x, Keeper2.transform.position.y, Mathf.Clamp (Mathf.Lerp (Keeper2.transform.position.z, -1.7f, keeperSpeed2), -1.7f, 1.7f));
						if (Vector3.Distance (Keeper2.transform.position, new Vector3 (Keeper2.transform.position.x, Keeper2.transform.position.y, Mathf.Clamp (Mathf.Lerp (Keeper2.transform.position.z, -1.7f, keeperSpeed2), -1.7f, 1.7f))) < 0.01) {
							Keeper2.transform.position = new Vector3 (Keeper2.transform.position.x, Keeper2.transform.position.y, -1.7f);
						}
					
					} else {
						Keeper2.transform.position = new Vector3 (Keeper2.transform.position.x, Keeper2.transform.position.y, Mathf.Clamp (Mathf.Lerp (Keeper2.transform.position.z, ball.transform.position.z, keeperSpeed2), -1.7f, 1.7f));
					}



					KeeperAnimation (Keeper2);
				} else {
					Keeper2.transform.position = new Vector3 (Keeper2.transform.position.x, Keeper2.transform.position.y, Mathf.Clamp (Mathf.Lerp (Keeper2.transform.position.z, destination2, dummySpeed2), -1.7f, 1.7f));
					KeeperAnimation (Keeper2);
				}
			} else {
				timerK22 = 0;
				keeper2ActionStage = 0;
				keeper2Action = false;
				Keeper2.transform.position = new Vector3 (Keeper2.transform.position.x, Keeper2.transform.position.y, Mathf.Clamp (Mathf.Lerp (Keeper2.transform.position.z, 0f, keeperSpeed2), -1.7f, 1.7f));
				if (Vector3.Distance (Keeper2.transform.position, new Vector3 (Keeper2.transform.position.x, Keeper2.transform.position.y, Mathf.Clamp (Mathf.Lerp (Keeper2.transform.position.z, 0f, keeperSpeed2), -1.7f, 1.7f))) < 0.01) {
					HandleStovi (GameObject.FindGameObjectWithTag ("Tags").GetComponent<Tags> ().whichHero1 + "v_stovi" + Random.Range (1, 4), Keeper2);
				} else {
					HandleStovi (GameObject.FindGameObjectWithTag ("Tags").GetComponent<Tags> ().whichHero1 + "v_bega", Keeper2);
				}
			}
		}
	}
}
