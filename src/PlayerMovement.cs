/*
 * Drives one player-controlled character each frame. It keeps the character inside the field,
 * moves and turns it from h and v, and then either kicks the ball it holds or tries to tackle the
 * opponent for it. The player owns the ball while the ball's transform is parented to it. Picking
 * up makes the ball kinematic, turns its colliders off and snaps it to a fixed local offset; a
 * kick or a steal reverses this and applies a force. checkMulti reads a touch zone that depends on
 * whether Player2Joystick is enabled: a held touch charges spyrioGreitis, and a released touch
 * fires the kick or tackle. catchInactive and inactiveCatch stop the ball being taken again
 * straight after a kick.
 */
using UnityEngine;
using System.Text.RegularExpressions;

public class PlayerMovement : MonoBehaviour
{
	public bool kicked;

	GameObject ball;
	GameObject opponent;
	GameObject p1;
	/// <summary>
	/// Reused each moving frame to hold the input vector, so no new vector is built per frame.
	/// </summary>
	Vector3 movement;

	public float turnSmoothing = 30f;
	public float speedDampTime = 0.1f;
	public float speed = 3f;
	/// <summary>
	/// Force used by the kick. Each pick-up and each reset in checkMulti sets it to 30, and
	/// AdjustSpeed raises it by one per charging frame up to maxSpeed.
	/// </summary>
	public float spyrioGreitis = 30f;
	public float maxSpeed = 60f;

	/// <summary>
	/// Seconds spent down. Update clears isDown once this passes gulejimoIlgis.
	/// </summary>
	float guliTime;
	public float gulejimoIlgis = 1f;

	public bool isDown;

	/// <summary>
	/// Nothing in this class writes h or v; Update passes them to MovementManagement each frame.
	/// </summary>
	public float h;
	public float v;

	//Button-kick rotation vars

	public Rect button;
	/// <summary>
	/// Set after a kick or a steal. Update clears it on the next frame whose deltaTime passes 0.001
	/// s. While it is set, trigger pickups and tackles are refused.
	/// </summary>
	private bool catchInactive;
	/// <summary>
	/// Seconds since the last kick, counted up to 0.1. Trigger pickups need it at 0.1 or more.
	/// </summary>
	private float inactiveCatch = 0.1f;
	private float inactiveTime;

	public int steals;

	public AudioSource[] garsai;

