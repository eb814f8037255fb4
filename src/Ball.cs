/*
 * Detects goals through trigger contacts with the two goal objects, then freezes play, counts the
 * score, shows a result image and fires achievements and analytics. After a five-second countdown,
 * Update either resets the kickoff or, in overtime, moves to the next stage or loads scene 0.
 * OnTriggerEnter and Update share gameOver, timer, lastScored and swoop. setup raises swoop, and
 * the next Update plays the window animation. Scene objects come from the Refs.Instance singleton,
 * so it must be filled before Start runs.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using Prime31;
using System.Collections.Generic;

public class Ball : MonoBehaviour {
	GameObject ball;
	public GameObject keeper1;
	public GameObject keeper2;
	GameObject player;
	GameObject opponent;
	/// <summary>
	/// The goal objects that OnTriggerEnter compares against. A vartai1 contact counts for score2
	/// and a vartai2 contact counts for score1.
	/// </summary>
	GameObject vartai1;
	GameObject vartai2;
	GameObject postWindow;
	/// <summary>
	/// Becomes true when a goal is registered and is cleared once the countdown ends. Both goal
	/// checks require it to be false, so a ball still touching a goal cannot score twice.
	/// </summary>
	public bool gameOver;
	Vector2 origin;
	/// <summary>
	/// Seconds left before post-goal handling runs. Each goal sets it back to 5. At 60 frames per
	/// second, deltaTime is about 0.0167, so it reaches zero after roughly 300 frames.
	/// </summary>
	float timer = 5f;
	/// <summary>
	/// Decides the kickoff positions in Restart and Restart1. It is 1 after a vartai2 goal, 2 after
	/// a vartai1 goal, and 0 in overtime or after an overtime win.
	/// </summary>
	public int lastScored;
	/// <summary>
	/// One-frame flag: setup raises it, and the next Update consumes it to start the result window
	/// animation.
	/// </summary>
	bool swoop;
	public bool submitQuick;
	/// <summary>
	/// Turns off both portrait autorotation flags and turns on both landscape flags before enabling
	/// AutoRotation. This way the screen only turns between the two landscape sides.
	/// </summary>
	void Awake()
	{
		Screen.autorotateToPortrait = false;
		Screen.autorotateToPortraitUpsideDown = false;
		Screen.orientation = ScreenOrientation.AutoRotation;
		Screen.autorotateToLandscapeLeft = true;
		Screen.autorotateToLandscapeRight = true;
	}
	// Use this for initialization
	void Start () {
		// Start overwrites keeper1 and keeper2, so any values set on these public fields in the
		// inspector are replaced by the Refs references.
		ball = Refs.Instance.ballOBJ;
		keeper1 = Refs.Instance.keeper1OBJ;
		keeper2 = Refs.Instance.keeper2OBJ;


		player = Refs.Instance.playerOBJ;
		opponent = Refs.Instance.opponentOBJ;
		vartai1 = Refs.Instance.vartai1OBJ;
		vartai2 = Refs.Instance.vartai2OBJ;
		postWindow = Refs.Instance.postWindowOBJ;
	}
	
	// Update is called once per frame
	void Update () {
		// Play with layer -1 and normalized time 0 restarts the "EndImage" state from its
		// beginning, even if it was already playing from an earlier goal.
		if(swoop == true)
		{
			swoop = false;
			postWindow.GetComponent<Animator>().Play ("EndImage",-1,0);
		}

		// Only z is clamped, so the ball can never leave the band from -6 to 6. For example, a z
		// of 7.3 becomes 6 while x and y are left alone.
		transform.position = new Vector3(transform.position.x,transform.position.y, Mathf.Clamp(transform.position.z, -6f,6f));
		if(gameOver == true)
	{
			// Counts down only while a goal is pending. The countdown then drives the rest of the
			// flow, because OnTriggerEnter ignores contacts until gameOver is cleared.
			timer -= Time.deltaTime;

			if(timer <= 0)
			{
					swoop = false;
					// Outside overtime the match goes on. The particles and the result image are
					// removed, the actors are put back by Restart1, and the countdown is rearmed
					// at 5. Restart1 leaves every movement script disabled, and this branch only
					// activates perejimasOBJ afterwards.
					if(!Tags.overtime)
					{
						postWindow.transform.GetChild(0).gameObject.SetActive(false);
						destroyPart();
						postWindow = Refs.Instance.postWindowOBJ;
					Restart1 ();
						gameOver = false;
					timer = 5f;
						Refs.Instance.perejimasOBJ.SetActive(true);
						return;
					}
					else
					{
					// In overtime, only a strictly higher score1 counts as a win. Equal scores
					// fall to the else branch and return to scene 0, the same as a loss.
					if(GameObject.FindGameObjectWithTag("ScoreHandle").GetComponent<HandleScore>().score1 > GameObject.FindGameObjectWithTag("ScoreHandle").GetComponent<HandleScore>().score2)
					{

						lastScored = 0;
							// Below step 5 a win moves Tags.step up by one before worldOBJ
							// animates, so WorldSchema sees the new step. For example, winning at
							// step 2 makes it 3. The actors are then hidden through ToMenu.
							if(Tags.step != 5)
							{
								Tags.step++;
								Refs.Instance.worldOBJ.SetActive(true);
								Refs.Instance.worldOBJ.GetComponent<WorldSchema>().Animate();
								gameOver = false;
								destroyPart();
								postWindow.transform.GetChild(0).gameObject.SetActive(false);
								Restart1 ();
								postWindow = Refs.Instance.postWindowOBJ;
								disableOther();
							ToMenu();

								return;
							}
							else
							{
									// Reaching this point means an overtime win at step 5. The
									// achievement calls and the score submit run before scene 0
									// loads.
									PlayGameServices.unlockAchievement("ACHIEVEMENT_ID_1", true);	

							PlayGameServices.incrementAchievement("ACHIEVEMENT_ID_2",1);
							PlayGameServices.incrementAchievement("ACHIEVEMENT_ID_3",1);
							PlayGameServices.incrementAchievement("ACHIEVEMENT_ID_4",1);
							PlayGameServices.submitScore("fb_w",1,"");
							SceneManager.LoadScene(0);
							AMenu.mInstance.hideBanner();
								return;
						}
					}
					else
					{
							// Reached when score1 does not exceed score2 after the overtime
							// countdown.
							SceneManager.LoadScene(0);
							AMenu.mInstance.hideBanner();
					}
					}
					
				}
		}
	}

	/// <summary>
	/// Handles goal contacts. The vartai1 branch sets gameOver to true before the vartai2 check
	/// runs, so one contact cannot be counted by both branches in the same call.
	/// </summary>
	void OnTriggerEnter(Collider other)
	{
		if(other.gameObject == vartai1 && gameOver == false)
		{
			if (Tags.badLuck)
			{
				PlayGameServices.unlockAchievement("ACHIEVEMENT_ID_5", true);
			}
			Sounds.manager.GetComponent<Sounds>().PlayOncePitch(Sounds.manager.GetComponents<AudioSource>()[1]);
			stopAnime ();
			salut ();
			// A regular-time goal freezes the ball and stops the time display via HandleTime. The
			// result window is chosen by mode: window 0 against the computer opponent and window 1
			// in duel.
			if(Tags.overtime == false)
			{
				lastScored = 2;
				GameObject.FindGameObjectWithTag("ScoreHandle").GetComponent<HandleScore>().score2++;
				if(Refs.Instance.gameControllerOBJ.GetComponent<KeepersMove>().duel == false)
				{
					FlurryAnalytics.logEvent("Goal Opponent");
					
					setup(0);
				}
				else
				{
					FlurryAnalytics.logEvent("Goal P2");
					setup(1);
				}
				Refs.Instance.laikasOBJ.GetComponent<HandleTime>().enabled = false;
				// Zeroing velocity stops the ball where it crossed the line until Restart1 moves
				// it back to the centre.
				ball.GetComponent<Rigidbody>().velocity = Vector3.zero;
				ball.GetComponent<Rigidbody>().AddRelativeTorque(Vector3.zero);
			}
			else
			{
				// An overtime goal at vartai1 ends the match. schemeOBJ is hidden, score2 is
				// increased, window 6 is shown, and the final score is logged as "score1:score2".
				// For example, 1 and 2 give "1:2".
				Sounds.manager.GetComponent<Sounds>().PlayOnce(Sounds.manager.GetComponents<AudioSource>()[4]);
				lastScored = 0;
				Refs.Instance.schemeOBJ.SetActive(false);
				ball.GetComponent<Rigidbody>().velocity = Vector3.zero;
				ball.GetComponent<Rigidbody>().AddRelativeTorque(Vector3.zero);
				GameObject.FindGameObjectWithTag("ScoreHandle").GetComponent<HandleScore>().score2++;
			setup(6);
				AMenu.mInstance.showInterstitial (7,0);
				string eventKey = "Game Over";
				var dict = new Dictionary<string, string>();
				dict.Add("Score", GameObject.FindGameObjectWithTag("ScoreHandle").GetComponent<HandleScore>().score1 + ":" + GameObject.FindGameObjectWithTag("ScoreHandle").GetComponent<HandleScore>().score2);
				FlurryAnalytics.logEvent(eventKey, dict);
			}
			// Rearms the five-second countdown that Update uses to decide what happens after this
			// goal.
			timer = 5f;
			gameOver = true;
			disableOther();
		}

	// A vartai2 goal in regular time shows window 3 against the computer opponent or window 2 in
	// duel.
	if(other.gameObject == vartai2 && gameOver == false)
	{
			PlayGameServices.submitScore("fb_tg",1,"");
			Sounds.manager.GetComponent<Sounds>().PlayOncePitch(Sounds.manager.GetComponents<AudioSource>()[1]);
			stopAnime ();
			salut ();
		FlurryAnalytics.logEvent("Goal P1");
		if(Tags.overtime == false)
		{
		lastScored = 1;
			if(Refs.Instance.gameControllerOBJ.GetComponent<KeepersMove>().duel == false)
			{
				setup(3);
			}
			else
			{
				setup(2);
			}
			GameObject.FindGameObjectWithTag("ScoreHandle").GetComponent<HandleScore>().score1++;
			// score1 is already increased at this point, so the checks fire on the goal that makes
			// it exactly 3, 5 or 10. They only fire outside duel.
			if(Refs.Instance.gameControllerOBJ.GetComponent<KeepersMove>().duel == false)
			{
				if (GameObject.FindGameObjectWithTag("ScoreHandle").GetComponent<HandleScore>().score1 == 3)
				{
					PlayGameServices.unlockAchievement("ACHIEVEMENT_ID_6", true);	
					
				}
				if (GameObject.FindGameObjectWithTag("ScoreHandle").GetComponent<HandleScore>().score1 == 5)
				{
					PlayGameServices.unlockAchievement("ACHIEVEMENT_ID_7", true);	
					
				}
				if (GameObject.FindGameObjectWithTag("ScoreHandle").GetComponent<HandleScore>().score1 == 10)
				{
					PlayGameServices.unlockAchievement("ACHIEVEMENT_ID_8", true);
					
				}
			}
				Refs.Instance.laikasOBJ.GetComponent<HandleTime>().enabled = false;
				ball.GetComponent<Rigidbody>().velocity = Vector3.zero;
				ball.GetComponent<Rigidbody>().AddRelativeTorque(Vector3.zero);
		}
		else
		{
			// An overtime goal at vartai2 increases score1, clears both score texts and picks the
			// window. Below step 5 it shows window 7 and logs "Game Over". At step 5 it shows
			// window 10 and logs an event whose name includes Tags.step.
			lastScored = 0;
				Refs.Instance.schemeOBJ.SetActive(false);
			salut();
				ball.GetComponent<Rigidbody>().velocity = Vector3.zero;
				ball.GetComponent<Rigidbody>().AddRelativeTorque(Vector3.zero);
				GameObject.FindGameObjectWithTag("ScoreHandle").GetComponent<HandleScore>().score1++;
				GameObject.FindGameObjectWithTag("Score1").GetComponent<TextMesh>().text = "";
				GameObject.FindGameObjectWithTag("Score2").GetComponent<TextMesh>().text = "";
				if(Tags.step != 5)
				{
					setup(7);
					AMenu.mInstance.showInterstitial (7,1);
					string eventKey = "Game Over";
					var dict = new Dictionary<string, string>();
					dict.Add("Score", GameObject.FindGameObjectWithTag("ScoreHandle").GetComponent<HandleScore>().score1 + ":" + GameObject.FindGameObjectWithTag("ScoreHandle").GetComponent<HandleScore>().score2);
					FlurryAnalytics.logEvent(eventKey, dict);
				}
				else
				{
					setup(10);
					var dict = new Dictionary<string, string>();
					dict.Add("Score", GameObject.FindGameObjectWithTag("ScoreHandle").GetComponent<HandleScore>().score1 + ":" + GameObject.FindGameObjectWithTag("ScoreHandle").GetComponent<HandleScore>().score2);
					AMenu.mInstance.showInterstitial (7,2);
					string eventKey = "WorldCup Stage" + Tags.step + " Won";
					FlurryAnalytics.logEvent(eventKey, dict);
				}
				Sounds.manager.GetComponent<Sounds>().PlayOnce(Sounds.manager.GetComponents<AudioSource>()[3]);
Sounds.manager.GetComponent<Sounds>().PlayOnce(Sounds.manager.GetComponents<AudioSource>()[0]);
Refs.Instance.ballOBJ.GetComponent<Ball>().salut();
		}
		// Outside the world cup, and when the second joystick is disabled, each vartai2 goal makes
		// the computer side faster. For example, three such goals add 1.2 to the opponent speed
		// and 0.18 to keeperSpeed2.
		if(!Tags.worldcup && Refs.Instance.joystick2OBJ.GetComponent<Player2Joystick>().enabled == false)
		{
			Refs.Instance.gameControllerOBJ.GetComponent<KeepersMove>().keeperSpeed2 += 0.06f;
			Refs.Instance.opponentOBJ.GetComponent<OpponentMovement>().speed += 0.4f;
		}
		// These three steps also run after overtime goals. Because of them, the countdown and
		// input lockout apply to every vartai2 goal.
		timer = 5f;
		gameOver = true;
		disableOther();
	}
	}

	/// <summary>
	/// If a "Particles" object already exists, it is replayed. Otherwise the prefab from the Tags
	/// component is instantiated and then looked up by tag. This only works if that prefab carries
	/// the "Particles" tag.
	/// </summary>
	public void salut()
	{
		if(GameObject.FindGameObjectWithTag("Particles") != null)
		{
					GameObject.FindGameObjectWithTag("Particles").GetComponent<ParticleSystem>().Play();
		}
		else
		{
			Instantiate(GameObject.FindGameObjectWithTag("Tags").GetComponent<Tags>().salut);
			GameObject.FindGameObjectWithTag("Particles").GetComponent<ParticleSystem>().Play();
		}
	}
	/// <summary>
	/// Clears the particles, stops them and destroys them. This forces the next salut call to
	/// create a fresh instance.
	/// </summary>
	public void destroyPart()
	{
		if(GameObject.FindGameObjectWithTag("Particles") != null)
		{
			GameObject.FindGameObjectWithTag("Particles").GetComponent<ParticleSystem>().Clear();
			GameObject.FindGameObjectWithTag("Particles").GetComponent<ParticleSystem>().Stop();
			Destroy(GameObject.FindGameObjectWithTag("Particles"));
		}
	}

	/// <summary>
	/// window indexes PostWindowsSetup.windows and must be within its length. The joysticks are reset
	/// so no held input carries over the pause.
	/// </summary>
	void setup(int window)
	{
		// The window image is the first child of postWindow. It is shown here, and Update and the
		// countdown hide it again later.
		postWindow.transform.GetChild(0).gameObject.SetActive(true);
		postWindow.transform.GetChild(0).GetComponent<UnityEngine.UI.Image>().sprite = postWindow.GetComponent<PostWindowsSetup>().windows[window];
		Refs.Instance.joystick1OBJ.GetComponent<Player1Joystick>().ResetJoystick();
		if(Refs.Instance.gameControllerOBJ.GetComponent<KeepersMove>().duel == true)
		{
			// In duel, both kick buttons get their textures back from the joystick components:
			// kickButton for b2OBJ and kickButton1 for b1OBJ. Against the computer, only b1OBJ is
			// set, from kickButton.
			Refs.Instance.b2OBJ.GetComponent<GUITexture>().texture = Refs.Instance.joystick2OBJ.GetComponent<Player2Joystick>().kickButton;
			Refs.Instance.joystick2OBJ.GetComponent<Player2Joystick>().ResetJoystick();
			Refs.Instance.b1OBJ.GetComponent<GUITexture>().texture = Refs.Instance.joystick1OBJ.GetComponent<Player1Joystick>().kickButton1;
		}
		else
		{
			Refs.Instance.b1OBJ.GetComponent<GUITexture>().texture = Refs.Instance.joystick1OBJ.GetComponent<Player1Joystick>().kickButton;
		}
		// The animation itself is deferred to the next Update through this flag.
		swoop = true;
	}

	/// <summary>
	/// Disables the movement scripts of the player, the opponent and the keepers, then stops every
	/// animation. It then plays the idle clips, whose names are built from a hero prefix plus a
	/// suffix. The player and keeper1 use whichHero, while the opponent and keeper2 use whichHero1.
	/// </summary>
	public void stopAnime()
	{
		Refs.Instance.opponentOBJ.GetComponent<PlayerTwo>().enabled = false;
		Refs.Instance.opponentOBJ.GetComponent<OpponentMovement>().enabled = false;
		Refs.Instance.playerOBJ.GetComponent<PlayerMovement>().enabled = false;
		Refs.Instance.gameControllerOBJ.GetComponent<KeepersMove>().enabled = false;
		player.transform.GetComponentInChildren<Animation>().Stop();
		Refs.Instance.opponentOBJ.transform.GetComponentInChildren<Animation>().Stop();
		Refs.Instance.keeper1OBJ.transform.GetComponentInChildren<Animation>().Stop();
		Refs.Instance.keeper2OBJ.transform.GetComponentInChildren<Animation>().Stop();
		player.transform.GetComponentInChildren<Animation>().Play(GameObject.FindGameObjectWithTag("Tags").GetComponent<Tags>().whichHero + "stovi1");
		Refs.Instance.opponentOBJ.transform.GetComponentInChildren<Animation>().Play(GameObject.FindGameObjectWithTag("Tags").GetComponent<Tags>().whichHero1 + "stovi1");
		Refs.Instance.keeper1OBJ.transform.GetComponentInChildren<Animation>().Play(GameObject.FindGameObjectWithTag("Tags").GetComponent<Tags>().whichHero + "v_stovi1");
		Refs.Instance.keeper2OBJ.transform.GetComponentInChildren<Animation>().Play(GameObject.FindGameObjectWithTag("Tags").GetComponent<Tags>().whichHero1 + "v_stovi1");
	}
	/// <summary>
	/// Locks input after a goal. It resets the joysticks, restores the button textures and hides
	/// the pause button. It also disables the joystick components, disabling the second one only in
	/// duel.
	/// </summary>
	void disableOther()
	{
		Refs.Instance.joystick1OBJ.GetComponent<Player1Joystick>().ResetJoystick();
		if(Refs.Instance.gameControllerOBJ.GetComponent<KeepersMove>().duel == true)
		{
			Refs.Instance.b2OBJ.GetComponent<GUITexture>().texture = Refs.Instance.joystick2OBJ.GetComponent<Player2Joystick>().kickButton;
			Refs.Instance.joystick2OBJ.GetComponent<Player2Joystick>().ResetJoystick();
			Refs.Instance.b1OBJ.GetComponent<GUITexture>().texture = Refs.Instance.joystick1OBJ.GetComponent<Player1Joystick>().kickButton1;
 		}
		else
		{
			Refs.Instance.b1OBJ.GetComponent<GUITexture>().texture = Refs.Instance.joystick1OBJ.GetComponent<Player1Joystick>().kickButton;
		}
		Refs.Instance.pauseBtnOBJ.SetActive(false);
		Refs.Instance.joystick1OBJ.GetComponent<Player1Joystick>().enabled = false;
		if(Refs.Instance.gameControllerOBJ.GetComponent<KeepersMove>().duel == true)
		{	
			Refs.Instance.joystick2OBJ.GetComponent<Player2Joystick>().enabled = false;
		}
		// Places p1OBJ and p2OBJ 2.2 units up and 0.2 further in z from their actors. For example,
		// a player at (-5, 0.5, 0) puts p1OBJ at (-5, 2.2, 0.2).
		Refs.Instance.p1OBJ.transform.position = new Vector3(Refs.Instance.playerOBJ.transform.position.x,2.2f,Refs.Instance.playerOBJ.transform.position.z+0.2f);
		Refs.Instance.p2OBJ.transform.position = new Vector3(Refs.Instance.opponentOBJ.transform.position.x,2.2f,Refs.Instance.opponentOBJ.transform.position.z+0.2f);
	}
	/// <summary>
	/// Puts the ball, the keepers and both players at kickoff positions but keeps every movement
	/// script disabled. It does nothing in overtime.
	/// </summary>
	void Restart1()
	{
		if(Tags.overtime == false)
		{
		// The trail is turned off and its time set to 0 before the ball is moved, so no streak is
		// drawn from the goal to the centre.
		ball.GetComponent<TrailRenderer>().enabled = false;
		ball.GetComponent<TrailRenderer>().time = 0;
			// Detaching the ball makes the position set next a world position. It also stops the
			// ball from following a former parent.
			ball.transform.parent = null;
		ball.transform.position = new Vector3(0,0.25f,0);
		keeper1.transform.position = new Vector3(-8,0.1f,0);
		keeper2.transform.position = new Vector3(8,0.1f,0);
		// The side that conceded starts nearer the centre ball at x = 0. After a vartai2 goal the
		// opponent moves to x = 2 while the player stays at -5. After a vartai1 goal the player
		// moves to -2 while the opponent stays at 5.
		if(lastScored == 1)
		{
			player.transform.position = new Vector3(-5f, 0.5f, 0);
			opponent.transform.position = new Vector3(2f, 0.5f, 0);
		}
		else if(lastScored == 2)
		{
			player.transform.position = new Vector3(-2f, 0.5f, 0);
			opponent.transform.position = new Vector3(5f, 0.5f, 0);
		}
		else
		{
			player.transform.position = new Vector3(-5f, 0.5f, 0);
			opponent.transform.position = new Vector3(5f, 0.5f, 0);
		}
		// Faces the opponent towards negative x and the player towards positive x, so each looks
		// at the other across the centre.
		opponent.transform.localEulerAngles = new Vector3(0,270,0);
		player.transform.localEulerAngles = new Vector3(0,90,0);
		Refs.Instance.p1OBJ.transform.position = new Vector3(Refs.Instance.playerOBJ.transform.position.x,2.2f,Refs.Instance.playerOBJ.transform.position.z+0.2f);
		Refs.Instance.p2OBJ.transform.position = new Vector3(Refs.Instance.opponentOBJ.transform.position.x,2.2f,Refs.Instance.opponentOBJ.transform.position.z+0.2f);
		Refs.Instance.rodykle1OBJ.transform.GetComponent<Renderer>().enabled = false;
		Refs.Instance.rodykle2OBJ.transform.GetComponent<Renderer>().enabled = false;
		Refs.Instance.opponentOBJ.GetComponent<PlayerTwo>().enabled = false;
		Refs.Instance.opponentOBJ.GetComponent<OpponentMovement>().enabled = false;
		Refs.Instance.playerOBJ.GetComponent<PlayerMovement>().enabled = false;
		Refs.Instance.gameControllerOBJ.GetComponent<KeepersMove>().enabled = false;
			Refs.Instance.p1OBJ.transform.position = new Vector3(Refs.Instance.playerOBJ.transform.position.x,2.2f,Refs.Instance.playerOBJ.transform.position.z+0.2f);
			Refs.Instance.p2OBJ.transform.position = new Vector3(Refs.Instance.opponentOBJ.transform.position.x,2.2f,Refs.Instance.opponentOBJ.transform.position.z+0.2f);
			Refs.Instance.playerOBJ.transform.GetComponentInChildren<Animation>().Stop(GameObject.FindGameObjectWithTag("Tags").GetComponent<Tags>().whichHero + "stovi1");
			Refs.Instance.opponentOBJ.transform.GetComponentInChildren<Animation>().Stop(GameObject.FindGameObjectWithTag("Tags").GetComponent<Tags>().whichHero1 + "stovi1");
			Refs.Instance.keeper1OBJ.transform.GetComponentInChildren<Animation>().Stop(GameObject.FindGameObjectWithTag("Tags").GetComponent<Tags>().whichHero + "v_stovi1");
			Refs.Instance.keeper2OBJ.transform.GetComponentInChildren<Animation>().Stop(GameObject.FindGameObjectWithTag("Tags").GetComponent<Tags>().whichHero1 + "v_stovi1");
		}
	}
	/// <summary>
	/// Does the same kickoff reset as Restart1, but also clears gameOver and the ball rotation,
	/// re-enables the time display and the pause button, and turns the controls back on for the
	/// current mode. In overtime it loads scene 0 instead.
	/// </summary>
	public void Restart()
	{
		if(Tags.overtime == false)
		{
		ball.GetComponent<TrailRenderer>().enabled = false;
		ball.GetComponent<TrailRenderer>().time = 0;
			gameOver = false;
			ball.transform.parent = null;
			ball.transform.localRotation = Quaternion.Euler(0,0,0);
			ball.transform.rotation = Quaternion.Euler(0,0,0);
		ball.transform.position = new Vector3(0,0.25f,0);
		keeper1.transform.position = new Vector3(-8,0.1f,0);
		keeper2.transform.position = new Vector3(8,0.1f,0);
		if(lastScored == 1)
		{
			player.transform.position = new Vector3(-5f, 0.5f, 0);
			opponent.transform.position = new Vector3(2f, 0.5f, 0);
		}
		else if(lastScored == 2)
		{
			player.transform.position = new Vector3(-2f, 0.5f, 0);
			opponent.transform.position = new Vector3(5f, 0.5f, 0);
		}
		else
		{
			player.transform.position = new Vector3(-5f, 0.5f, 0);
			opponent.transform.position = new Vector3(5f, 0.5f, 0);
		}
		opponent.transform.localEulerAngles = new Vector3(0,270,0);
		player.transform.localEulerAngles = new Vector3(0,90,0);
		Refs.Instance.p1OBJ.transform.position = new Vector3(Refs.Instance.playerOBJ.transform.position.x,2.2f,Refs.Instance.playerOBJ.transform.position.z+0.2f);
		Refs.Instance.p2OBJ.transform.position = new Vector3(Refs.Instance.opponentOBJ.transform.position.x,2.2f,Refs.Instance.opponentOBJ.transform.position.z+0.2f);
			Refs.Instance.rodykle1OBJ.transform.GetComponent<Renderer>().enabled = false;
			Refs.Instance.rodykle2OBJ.transform.GetComponent<Renderer>().enabled = false;
			Refs.Instance.laikasOBJ.GetComponent<HandleTime>().enabled = true;
			timer = 3;
		Refs.Instance.opponentOBJ.GetComponent<PlayerTwo>().enabled = false;
		Refs.Instance.opponentOBJ.GetComponent<OpponentMovement>().enabled = false;
		Refs.Instance.playerOBJ.GetComponent<PlayerMovement>().enabled = true;
			Refs.Instance.p1OBJ.transform.position = new Vector3(Refs.Instance.playerOBJ.transform.position.x,2.2f,Refs.Instance.playerOBJ.transform.position.z+0.2f);
			Refs.Instance.p2OBJ.transform.position = new Vector3(Refs.Instance.opponentOBJ.transform.position.x,2.2f,Refs.Instance.opponentOBJ.transform.position.z+0.2f);
		Refs.Instance.pauseBtnOBJ.SetActive(true);
		Refs.Instance.joystick1OBJ.GetComponent<Player1Joystick>().enabled = true;
		Refs.Instance.joystick1OBJ.SetActive(true);
		Refs.Instance.b1OBJ.SetActive(true);
		Refs.Instance.js1OBJ.SetActive(true);
		// Duel hands the opponent to PlayerTwo with the second joystick and buttons. Otherwise
		// OpponentMovement drives it. Only one of the two opponent scripts is left enabled.
		if(Refs.Instance.gameControllerOBJ.GetComponent<KeepersMove>().duel == true)
		{
			Refs.Instance.opponentOBJ.GetComponent<PlayerTwo>().enabled = true;
			Refs.Instance.opponentOBJ.GetComponent<OpponentMovement>().enabled = false;
			Refs.Instance.joystick2OBJ.GetComponent<Player2Joystick>().enabled = true;
			Refs.Instance.joystick2OBJ.SetActive(true);
			Refs.Instance.b2OBJ.SetActive(true);
			Refs.Instance.js2OBJ.SetActive(true);
		}
		else
		{
			Refs.Instance.opponentOBJ.GetComponent<PlayerTwo>().enabled = false;
			Refs.Instance.opponentOBJ.GetComponent<OpponentMovement>().enabled = true;
		}
		Refs.Instance.gameControllerOBJ.GetComponent<KeepersMove>().enabled = true;
		}
		else
		{
				SceneManager.LoadScene(0);
		AMenu.mInstance.hideBanner();		
		}
	}
	/// <summary>
	/// Puts the ball and the actors into their idle starting state and then deactivates them. In
	/// the shown flow it runs after an overtime win below step 5, just after worldOBJ is animated.
	/// </summary>
	void ToMenu()
	{
		Refs.Instance.gameControllerOBJ.GetComponent<KeepersMove>().enabled = false;
		Refs.Instance.ballOBJ.transform.parent = null;
		Refs.Instance.ballOBJ.GetComponent<TrailRenderer>().enabled = false;
		Refs.Instance.ballOBJ.GetComponent<TrailRenderer>().time = 0;
		Refs.Instance.ballOBJ.transform.position = new Vector3(0,0.25f,0);
		// Re-enables the collider on the ball's second child as well as its own collider. Its own
		// collider is made a trigger again so OnTriggerEnter keeps firing, and the rigidbody is
		// made non-kinematic with zero velocity.
		Refs.Instance.ballOBJ.transform.GetChild(1).GetComponent<Collider>().enabled = true;
		Refs.Instance.ziedas1OBJ.GetComponent<Renderer>().enabled = false;
		Refs.Instance.ziedas2OBJ.GetComponent<Renderer>().enabled = false;
		Refs.Instance.rodykle1OBJ.transform.GetComponent<Renderer>().enabled = false;
		Refs.Instance.rodykle2OBJ.transform.GetComponent<Renderer>().enabled = false;
		Refs.Instance.ballOBJ.transform.rotation = transform.rotation;
		Refs.Instance.ballOBJ.GetComponent<Collider>().enabled = true;
		Refs.Instance.ballOBJ.GetComponent<Rigidbody>().isKinematic = false;
		Refs.Instance.ballOBJ.GetComponent<Collider>().isTrigger = true;
		Refs.Instance.ballOBJ.GetComponent<Rigidbody>().maxAngularVelocity = 60;
		Refs.Instance.ballOBJ.GetComponent<Rigidbody>().velocity = Vector3.zero;
		Refs.Instance.ballOBJ.transform.rotation = Quaternion.identity;
		Refs.Instance.playerOBJ.transform.position = new Vector3(-5f, 0.5f, 0);
		Refs.Instance.opponentOBJ.transform.position = new Vector3(5f, 0.5f, 0);
		Refs.Instance.opponentOBJ.transform.localEulerAngles = new Vector3(0,270,0);
		Refs.Instance.playerOBJ.transform.localEulerAngles = new Vector3(0,90,0);
		Refs.Instance.opponentOBJ.GetComponent<PlayerTwo>().enabled = false;
		Refs.Instance.opponentOBJ.GetComponent<OpponentMovement>().enabled = false;
		
		Refs.Instance.playerOBJ.GetComponent<PlayerMovement>().enabled = false;

		Refs.Instance.playerOBJ.transform.GetComponentInChildren<Animation>().Play(GameObject.FindGameObjectWithTag("Tags").GetComponent<Tags>().whichHero + "stovi1");
		Refs.Instance.opponentOBJ.transform.GetComponentInChildren<Animation>().Play(GameObject.FindGameObjectWithTag("Tags").GetComponent<Tags>().whichHero1 + "stovi1");
		Refs.Instance.keeper1OBJ.transform.GetComponentInChildren<Animation>().Play(GameObject.FindGameObjectWithTag("Tags").GetComponent<Tags>().whichHero + "v_stovi1");
		Refs.Instance.keeper2OBJ.transform.GetComponentInChildren<Animation>().Play(GameObject.FindGameObjectWithTag("Tags").GetComponent<Tags>().whichHero1 + "v_stovi1");
		Refs.Instance.laikasOBJ.GetComponent<TextMesh>().text = "";
		Refs.Instance.p1OBJ.transform.position = new Vector3(Refs.Instance.playerOBJ.transform.position.x,2.2f,Refs.Instance.playerOBJ.transform.position.z+0.2f);
		Refs.Instance.p2OBJ.transform.position = new Vector3(Refs.Instance.opponentOBJ.transform.position.x,2.2f,Refs.Instance.opponentOBJ.transform.position.z+0.2f);
		// The score texts are cleared only outside overtime. An overtime goal at vartai2 has
		// already emptied them in OnTriggerEnter.
		if(Tags.overtime == false)
		{
				GameObject.FindGameObjectWithTag("Score1").GetComponent<TextMesh>().text = "";
				GameObject.FindGameObjectWithTag("Score2").GetComponent<TextMesh>().text = "";
		}
		Refs.Instance.playerOBJ.SetActive(false);
		Refs.Instance.opponentOBJ.SetActive(false);
		Refs.Instance.keeper1OBJ.SetActive(false);
		Refs.Instance.keeper2OBJ.SetActive(false);
		Refs.Instance.p1OBJ.SetActive(false);
		Refs.Instance.p2OBJ.SetActive(false);
		// Outside the world cup, the tagged button objects are destroyed: B1 and Bg1, plus B2 and
		// Bg2 in duel. In the world cup, the first player's controls are only deactivated.
		if(Tags.worldcup == false)
		{
			if(Refs.Instance.gameControllerOBJ.GetComponent<KeepersMove>().duel == false)
			{
				Refs.Instance.joystick1OBJ.GetComponent<Player1Joystick>().enabled = false;
				Refs.Instance.joystick1OBJ.SetActive(false);
				Destroy(GameObject.FindGameObjectWithTag("B1"));
				Destroy(GameObject.FindGameObjectWithTag("Bg1"));
			}
			else
			{
			Refs.Instance.joystick1OBJ.GetComponent<Player1Joystick>().enabled = false;
			Refs.Instance.joystick2OBJ.GetComponent<Player2Joystick>().enabled = false;
			Refs.Instance.joystick1OBJ.SetActive(false);
			Refs.Instance.joystick2OBJ.SetActive(false);
			Destroy(GameObject.FindGameObjectWithTag("B1"));
			Destroy(GameObject.FindGameObjectWithTag("B2"));
			Destroy(GameObject.FindGameObjectWithTag("Bg1"));
			Destroy(GameObject.FindGameObjectWithTag("Bg2"));
			}
		}
		else
		{
			Refs.Instance.b1OBJ.SetActive(false);
			Refs.Instance.js1OBJ.SetActive(false);
			Refs.Instance.joystick1OBJ.GetComponent<Player1Joystick>().enabled = false;
			Refs.Instance.joystick1OBJ.SetActive(false);
		}
	}
}
