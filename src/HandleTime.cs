/*
 * Runs the 60-second match clock and, once it runs out, settles the result and leaves the match.
 * While time remains, Update counts laikas down and writes it, zero-padded, to the text tagged
 * Laikas. On the first frame after it ends, Update compares the two HandleScore scores, plays
 * sounds, reports to Play Games, calls ToMenu to freeze and clear the field, and calls setup to
 * pick a result image that the next Update animates. Five seconds later restartGame is set: a
 * normal match pans the camera and reloads scene 0, while a World Cup match advances Tags.step,
 * returns to the menu, or on a draw keeps the scene for overtime. pauseGame1 freezes play without
 * clearing the field, and resumeGame switches the controls back on.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using System.Collections.Generic;

public class HandleTime : MonoBehaviour {

	/// <summary>
	/// Remaining match time in seconds; Start sets it to 60 and Update counts it down until it
	/// rounds to 0.
	/// </summary>
	public float laikas;
	/// <summary>
	/// Two-phase flag for the non-World Cup exit: false on the first restart frame, which does the
	/// cleanup, true afterwards while the camera moves.
	/// </summary>
	private bool changeCam = false;
	/// <summary>
	/// Set once the post-match timer expires; from then on Update runs the exit branch instead of
	/// the result branch.
	/// </summary>
	public bool restartGame;
	private GameObject postWindow;
	/// <summary>
	/// Set by setup and consumed at the top of the next Update, so the EndImage animation starts
	/// one frame after the sprite is chosen.
	/// </summary>
	private bool swoop;
    public AudioSource[] garsai;
    /// <summary>
    /// Post-match delay in seconds. Its start value of 5 also marks the first frame after the clock
    /// ends: the result block runs only while timer still equals 5, and the subtraction after it
    /// moves timer off 5. Any other start value set in the Inspector means the result block never
    /// runs.
    /// </summary>
    public float timer = 5; //po rungtyniu

	void Start () {
        garsai = GetComponents<AudioSource>();
        // Shown for the match; Update hides it again when time runs out.
        Refs.Instance.laikrodisOBJ.SetActive(true);
		// Cached because setup and the exit branches use the post-match window repeatedly.
		postWindow = Refs.Instance.postWindowOBJ;
		laikas = 60;
	}

	void Update () {

		// Playing from normalized time 0 restarts EndImage even if it has already played.
		if(swoop) {
			swoop = false;
			postWindow.GetComponent<Animator>().Play("EndImage",-1,0);
		}
		// Rounding stops the countdown once laikas falls below about 0.5, not at exactly 0.
		// Example: at 0.52 the test passes, a 0.03 s frame brings it to 0.49, the text shows 00
		// for that frame, and the next frame takes the else branch.
		if(Mathf.Round(laikas) > 0) {
			laikas -= Time.deltaTime;
			// Values of 9 and below get a leading zero so the clock always shows two digits: 9.4
			// rounds to 9 and shows 09, while 9.6 rounds to 10 and shows 10.
			if(Mathf.Round(laikas) > 9) {
				GameObject.FindGameObjectWithTag("Laikas").GetComponent<TextMesh>().text = Mathf.Round(laikas).ToString();
			}
			else {
				GameObject.FindGameObjectWithTag("Laikas").GetComponent<TextMesh>().text = "0" + Mathf.Round(laikas).ToString();
			}
		}
		else {
			// Runs on every frame after time is up, not just once, so the clock text stays empty.
			GameObject.FindGameObjectWithTag("Laikas").GetComponent<TextMesh>().text = string.Empty;
			Refs.Instance.laikrodisOBJ.SetActive(false);
			if(!restartGame) {
				if(timer == 5)
				{
					Refs.Instance.ballOBJ.GetComponent<Ball>().lastScored = 0;

					if(!Tags.worldcup)
					{
						// Every finished normal match submits 1 to fb_t, whatever the result.
						Prime31.PlayGameServices.submitScore("fb_t", 1);
						Refs.Instance.pauseBtnOBJ.SetActive(false);

						// score1 above score2. Sound 3 plays before ToMenu and sound 1 after it.
						if(GameObject.FindGameObjectWithTag("ScoreHandle").GetComponent<HandleScore>().score1 > GameObject.FindGameObjectWithTag("ScoreHandle").GetComponent<HandleScore>().score2)
						{
							Prime31.PlayGameServices.unlockAchievement("YOUR_ACHIEVEMENT_ID_ONEONONE_VICTORY", true);
							Refs.Instance.ballOBJ.GetComponent<Ball>().salut();
							Sounds.manager.GetComponent<Sounds>().PlayOnce(Sounds.manager.GetComponents<AudioSource>() [3]); //win fan
							ToMenu();
							Sounds.manager.GetComponent<Sounds>().PlayOncePitch(Sounds.manager.GetComponents<AudioSource>() [1]); //win

							// Only a match with duel unset counts toward fb_wm and uses window 7;
							// with duel set the same result uses window 4.
							if(!Refs.Instance.gameControllerOBJ.GetComponent<KeepersMove>().duel)
							{
								Prime31.PlayGameServices.submitScore("fb_wm", 1);
								setup(7);
							}
							else
							{
								setup(4);
							}
						}
						
						else if(GameObject.FindGameObjectWithTag("ScoreHandle").GetComponent<HandleScore>().score1 < GameObject.FindGameObjectWithTag("ScoreHandle").GetComponent<HandleScore>().score2)
						{
							// score1 below score2: with duel unset this plays the boo and window
							// 6; with duel set the win sound and salut still play, with window 5.
							ToMenu();

							if(!Refs.Instance.gameControllerOBJ.GetComponent<KeepersMove>().duel)
							{
								Sounds.manager.GetComponent<Sounds>().PlayOnce(Sounds.manager.GetComponents<AudioSource>() [4]); //loose boo
								setup(6);
							}
							else
							{
								Sounds.manager.GetComponent<Sounds>().PlayOncePitch(Sounds.manager.GetComponents<AudioSource>() [1]); //win
								Refs.Instance.ballOBJ.GetComponent<Ball>().salut();
								Sounds.manager.GetComponent<Sounds>().PlayOnce(Sounds.manager.GetComponents<AudioSource>() [3]); //win fan
								setup(5);
							}
						}
						else
						{
							// Equal scores in a normal match end it as a draw with window 9; there
							// is no overtime here.
							Sounds.manager.GetComponent<Sounds>().PlayOncePitch(Sounds.manager.GetComponents<AudioSource>() [2]); //draw whistle
							ToMenu();
							setup(9);
						}

						// Hidden after all three results of a normal match.
						Refs.Instance.KickBar.SetActive(false);
					}
					else
					{
                        // World Cup matches also submit to fb_t, before the result is known.
                        Prime31.PlayGameServices.submitScore("fb_t", 1);
                        Refs.Instance.schemeOBJ.SetActive(false);


                        // A draw leads to overtime: ToMenu is not called, so players and ball stay
                        // on the field and pauseGame1 freezes them, and KickBar stays visible.
                        // Tags.overtime is read below when the timer expires, and by ToMenu when
                        // deciding whether to clear the score texts.
                        if(GameObject.FindGameObjectWithTag("ScoreHandle").GetComponent<HandleScore>().score2 == GameObject.FindGameObjectWithTag("ScoreHandle").GetComponent<HandleScore>().score1)
                        {
                            //overtime
                            Refs.Instance.pauseBtnOBJ.SetActive(false);
                            Tags.overtime = true;
                            Sounds.manager.GetComponent<Sounds>().PlayOncePitch(Sounds.manager.GetComponents<AudioSource>() [2]); //draw whistle
                            setup(8);
                            pauseGame1();
                        }
                        else
                        {
                            Refs.Instance.pauseBtnOBJ.SetActive(false);
                            // Cleared before ToMenu runs, so ToMenu clears the score texts for a
                            // decided World Cup match.
                            Tags.overtime = false;
                            if(GameObject.FindGameObjectWithTag("ScoreHandle").GetComponent<HandleScore>().score1 > GameObject.FindGameObjectWithTag("ScoreHandle").GetComponent<HandleScore>().score2)
                            {

                                Sounds.manager.GetComponent<Sounds>().PlayOncePitch(Sounds.manager.GetComponents<AudioSource>() [1]); //win
                                Refs.Instance.ballOBJ.GetComponent<Ball>().salut();

                                ToMenu();
                                // Tags.step 5 is the final stage here: only a win there brings the
                                // World Cup achievements, the fb_w score and window 10; wins at
                                // earlier stages use window 7.
                                if(Tags.step != 5)
                                {
                                    Sounds.manager.GetComponent<Sounds>().PlayOnce(Sounds.manager.GetComponents<AudioSource>() [3]); //win fan
                                    setup(7);
                                }
                                else
                                {
                                    Sounds.manager.GetComponent<Sounds>().PlayOnce(Sounds.manager.GetComponents<AudioSource>() [3]); //win fan

                                    Prime31.PlayGameServices.incrementAchievement("YOUR_ACHIEVEMENT_ID_WORLDCUP_ROUND32", 1);
                                    Prime31.PlayGameServices.incrementAchievement("YOUR_ACHIEVEMENT_ID_WORLDCUP_VICTORIES", 1);
                                    Prime31.PlayGameServices.incrementAchievement("YOUR_ACHIEVEMENT_ID_WORLDCUP_QUARTER_FINALS", 1);

                                    Prime31.PlayGameServices.unlockAchievement("YOUR_ACHIEVEMENT_ID_WORLDCUP_VICTORY", true);

                                    Prime31.PlayGameServices.submitScore("fb_w", 1);

                                    setup(10);
                                }

                            }
                            else
                            {
                                // A World Cup loss uses the same boo and window 6 as a normal loss
                                // with duel unset.
                                ToMenu();
                                Sounds.manager.GetComponent<Sounds>().PlayOnce(Sounds.manager.GetComponents<AudioSource>() [4]); //loose boo
                                setup(6);
                            }
                            Refs.Instance.KickBar.SetActive(false);
                        }
					}
				}

				// Counts down on every frame after the clock ends until the exit branch takes
				// over; at 60 fps restartGame is set about 300 frames after the result appears.
				timer -= Time.deltaTime;
				if(timer <= 0) {
					if(!Tags.worldcup) {
						restartGame = true;
					}
					else {
						restartGame = true;
						
						// A World Cup draw also sets perejimasOBJ's laikas to 3 before activating
						// it.
						if(Tags.overtime)
						{
							Refs.Instance.perejimasOBJ.GetComponent<perejimas>().laikas = 3;
							Refs.Instance.perejimasOBJ.SetActive(true);
						}
					}

				}
			}
		}

		// Exit branch, entered on every frame from the timer expiry until this component is
		// disabled or the scene changes.
		if(restartGame) {
			if(!Tags.worldcup) {
				// First frame: stop scoring, hide the result image and call destroyPart; the
				// camera starts moving on the next frame.
				if(!changeCam) {
					GameObject.FindGameObjectWithTag("ScoreHandle").GetComponent<HandleScore>().enabled = false;
					postWindow.transform.GetChild(0).gameObject.SetActive(false);
                    Refs.Instance.ballOBJ.GetComponent<Ball>().destroyPart();
					
					changeCam = true;
				}
				else {
                    // Each frame covers 10% of the remaining rotation and distance toward (0,
                    // 12.5, -7.7) pitched 65 degrees, so progress depends on frame rate: from 10
                    // units away, about 44 frames bring it within 0.1 (10 × 0.9^44 ≈ 0.097).
                    Camera.main.transform.rotation = Quaternion.Slerp (Camera.main.transform.rotation, Quaternion.Euler(65,0,0), 0.1f);
					Camera.main.transform.position = Vector3.Lerp(Camera.main.transform.position,new Vector3(0,12.5f,-7.7f),0.1f);
                    // Only distance is checked; the rotation is snapped together with the
                    // position.
                    if(Vector3.Distance(Camera.main.transform.position,new Vector3(0,12.5f,-7.7f)) < 0.1f) {
                        Camera.main.transform.rotation = Quaternion.Euler(65,0,0);
                        Camera.main.transform.position = new Vector3(0,12.5f,-7.7f);
						
						// Disabled first so Update stops; LoadScene switches scenes only at the
						// end of the frame, so the statements after it still run.
						GetComponent<HandleTime>().enabled = false;
						AdsManager.showInterstitial();
                        Refs.selectHero1 = 0;
                        Refs.selectMultipleHero1 = 0;
						Refs.selectMultipleHero2 = 1;
						SceneManager.LoadScene(0);
						AMenu.mInstance.hideBanner();
					}
				}
			}
			else
			{
                //worldcup
                if(GameObject.FindGameObjectWithTag("ScoreHandle").GetComponent<HandleScore>().score1 > GameObject.FindGameObjectWithTag("ScoreHandle").GetComponent<HandleScore>().score2)
                {
                    // The result is logged to Flurry as score1:score2; for example, a 3-1 win at
                    // stage 2 logs WorldCup Stage2 Won with Score 3:1.
                    Dictionary<string,string> parameters = new Dictionary<string,string>();
                    parameters.Add("Score", GameObject.FindGameObjectWithTag("ScoreHandle").GetComponent<HandleScore>().score1 + ":" + GameObject.FindGameObjectWithTag("ScoreHandle").GetComponent<HandleScore>().score2);
                    Prime31.FlurryAnalytics.logEvent("WorldCup Stage" + Tags.step + " Won", parameters);

                    // Before the final stage the scene is kept: scoring, the result image and this
                    // component are switched off, Tags.step advances and WorldSchema.Animate runs.
                    if(Tags.step != 5)
                    {
                        GameObject.FindGameObjectWithTag("ScoreHandle").GetComponent<HandleScore>().enabled = false;
                        postWindow.transform.GetChild(0).gameObject.SetActive(false);
                        Refs.Instance.ballOBJ.GetComponent<Ball>().destroyPart();
                        GetComponent<HandleTime>().enabled = false;
                        Tags.step++;
                        Refs.Instance.worldOBJ.SetActive(true);
                        Refs.Instance.worldOBJ.GetComponent<WorldSchema>().Animate();
                        restartGame = false;
                    }
                    else
                    {
                        // Winning stage 5 ends the cup and returns to scene 0 the same way as a
                        // loss.
                        AdsManager.showInterstitial();
                        Refs.selectHero1 = 0;
                        Refs.selectMultipleHero1 = 0;
						Refs.selectMultipleHero2 = 1;
						SceneManager.LoadScene(0);
						AMenu.mInstance.hideBanner();
                    }
                }
                else if(GameObject.FindGameObjectWithTag("ScoreHandle").GetComponent<HandleScore>().score1 < GameObject.FindGameObjectWithTag("ScoreHandle").GetComponent<HandleScore>().score2)
                {
                    // A World Cup loss at any stage ends the run: logged as Lost, then the
                    // interstitial and scene 0.
                    Dictionary<string,string> parameters = new Dictionary<string,string>();
                    parameters.Add("Score", GameObject.FindGameObjectWithTag("ScoreHandle").GetComponent<HandleScore>().score1 + ":" + GameObject.FindGameObjectWithTag("ScoreHandle").GetComponent<HandleScore>().score2);
                    Prime31.FlurryAnalytics.logEvent("WorldCup Stage" + Tags.step + " Lost", parameters);
                    AdsManager.showInterstitial();
                    Refs.selectHero1 = 0;
                    Refs.selectMultipleHero1 = 0;
					Refs.selectMultipleHero2 = 1;
					SceneManager.LoadScene(0);
					AMenu.mInstance.hideBanner();
                }
                else
                {
                    // A draw does not leave the scene: the scheme is shown, the result image
                    // hidden, and this component disabled while Tags.overtime is still set from
                    // the result block.
                    Dictionary<string,string> parameters = new Dictionary<string,string>();
                    parameters.Add("Score", GameObject.FindGameObjectWithTag("ScoreHandle").GetComponent<HandleScore>().score1 + ":" + GameObject.FindGameObjectWithTag("ScoreHandle").GetComponent<HandleScore>().score2);
                    Prime31.FlurryAnalytics.logEvent("WorldCup Stage" + Tags.step + " Draw", parameters);

                    Refs.Instance.schemeOBJ.SetActive(true);
                    postWindow.transform.GetChild(0).gameObject.SetActive(false);
                    GetComponent<HandleTime>().enabled = false;
                }
			}
		}
	}

	/// <summary>
	/// window indexes PostWindowsSetup.windows and must be within its length; it selects the result
	/// image and schedules the swoop animation.
	/// </summary>
	void setup(int window) {
        // Child 0 holds the result Image; the exit branches and resumeGame hide it again.
        postWindow.transform.GetChild(0).gameObject.SetActive(true);
		postWindow.transform.GetChild(0).GetComponent<Image>().sprite = postWindow.GetComponent<PostWindowsSetup>().windows[window]; //set proper result
		swoop = true;
	}

	/// <summary>
	/// Freezes and clears the field after a decided result: stops the keepers' controller, resets
	/// ball and players, hides markers, HUD texts, players, keepers and the controls. Update calls
	/// it for every decided result but not for the World Cup draw, which uses pauseGame1 and keeps
	/// the players active.
	/// </summary>
	void ToMenu() {
        Refs.Instance.gameControllerOBJ.GetComponent<KeepersMove>().enabled = false;

        // Detached so the ball no longer moves with a parent, then placed at (0, 0.25, 0).
        Refs.Instance.ballOBJ.transform.parent = null;
        Refs.Instance.ballOBJ.GetComponent<TrailRenderer>().enabled = false;
        // A trail time of 0 with the renderer disabled keeps the jump to the new position from
        // drawing a streak.
        Refs.Instance.ballOBJ.GetComponent<TrailRenderer>().time = 0;
        Refs.Instance.ballOBJ.transform.position = new Vector3(0,.25f,0);
		Refs.Instance.ballOBJ.transform.GetChild(1).GetComponent<Collider>().enabled = true;

        Refs.Instance.ziedas1OBJ.GetComponent<Renderer>().enabled = false;
        Refs.Instance.ziedas2OBJ.GetComponent<Renderer>().enabled = false;
        Refs.Instance.rodykle1OBJ.transform.GetComponent<Renderer>().enabled = false;
        Refs.Instance.rodykle2OBJ.transform.GetComponent<Renderer>().enabled = false;
		
		// Overwritten by Quaternion.identity a few lines below, so the ball ends unrotated.
		Refs.Instance.ballOBJ.transform.rotation = transform.rotation;
		Refs.Instance.ballOBJ.GetComponent<Collider>().enabled = true;
		Refs.Instance.ballOBJ.GetComponent<Rigidbody>().isKinematic = false;
		Refs.Instance.ballOBJ.GetComponent<Collider>().isTrigger = true;
		Refs.Instance.ballOBJ.GetComponent<Rigidbody>().maxAngularVelocity = 60;
		Refs.Instance.ballOBJ.GetComponent<Rigidbody>().velocity = Vector3.zero;
		Refs.Instance.ballOBJ.transform.rotation = Quaternion.identity;

		// Player at x = -5 with yaw 90 and opponent at x = 5 with yaw 270, so they face each other
		// across the origin.
		Refs.Instance.playerOBJ.transform.position = new Vector3(-5f,0.5f,0f);
		Refs.Instance.opponentOBJ.transform.position = new Vector3(5f,0.5f,0f);
		Refs.Instance.opponentOBJ.transform.localEulerAngles = new Vector3(0,270,0);
		Refs.Instance.playerOBJ.transform.localEulerAngles = new Vector3(0,90,0);
		Refs.Instance.opponentOBJ.GetComponent<PlayerTwo>().enabled = false;
		Refs.Instance.opponentOBJ.GetComponent<OpponentMovement>().enabled = false;
		Refs.Instance.playerOBJ.GetComponent<PlayerMovement>().enabled = false;
		// The clip name is the whichHero or whichHero1 prefix from the Tags object followed by
		// stovi1; each keeper uses the same prefix as its side.
		Refs.Instance.playerOBJ.GetComponentInChildren<Animation>().Play(GameObject.FindGameObjectWithTag("Tags").GetComponent<Tags>().whichHero+"stovi1");
		Refs.Instance.opponentOBJ.GetComponentInChildren<Animation>().Play(GameObject.FindGameObjectWithTag("Tags").GetComponent<Tags>().whichHero1+"stovi1");
		Refs.Instance.keeper1OBJ.GetComponentInChildren<Animation>().Play(GameObject.FindGameObjectWithTag("Tags").GetComponent<Tags>().whichHero+"stovi1");
		Refs.Instance.keeper2OBJ.GetComponentInChildren<Animation>().Play(GameObject.FindGameObjectWithTag("Tags").GetComponent<Tags>().whichHero1+"stovi1");
		GameObject.FindGameObjectWithTag("Laikas").GetComponent<TextMesh>().text = string.Empty;
        // During overtime the score texts stay on screen.
        if(!Tags.overtime)
        {
		    GameObject.FindGameObjectWithTag("Score1").GetComponent<TextMesh>().text = string.Empty;
		    GameObject.FindGameObjectWithTag("Score2").GetComponent<TextMesh>().text = string.Empty;
        }

		Refs.Instance.playerOBJ.SetActive(false);
		Refs.Instance.opponentOBJ.SetActive(false);
		Refs.Instance.keeper1OBJ.SetActive(false);
		Refs.Instance.keeper2OBJ.SetActive(false);
		Refs.Instance.p1OBJ.SetActive(false);
		Refs.Instance.p2OBJ.SetActive(false);

		if(!Tags.worldcup) {
			// A disabled Player2Joystick means only player one has on-screen controls, so only B1
			// and Bg1 are destroyed; otherwise both sets are.
			if(!Refs.Instance.joystick2OBJ.GetComponent<Player2Joystick>().enabled) {
				Refs.Instance.joystick1OBJ.GetComponent<Player1Joystick>().enabled = false;
				Refs.Instance.joystick1OBJ.SetActive(false);
				
				Destroy(GameObject.FindGameObjectWithTag("B1"));
				Destroy(GameObject.FindGameObjectWithTag("Bg1"));
			}
			else {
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
		else {
			// The World Cup path hides b1OBJ and js1OBJ and destroys nothing.
			Refs.Instance.b1OBJ.SetActive(false);
			Refs.Instance.js1OBJ.SetActive(false);
			Refs.Instance.joystick1OBJ.GetComponent<Player1Joystick>().enabled = false;
			Refs.Instance.joystick1OBJ.SetActive(false);
		}
	}

	/// <summary>
	/// Stops the keeper controller, both movement scripts and the joysticks and plays idle clips,
	/// but leaves players, ball and HUD objects active; duel decides whether joystick two is
	/// stopped too.
	/// </summary>
	void pauseGame() {
        Refs.Instance.pauseBtnOBJ.SetActive(false);
		Refs.Instance.gameControllerOBJ.GetComponent<KeepersMove>().enabled = false;
		Refs.Instance.opponentOBJ.GetComponent<PlayerTwo>().enabled = false;
		Refs.Instance.opponentOBJ.GetComponent<OpponentMovement>().enabled = false;
		Refs.Instance.playerOBJ.GetComponent<PlayerMovement>().enabled = false;
		GameObject.FindGameObjectWithTag("Laikas").GetComponent<TextMesh>().text = string.Empty;
		Refs.Instance.joystick1OBJ.GetComponent<Player1Joystick>().enabled = false;
		Refs.Instance.playerOBJ.GetComponentInChildren<Animation>().Play(GameObject.FindGameObjectWithTag("Tags").GetComponent<Tags>().whichHero+"stovi1");
		Refs.Instance.opponentOBJ.GetComponentInChildren<Animation>().Play(GameObject.FindGameObjectWithTag("Tags").GetComponent<Tags>().whichHero1+"stovi1");
		Refs.Instance.keeper1OBJ.GetComponentInChildren<Animation>().Play(GameObject.FindGameObjectWithTag("Tags").GetComponent<Tags>().whichHero+"stovi1");
		Refs.Instance.keeper2OBJ.GetComponentInChildren<Animation>().Play(GameObject.FindGameObjectWithTag("Tags").GetComponent<Tags>().whichHero1+"stovi1");
		if(Refs.Instance.gameControllerOBJ.GetComponent<KeepersMove>().duel)
			Refs.Instance.joystick2OBJ.GetComponent<Player2Joystick>().enabled = false;
	}

	/// <summary>
	/// Same stop as pauseGame, preceded by halting the kick bar's blink, stopping the ball and
	/// resetting joysticks and kick button textures; Update calls it for a World Cup draw.
	/// </summary>
	void pauseGame1() {
		Refs.Instance.KickBar.transform.GetChild(0).GetChild(1).GetComponent<blinkKickBar>().enabled = false;
        // Velocities are written only on a non-kinematic body; a kinematic ball is left as it is.
        if(!Refs.Instance.ballOBJ.GetComponent<Rigidbody>().isKinematic)
        {
            Refs.Instance.ballOBJ.GetComponent<Rigidbody>().velocity = Vector3.zero;
            Refs.Instance.ballOBJ.GetComponent<Rigidbody>().angularVelocity = Vector3.zero;
        }

		Refs.Instance.joystick1OBJ.GetComponent<Player1Joystick>().ResetJoystick();
		
		// In a duel b2 gets Player2Joystick.kickButton and b1 gets Player1Joystick.kickButton1;
		// without one, b1 gets kickButton.
		if(Refs.Instance.gameControllerOBJ.GetComponent<KeepersMove>().duel) {
			Refs.Instance.b2OBJ.GetComponent<GUITexture>().texture = Refs.Instance.joystick2OBJ.GetComponent<Player2Joystick>().kickButton;
			Refs.Instance.joystick2OBJ.GetComponent<Player2Joystick>().ResetJoystick();
			Refs.Instance.b1OBJ.GetComponent<GUITexture>().texture = Refs.Instance.joystick1OBJ.GetComponent<Player1Joystick>().kickButton1;
		}
		else {
			Refs.Instance.b1OBJ.GetComponent<GUITexture>().texture = Refs.Instance.joystick1OBJ.GetComponent<Player1Joystick>().kickButton;
		}

        Refs.Instance.pauseBtnOBJ.SetActive(false);
		Refs.Instance.gameControllerOBJ.GetComponent<KeepersMove>().enabled = false;
		Refs.Instance.opponentOBJ.GetComponent<PlayerTwo>().enabled = false;
		Refs.Instance.opponentOBJ.GetComponent<OpponentMovement>().enabled = false;
		Refs.Instance.playerOBJ.GetComponent<PlayerMovement>().enabled = false;
		GameObject.FindGameObjectWithTag("Laikas").GetComponent<TextMesh>().text = string.Empty;
		Refs.Instance.joystick1OBJ.GetComponent<Player1Joystick>().enabled = false;
		Refs.Instance.playerOBJ.GetComponentInChildren<Animation>().Play(GameObject.FindGameObjectWithTag("Tags").GetComponent<Tags>().whichHero+"stovi1");
		Refs.Instance.opponentOBJ.GetComponentInChildren<Animation>().Play(GameObject.FindGameObjectWithTag("Tags").GetComponent<Tags>().whichHero1+"stovi1");
		Refs.Instance.keeper1OBJ.GetComponentInChildren<Animation>().Play(GameObject.FindGameObjectWithTag("Tags").GetComponent<Tags>().whichHero+"stovi1");
		Refs.Instance.keeper2OBJ.GetComponentInChildren<Animation>().Play(GameObject.FindGameObjectWithTag("Tags").GetComponent<Tags>().whichHero1+"stovi1");
		if(Refs.Instance.gameControllerOBJ.GetComponent<KeepersMove>().duel)
			Refs.Instance.joystick2OBJ.GetComponent<Player2Joystick>().enabled = false;
	}

	/// <summary>
	/// Reverses pauseGame1: hides the result image, shows the scheme in the World Cup, and
	/// re-enables the kick bar blink, the pause button, the controllers and player one's controls;
	/// player two's controls come back only when duel is set.
	/// </summary>
	void resumeGame() {
        postWindow.transform.GetChild(0).gameObject.SetActive(false);

        if(Tags.worldcup)
        {
            Refs.Instance.schemeOBJ.SetActive(true);
        }
        Refs.Instance.KickBar.transform.GetChild(0).GetChild(1).GetComponent<blinkKickBar>().enabled = true;
        Refs.Instance.pauseBtnOBJ.SetActive(true);
        Refs.Instance.gameControllerOBJ.GetComponent<KeepersMove>().enabled = true;
        Refs.Instance.opponentOBJ.GetComponent<OpponentMovement>().enabled = true;
        Refs.Instance.playerOBJ.GetComponent<PlayerMovement>().enabled = true;
        // Cleared here; Update writes the clock again on the next frame only if laikas still
        // rounds above 0.
        GameObject.FindGameObjectWithTag("Laikas").GetComponent<TextMesh>().text = string.Empty;
        Refs.Instance.joystick1OBJ.GetComponent<Player1Joystick>().enabled = true;
		Refs.Instance.joystick1OBJ.SetActive(true);
		Refs.Instance.b1OBJ.SetActive(true);
		Refs.Instance.js1OBJ.SetActive(true);
		if(Refs.Instance.gameControllerOBJ.GetComponent<KeepersMove>().duel) {
			Refs.Instance.joystick2OBJ.GetComponent<Player2Joystick>().enabled = true;
			Refs.Instance.joystick2OBJ.SetActive(true);
			Refs.Instance.b2OBJ.SetActive(true);
			Refs.Instance.js2OBJ.SetActive(true);
		}
    }
}