	void Start ()
	{
		inactiveCatch = 0.1f;
		steals = 0;

		// Sounds are picked later by index 0, 2 and 3, so the order of the AudioSource components
		// on this object matters.
		garsai = GetComponents<AudioSource>();

		Refs.Instance.ziedas1OBJ.GetComponent<Renderer>().enabled = false;


		button = new Rect(Screen.width - 200, Screen.height - 200, 200, 200);

		ball = Refs.Instance.ballOBJ;
		p1 = Refs.Instance.p1OBJ;
		opponent = Refs.Instance.opponentOBJ;
		Refs.Instance.rodykle1OBJ.transform.GetComponent<Renderer>().enabled = false;
	}
	void checkTackle ()
	{
		if (checkMulti())
		{
			// The swing sound plays only when the swing animation is not already running, so
			// repeated releases don't stack sounds.
			if (ball.transform.parent != transform && !GetComponentInChildren<Animation>().IsPlaying(GameObject.FindGameObjectWithTag("Tags").GetComponent<Tags>().whichHero+"musa"))
				Sounds.manager.GetComponent<Sounds>().PlayOncePitch(garsai[2]);

			HandleAnimations(GameObject.FindGameObjectWithTag("Tags").GetComponent<Tags>().whichHero+"musa");
		}


		// A tackle needs all of these: the ball is not held by this player, the opponent is within
		// 1.48 units, no cooldown, the opponent is down in neither controller component, and a
		// kick-zone release. The opponent must carry both OpponentMovement and PlayerTwo for these
		// reads to work.
		if (ball.transform.parent != transform && Vector3.Distance (transform.position, opponent.transform.position) < 1.48f && !catchInactive && !opponent.GetComponent<OpponentMovement> ().isDown && !opponent.GetComponent<PlayerTwo>().isDown && checkMulti())
				{

					Refs.Instance.ziedas2OBJ.GetComponent<Renderer>().enabled = false;

					Refs.Instance.b1OBJ.GetComponent<GUITexture>().texture = Refs.Instance.joystick1OBJ.GetComponent<Player1Joystick>().kickButton;

					// Random.Range with ints excludes the top, so this picks clip 1 or 2.
					opponent.GetComponentInChildren<Animation>().Play(GameObject.FindGameObjectWithTag("Tags").GetComponent<Tags>().whichHero1+"krenta"+Random.Range(1,3));
					
					Refs.Instance.rodykle1OBJ.transform.GetComponent<Renderer>().enabled = false;

					// An enabled Player2Joystick means a second human controls the opponent, so
					// PlayerTwo is knocked down. Otherwise the OpponentMovement controller is
					// knocked down and its shot state cleared.
					if (Refs.Instance.joystick2OBJ.GetComponent<Player2Joystick>().enabled)
					{
						opponent.GetComponent<PlayerTwo>().isDown = true;
						Refs.Instance.rodykle2OBJ.transform.GetComponent<Renderer>().enabled = false;
					}
					else
					{
						opponent.GetComponent<OpponentMovement> ().isDown = true;
						opponent.GetComponent<OpponentMovement>().preShoot = false;
						opponent.GetComponent<OpponentMovement>().shootDelayCounter = 0;
						opponent.GetComponent<OpponentMovement>().preShoot = false;
						opponent.GetComponent<OpponentMovement>().trukdo = false;
					}

					Sounds.manager.GetComponent<Sounds>().PlayOncePitch(garsai[3]);

					if (ball.transform.parent != null)
					{
						steals++;
						// The checks use equality, so each achievement call happens once, when the
						// count reaches exactly 10 or 20. Start resets the count to 0.
						if (steals == 10)
							Prime31.PlayGameServices.unlockAchievement("ACHIEVEMENT_ID_STEALS_10", true);
						if (steals == 20)
							Prime31.PlayGameServices.unlockAchievement("ACHIEVEMENT_ID_STEALS_20", true);
						
						Prime31.PlayGameServices.submitScore("fb_tt", 1, string.Empty);

						ball.GetComponent<TrailRenderer>().enabled = false;
						ball.GetComponent<TrailRenderer>().time = 0;


						ball.transform.GetChild(1).GetComponent<Collider>().enabled = true;



						ball.transform.parent = null; // NUEME NUO PLAYERIO
						ball.transform.rotation = transform.rotation; // SUSUKAM APSISUKIMA PAGAL ZAIDEJO INSTENCIJA


						ball.GetComponent<Collider>().enabled = true;
						ball.GetComponent<Rigidbody>().isKinematic = false; // BALL IS KINEMAMTINES BULSHO
						ball.GetComponent<Collider>().isTrigger = true;
						ball.GetComponent<Rigidbody>().maxAngularVelocity = 20;
					
						Vector3 dir1 = transform.forward;
					 
						Vector3 dir2 = opponent.transform.forward;
					
						// The ball flies along the mean of both facings. Example: this player
						// faces +z and the opponent faces +x, giving (1,0,1), which normalises to
						// (0.707,0,0.707). Opposite facings sum to zero and give no force.
						Vector3 velocityDir = dir1 + dir2;

						Vector3 velocityDirNorm = velocityDir.normalized;

						// With the default spyrioGreitis of 30 the push is 20.
						ball.GetComponent<Rigidbody>().AddForce(velocityDirNorm * spyrioGreitis / 1.5f, ForceMode.Force);

						ball.GetComponent<Rigidbody>().AddRelativeTorque(Vector3.right * 500);
					}
					//STEALING HERE
					catchInactive = true;

					// checkCatch does not look at catchInactive, so if the freed ball is still
					// within 1.2 units this player takes it at once.
					checkCatch();
				}
	}

	void checkCatch()
	{
		// Taking the ball needs it within 1.2 units, free, the game not over and this player
		// standing.
		if (Vector3.Distance(transform.position, ball.transform.position) < 1.2f && ball.transform.parent == null && !ball.GetComponent<Ball>().gameOver && !isDown)
		{
			ball.GetComponent<TrailRenderer>().enabled = true;
			ball.GetComponent<TrailRenderer>().time = 0;

			ball.GetComponent<Collider>().isTrigger = false;
			ball.GetComponent<Rigidbody>().isKinematic = true;
			ball.GetComponent<Collider>().enabled = false;

			ball.transform.GetChild(1).GetComponent<Collider>().enabled = false;






			Refs.Instance.rodykle1OBJ.transform.GetComponent<Renderer>().enabled = true;
			Refs.Instance.rodykle1OBJ.transform.localScale = new Vector3(195, 195, 195);

			// The kick bar shows only outside duel mode.
			if (!Refs.Instance.gameControllerOBJ.GetComponent<KeepersMove>().duel)
				Refs.Instance.KickBar.SetActive(true);

			ball.transform.parent = transform; 
			// Holds the ball just in front of and below the player's pivot. A kick moves it out to
			// z 0.45 before releasing it.
			ball.transform.localPosition = new Vector3(0f, -0.25f, 0.35f);
			ball.transform.localRotation = Quaternion.identity;
			spyrioGreitis = 30;

			Refs.Instance.ziedas1OBJ.GetComponent<Renderer>().enabled = true;
		}
	}
	// Update is called once per frame
	void Update ()
	{

		// Counts only up to the 0.1 limit, so after a kick sets it to 0 it climbs back over about
		// 0.1 s.
		if (inactiveCatch < 0.1f)
			inactiveCatch += Time.deltaTime;

		// Keeps the player within x -8 to 8 and z -6 to 6, whatever movement or physics did this
		// frame.
		transform.position = new Vector3(Mathf.Clamp(transform.position.x, -8.0f, 8.0f),transform.position.y, Mathf.Clamp(transform.position.z,-6.0f, 6.0f));

		if (catchInactive) // jei buvo kazkoks steal (kazkieno)
		{
			GetComponentInChildren<Animation>().Stop(GameObject.FindGameObjectWithTag("Tags").GetComponent<Tags>().whichHero+"bega");

			inactiveTime += Time.deltaTime;
			if (inactiveTime > 0.001f)
			{
				inactiveTime = 0;
				catchInactive = false;
			}
		}

		// A downed player gets back up after gulejimoIlgis seconds, 1 by default.
		if (isDown) // jei guli
		{
			guliTime += Time.deltaTime;
			if (guliTime > gulejimoIlgis)
			{
				guliTime = 0;
				isDown = false;
			}
		}

		// While down or after the game ends, the player neither moves, kicks nor tackles, and the
		// whole checkMulti charge/reset logic is skipped.
		if (!ball.GetComponent<Ball>().gameOver && !isDown)
		{
			MovementManagement(h, v);

			if (ball.transform.parent == transform) checkKick();
			else checkTackle();
		}
	}

	/// <summary>
	/// Called once per frame while the kick zone is held, and acts only when this player holds the
	/// ball. Charging from 30 to maxSpeed 60 takes 30 frames. The arrow grows 10 per frame from 195
	/// to its 450 cap in 26 frames, and the bar fill rises by 0.039 to 1 in 26 frames.
	/// </summary>
	void AdjustSpeed()
	{
		if (ball.transform.parent == transform)
		{
			spyrioGreitis ++; 
			Refs.Instance.rodykle1OBJ.transform.localScale = new Vector3( Mathf.Min( Refs.Instance.rodykle1OBJ.transform.localScale.x + 10, 450 ), Mathf.Min(Refs.Instance.rodykle1OBJ.transform.localScale.y + 10, 450), Mathf.Min(Refs.Instance.rodykle1OBJ.transform.localScale.z + 10, 450));
			Refs.Instance.KickBar.transform.GetChild(0).GetChild(1).transform.localScale = new Vector3(Mathf.Min(1, Refs.Instance.KickBar.transform.GetChild(0).GetChild(1).transform.localScale.x + 0.039f), 1, 1);
			if (spyrioGreitis >= maxSpeed) spyrioGreitis = maxSpeed;
		}
	}

	/// <summary>
	/// Returns true only when a touch in the kick zone has just ended or been cancelled. In
	/// one-player mode the zone is the right third of the screen; with Player2Joystick enabled it
	/// is the left third. In both cases it is the lower half, since touch y starts at the bottom.
	/// The divisions are integers: a width of 1280 puts the right-third edge at 853. Touches are
	/// checked in order, so a held touch in the zone returns false before a later released one is
	/// seen.
	/// </summary>
	bool checkMulti ()
	{
		if (!Refs.Instance.joystick2OBJ.GetComponent<Player2Joystick>().enabled)
		{
			if (Input.touchCount > 0)
				for (int i=0; i<Input.touchCount; i++)
				{
					if (i >= Input.touchCount)
					{
						i = 0;
					}
					
					if (Input.GetTouch(i).position.x > 2 * Screen.width / 3 && Input.GetTouch(i).position.y < Screen.height / 2)
					{
						if (Input.GetTouch (i).phase == TouchPhase.Ended || Input.GetTouch (i).phase == TouchPhase.Canceled)
							return true;
					}
					
					if (Input.GetTouch(i).position.x > 2 * Screen.width / 3 && Input.GetTouch(i).position.y < Screen.height / 2)
						    { 
						    	if (Input.GetTouch (i).phase == TouchPhase.Ended || Input.GetTouch (i).phase == TouchPhase.Canceled)
							continue;

						Refs.Instance.b1OBJ.GetComponent<GUITexture>().texture = Refs.Instance.joystick1OBJ.GetComponent<Player1Joystick>().kickButtonDown;
						AdjustSpeed();
						    	return false;
						}
				}
		}
		else if (Input.touchCount > 0)
			for (int i=0; i<Input.touchCount; i++)
			{
				if (i >= Input.touchCount)
				{
					i = 0;
				}

				if (Input.GetTouch(i).position.x < Screen.width / 3 && Input.GetTouch(i).position.y < Screen.height / 2)
				{
					if (Input.GetTouch (i).phase == TouchPhase.Ended || Input.GetTouch (i).phase == TouchPhase.Canceled)
						return true;
				}
				
				if (Input.GetTouch(i).position.x < Screen.width / 3 && Input.GetTouch(i).position.y < Screen.height / 2)
				{ 
					if (Input.GetTouch (i).phase == TouchPhase.Ended || Input.GetTouch (i).phase == TouchPhase.Canceled)
						continue;
					
					Refs.Instance.b1OBJ.GetComponent<GUITexture>().texture = Refs.Instance.joystick1OBJ.GetComponent<Player1Joystick>().kickButtonDown1;
					AdjustSpeed();
					return false;
				}
			}

		// Reached only when no touch is in the zone. This restores the idle button texture and
		// resets the arrow scale, the bar fill and the kick force, so any charge is lost once the
		// finger leaves.
		if (Refs.Instance.joystick2OBJ.GetComponent<Player2Joystick>().enabled)	
			Refs.Instance.b1OBJ.GetComponent<GUITexture>().texture = Refs.Instance.joystick1OBJ.GetComponent<Player1Joystick>().kickButton1;
		else
			Refs.Instance.b1OBJ.GetComponent<GUITexture>().texture = Refs.Instance.joystick1OBJ.GetComponent<Player1Joystick>().kickButton;

		Refs.Instance.rodykle1OBJ.transform.localScale = new Vector3(195, 195, 195);
		Refs.Instance.KickBar.transform.GetChild(0).GetChild(1).transform.localScale = new Vector3(0, 1, 1);
		spyrioGreitis = 30;
		return false;

	}

	/// <summary>
	/// Fires only on a release while this player holds the ball. After setting the button texture
	/// and Tags.badLuck by mode, it undoes every pickup step and launches the ball.
	/// </summary>
	void checkKick ()
	{
		if (checkMulti() && ball.transform.parent == transform && !catchInactive) // GRIEBIA BALL + tapusio zaidejo
		{
			// Restarts the 0.1 s window in which trigger pickups are refused, so the kicker can't
			// catch the ball it just kicked.
			inactiveCatch = 0;
			if (!GetComponentInChildren<Animation>().IsPlaying(GameObject.FindGameObjectWithTag("Tags").GetComponent<Tags>().whichHero+"musa"))
				Sounds.manager.GetComponent<Sounds>().PlayOncePitch(garsai[0]);

			if (Refs.Instance.joystick2OBJ.GetComponent<Player2Joystick>().enabled)
			{
				Tags.badLuck = false;
				Refs.Instance.b1OBJ.GetComponent<GUITexture>().texture = Refs.Instance.joystick1OBJ.GetComponent<Player1Joystick>().kickButton1;

			}
			else
			{
				Tags.badLuck = true;
				Refs.Instance.b1OBJ.GetComponent<GUITexture>().texture = Refs.Instance.joystick1OBJ.GetComponent<Player1Joystick>().kickButton;
			}
			HandleAnimations(GameObject.FindGameObjectWithTag("Tags").GetComponent<Tags>().whichHero+"musa");
			ball.GetComponent<TrailRenderer>().enabled = true;
			ball.GetComponent<TrailRenderer>().time = 0.4f;

			ball.transform.localPosition = new Vector3(0f, -0.25f, 0.45f);

			Refs.Instance.KickBar.SetActive(false);
			ball.transform.parent = null; // NUEME NUO PLAYERIO
			ball.transform.GetChild(1).GetComponent<Collider>().enabled = true;
			
			Refs.Instance.rodykle1OBJ.transform.GetComponent<Renderer>().enabled = false;
			
			ball.transform.rotation = transform.rotation; // SUSUKAM APSISUKIMA PAGAL ZAIDEJO INSTENCIJA
			ball.GetComponent<Collider>().enabled = true;
			ball.GetComponent<Rigidbody>().isKinematic = false; // BALL IS KINEMAMTINES BULSHO
			ball.GetComponent<Collider>().isTrigger = true;
			// Kicks allow a faster spin than steals, 60 against 20.
			ball.GetComponent<Rigidbody>().maxAngularVelocity = 60; 
			// The ball's forward equals the player's forward, because its rotation was copied just
			// above. The force therefore ranges from 30 to 60 along the player's facing, depending
			// on charge.
			ball.GetComponent<Rigidbody>().AddForce(ball.transform.forward*spyrioGreitis, ForceMode.Force);
			ball.GetComponent<Rigidbody>().AddRelativeTorque(Vector3.right * 500);
			
			catchInactive = true; // kad nepirktu ball kol cinina zaidejo copa
			Refs.Instance.ziedas1OBJ.GetComponent<Renderer>().enabled = false;
			
		}
	}
	
	
	/// <summary>
	/// Any non-zero input moves the player. The rigidbody mass is 100 while moving and 10000 while
	/// still, so a standing player is much harder for collisions to push.
	/// </summary>
	void MovementManagement (float horizontal, float vertical)
	{
		if (horizontal != 0f || vertical != 0f)  
		{
			GetComponent<Rigidbody>().mass = 100; 
			if (!catchInactive && !GetComponentInChildren<Animation>().IsPlaying(GameObject.FindGameObjectWithTag("Tags").GetComponent<Tags>().whichHero+"musa"))
				HandleAnimations(GameObject.FindGameObjectWithTag("Tags").GetComponent<Tags>().whichHero+"bega");
			
			
			movement.Set (horizontal, 0f, vertical);
			// Translate works in local space, so the world input is first turned into local space.
			// The player therefore moves along the stick direction in world space, at up to 3
			// units per second, whatever way it faces.
			movement = transform.InverseTransformDirection (movement); 
			transform.Translate(movement * speed * Time.deltaTime); 
			
			Rotating (horizontal, vertical); 
			if (ball.transform.parent == transform) 
				ball.transform.Rotate(Vector3.right, 20); 
			
		}
		else
		{
			GetComponent<Rigidbody>().mass = 10000;

			if (!catchInactive && !GetComponentInChildren<Animation>().IsPlaying(GameObject.FindGameObjectWithTag("Tags").GetComponent<Tags>().whichHero+"musa"))
				HandleAnimations(GameObject.FindGameObjectWithTag("Tags").GetComponent<Tags>().whichHero+"stovi"+Random.Range(1,4));
		}

		// Keeps p1 hovering above the player, at height 2.2 and 0.2 ahead on z.
		p1.transform.position = new Vector3(transform.position.x, 2.2f, transform.position.z + 0.2f);
	}

	/// <summary>
	/// Called only with non-zero input, so LookRotation never gets a zero vector. The blend factor
	/// is turnSmoothing times deltaTime; at 30 and 0.016 s that is 0.48, covering about half the
	/// remaining turn each frame.
	/// </summary>
	void Rotating (float horizontal, float vertical)
	{
		Vector3 targetDirection = new Vector3(horizontal, 0f, vertical); 
		
		Quaternion targetRotation = Quaternion.LookRotation (targetDirection, Vector3.up); 

		Quaternion newRotation = Quaternion.Lerp (GetComponent<Rigidbody>().rotation, targetRotation, turnSmoothing * Time.deltaTime);
		GetComponent<Rigidbody>().MoveRotation (newRotation);
	}

	/// <summary>
	/// For idle names, matched without regard to case, the cross-fade starts only when none of the
	/// three idle clips is playing. Any other animation cross-fades at once over 0.1 s.
	/// </summary>
	void HandleAnimations (string anim)
	{
		if (Regex.IsMatch(anim, "stovi", RegexOptions.IgnoreCase))
		{
			if (!GetComponentInChildren<Animation>().IsPlaying(GameObject.FindGameObjectWithTag("Tags").GetComponent<Tags>().whichHero+"stovi1") && !GetComponentInChildren<Animation>().IsPlaying(GameObject.FindGameObjectWithTag("Tags").GetComponent<Tags>().whichHero+"stovi2") && !GetComponentInChildren<Animation>().IsPlaying(GameObject.FindGameObjectWithTag("Tags").GetComponent<Tags>().whichHero+"stovi3"))
				GetComponentInChildren<Animation>().CrossFade(anim, 0.1f); 
		}
		else
			GetComponentInChildren<Animation>().CrossFade(anim, 0.1f);
	}
	
	/// <summary>
	/// Runs the same pickup steps as checkCatch, but it also needs catchInactive to be clear and
	/// inactiveCatch to be at least 0.1 s. A just-kicked ball passing through the kicker is
	/// therefore not taken.
	/// </summary>
	void OnTriggerEnter (Collider other) // GRIEBIA BALL
	{
		if (other.gameObject == ball && ball.transform.parent == null && !ball.GetComponent<Ball>().gameOver && !isDown && !catchInactive && inactiveCatch >= 0.1f)
		if (ball.transform.parent == null)
		{
			if (!Refs.Instance.gameControllerOBJ.GetComponent<KeepersMove>().duel)
				Refs.Instance.KickBar.SetActive(true);

			ball.GetComponent<TrailRenderer>().enabled = true;
			ball.GetComponent<TrailRenderer>().time = 0;

			ball.GetComponent<Collider>().isTrigger = false;
			ball.GetComponent<Rigidbody>().isKinematic = true; // BALL JO "MONO" UNMOVABLE
			ball.GetComponent<Collider>().enabled = false;

			ball.transform.GetChild(1).GetComponent<Collider>().enabled = false;

			Refs.Instance.rodykle1OBJ.transform.GetComponent<Renderer>().enabled = true;
			Refs.Instance.rodykle1OBJ.transform.localScale = new Vector3(195, 195, 195);

			ball.transform.parent = transform; 
			ball.transform.localPosition = new Vector3(0f, -0.25f, 0.35f);
			ball.transform.localRotation = Quaternion.identity;
			spyrioGreitis = 30;
			Refs.Instance.ziedas1OBJ.GetComponent<Renderer>().enabled = true;
		}
	}

	/// <summary>
	/// Repeats the pickup for a ball that stays inside the trigger, so a ball already overlapping
	/// when the cooldown ends is still taken.
	/// </summary>
	void OnTriggerStay(Collider other)
	{
		if (other.gameObject == ball && ball.transform.parent == null && !ball.GetComponent<Ball>().gameOver && !isDown && !catchInactive && inactiveCatch >= 0.1f)
		if (ball.transform.parent == null)
		{
			if (!Refs.Instance.gameControllerOBJ.GetComponent<KeepersMove>().duel)
				Refs.Instance.KickBar.SetActive(true);

			ball.GetComponent<TrailRenderer>().enabled = true;
			ball.GetComponent<TrailRenderer>().time = 0;

			ball.GetComponent<Collider>().isTrigger = false;
			ball.GetComponent<Rigidbody>().isKinematic = true; // BALL JO "MONO" UNMOVABLE
			ball.GetComponent<Collider>().enabled = false;
			
			ball.transform.GetChild(1).GetComponent<Collider>().enabled = false;
			

			Refs.Instance.rodykle1OBJ.transform.GetComponent<Renderer>().enabled = true;
			Refs.Instance.rodykle1OBJ.transform.localScale = new Vector3(195, 195, 195);
			
			ball.transform.parent = transform; 
			ball.transform.localPosition = new Vector3(0f, -0.25f, 0.35f);
			ball.transform.localRotation = Quaternion.identity;
			spyrioGreitis = 30;
			Refs.Instance.ziedas1OBJ.GetComponent<Renderer>().enabled = true;
		}

	}
}
