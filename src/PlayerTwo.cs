/*
 * Runs the second player in a touch-controlled ball game. Each frame, Update keeps the object on
 * the field and runs its timers. Unless the game is over or the player is down, it then moves by h
 * and v and checks either a kick, when the ball is its child, or a tackle. Holding the ball means
 * being its transform parent. checkCatch and the trigger callbacks take the ball by parenting it
 * and making it kinematic; checkKick and checkTackle detach it and push it with a force scaled by
 * spyrioGreitis. checkMulti turns a touch in the top-right of the screen into a release signal and
 * charges the power while the touch is held.
 */
using UnityEngine;
using System.Text.RegularExpressions;

public class PlayerTwo : MonoBehaviour
{
		public bool kicked;
		GameObject ball;
		GameObject player;
		GameObject p2;
		Vector3 movement;
		/// <summary>
		/// Seconds spent down; once this passes gulejimoIlgis the player stands up.
		/// </summary>
		float guliTime;
		public bool isDown;
		/// <summary>
		/// Movement input that Update reads every frame; nothing in this class writes h or v.
		/// </summary>
		public float h;
		public float v;
		public Rect button;
		/// <summary>
		/// Set after a kick or tackle. Until Update clears it, normally on the next frame, it
		/// blocks trigger catches, another kick or tackle, and the run and idle animations.
		/// </summary>
		bool catchInactive;
		float inactiveTime;
		/// <summary>
		/// Seconds the player stays down before standing up and trying to catch.
		/// </summary>
		public float gulejimoIlgis = 1f;
		/// <summary>
		/// Filled in Start from this object's AudioSources; indices 0, 2 and 3 are played, so at
		/// least four sources are needed.
		/// </summary>
		public AudioSource[] garsai;
		public float speedDampTime = 0.1f;
		public float turnSmoothing = 30f;
		public float speed = 3f;
		/// <summary>
		/// Kick power. It goes back to 30 on a catch or when no charging touch is present, and
		/// rises by one per frame while charging, up to maxSpeed.
		/// </summary>
		public float spyrioGreitis = 30f;
		public float maxSpeed = 60f;
	/// <summary>
	/// Seconds since the last kick, counted up to 0.1. Trigger catches need at least 0.1, which
	/// stops the player taking back a ball it has just kicked; the start value of 0.1 allows the
	/// first catch.
	/// </summary>
	float inactiveCatch = 0.1f;
	void Start ()
	{
        inactiveCatch = 0.1f;
        garsai = GetComponents<AudioSource> ();
		// Scene objects come from the Refs singleton, so Refs.Awake must have run before this
		// Start.
		ball = Refs.Instance.ballOBJ;
		p2 = Refs.Instance.p2OBJ;
        p2.transform.GetComponent<Renderer>().enabled = true;
		player = Refs.Instance.playerOBJ;
		// The power arrow and the ring stay hidden until the ball is caught.
		Refs.Instance.rodykle2OBJ.GetComponent<Renderer>().enabled = false;
        Refs.Instance.ziedas2OBJ.GetComponent<Renderer>().enabled = false;
    }
	/// <summary>
	/// Charges the kick only while the ball is held. Each call adds 1 to spyrioGreitis, capped at
	/// maxSpeed, and grows the arrow by 10 per axis up to 450. From 30 with maxSpeed 60, full power
	/// takes 30 frames; the arrow goes 195, 205 and so on and stops at 450 on the 26th frame.
	/// </summary>
	void AdjustSpeed ()
	{
		if (ball.transform.parent == transform) {
			spyrioGreitis++;
			Refs.Instance.rodykle2OBJ.transform.localScale = new Vector3 (Mathf.Min (Refs.Instance.rodykle2OBJ.transform.localScale.x + 10, 450), Mathf.Min (Refs.Instance.rodykle2OBJ.transform.localScale.y + 10, 450), Mathf.Min (Refs.Instance.rodykle2OBJ.transform.localScale.z + 10, 450));
			if (spyrioGreitis >= maxSpeed)
				spyrioGreitis = maxSpeed;
		}
	}
		/// <summary>
		/// Without the ball, a release swings a tackle. If the other player is within 1.48 units
		/// and not down, and catchInactive is clear, the tackle knocks that player down and frees
		/// the ball in the direction both players are facing.
		/// </summary>
		void checkTackle ()
		{
        if (checkMulti())
        {
            if (ball.transform.parent != transform)
            {
                // The swing sound plays only when the swing clip is not already running, so quick
                // repeated releases do not restart it.
                if (!GetComponentInChildren<Animation>().IsPlaying(GameObject.FindGameObjectWithTag("Tags").GetComponent<Tags>().whichHero1 + "musa"))
                {
                    Sounds.manager.GetComponent<Sounds>().PlayOncePitch(garsai[2]);
                }
            }
            HandleAnimations(GameObject.FindGameObjectWithTag("Tags").GetComponent<Tags>().whichHero1 + "musa");
        }

			// checkMulti comes last in this condition, so it is evaluated only when the distance
			// and state checks pass.
			if (ball.transform.parent != transform && Vector3.Distance (transform.position, player.transform.position) < 1.48f && !catchInactive && !player.GetComponent<PlayerMovement> ().isDown && checkMulti()) {
					Sounds.manager.GetComponent<Sounds>().PlayOncePitch(garsai[3]);
                // The other player's ring and both arrows are hidden, and this player's button
                // returns to its idle texture.
                Refs.Instance.ziedas1OBJ.GetComponent<Renderer>().enabled = false;
                Refs.Instance.b2OBJ.GetComponent<GUITexture>().texture = Refs.Instance.joystick2OBJ.GetComponent<Player2Joystick>().kickButton;
                player.GetComponent<PlayerMovement> ().isDown = true;
					// Random.Range with integer bounds excludes the upper bound, so the fall clip
					// suffix is 1 or 2.
					player.GetComponentInChildren<Animation> ().Play (GameObject.FindGameObjectWithTag ("Tags").GetComponent<Tags> ().whichHero + "krenta" + Random.Range (1, 3));
					Refs.Instance.rodykle2OBJ.GetComponent<Renderer>().enabled = false;
					Refs.Instance.rodykle1OBJ.GetComponent<Renderer>().enabled = false;
            // Only a ball that is parented to something is knocked loose; a free ball is left
            // where it is.
            if (ball.transform.parent != null) {	
					ball.GetComponent<TrailRenderer>().enabled = false;
					ball.GetComponent<TrailRenderer> ().time = 0f;
					ball.transform.GetChild (1).GetComponent<Collider> ().enabled = true;
							ball.transform.parent = null;
                    ball.transform.rotation = transform.rotation;
							ball.GetComponent<Collider> ().enabled = true;
							ball.GetComponent<Rigidbody> ().isKinematic = false;
							ball.GetComponent<Collider> ().isTrigger = true;
							ball.GetComponent<Rigidbody> ().maxAngularVelocity = 20;
							// The push follows the average of both facings. With spyrioGreitis at
							// 30 the force is 20 along that direction; if the two players face
							// exactly opposite ways, the sum is zero, normalized returns zero and
							// there is no push.
							Vector3 dir1 = transform.forward;
							Vector3 dir2 = player.transform.forward;
							Vector3 sum = dir1 + dir2;
							Vector3 normalizedSum = sum.normalized;
							ball.GetComponent<Rigidbody> ().AddForce (normalizedSum * spyrioGreitis/1.5f);
							ball.GetComponent<Rigidbody> ().AddRelativeTorque (Vector3.right * 500f);
						}
					// checkCatch is not gated by catchInactive, so if this player is still within
					// 1.2 units of the ball it takes the ball at once.
					catchInactive = true;
						checkCatch ();
				}
		}
		/// <summary>
		/// Takes a free ball within 1.2 units unless the game is over or this player is down. The
		/// ball becomes kinematic with its colliders off, so it rides along as a child at a fixed
		/// local offset. The arrow and ring are shown and kick power restarts at 30.
		/// </summary>
		void checkCatch ()
		{
				if (Vector3.Distance (transform.position, ball.transform.position) < 1.2f && ball.transform.parent == null && !ball.GetComponent<Ball> ().gameOver && !isDown) {
						ball.GetComponent<TrailRenderer> ().enabled = true;
						ball.GetComponent<TrailRenderer> ().time = 0f;
						ball.GetComponent<Collider> ().isTrigger = false;
						ball.GetComponent<Rigidbody> ().isKinematic = true;
						ball.GetComponent<Collider> ().enabled = false;
						ball.transform.GetChild (1).GetComponent<Collider> ().enabled = false;
						Refs.Instance.rodykle2OBJ.GetComponent<Renderer>().enabled = true;
						Refs.Instance.rodykle2OBJ.transform.localScale = new Vector3 (195, 195, 195);
						ball.transform.parent = transform;
                ball.transform.localPosition = new Vector3 (0, -0.25f, 0.35f);
                ball.transform.localRotation = Quaternion.identity;
            Refs.Instance.ziedas2OBJ.GetComponent<Renderer>().enabled = true;

            spyrioGreitis = 30;
        }
    }
    void Update ()
		{
        // Counts the post-kick window back up to 0.1 seconds after checkKick sets it to zero.
        if(inactiveCatch < 0.1f)
        {
            inactiveCatch += Time.deltaTime;
        }
			// Keeps the player inside the field, with x between -8 and 8 and z between -6 and 6.
			transform.position = new Vector3 (Mathf.Clamp (transform.position.x, -8, 8),
		                                 transform.position.y,
		                                 Mathf.Clamp (transform.position.z, -6, 6)
				);
			if (catchInactive) {
            // While catchInactive holds, the run clip is stopped. The flag clears once more than
            // 0.001 seconds have built up, which is normally after one frame.
            GetComponentInChildren<Animation>().Stop(GameObject.FindGameObjectWithTag("Tags").GetComponent<Tags>().whichHero1 + "bega");
						inactiveTime += Time.deltaTime;
						if (inactiveTime > 0.001f) {
								inactiveTime = 0;
								catchInactive = false;
						}
				}
				// After gulejimoIlgis seconds down, the player stands up and takes the ball
				// straight away if it lies within reach.
				if (isDown) {
						guliTime += Time.deltaTime;
						if (guliTime > gulejimoIlgis) {
								guliTime = 0;
								isDown = false;
								checkCatch ();
						}
				}
				if (!ball.GetComponent<Ball> ().gameOver && !isDown) {
				MovementManagement (h, v);
				}
				// A player holding the ball can only kick; a player without it can only tackle.
				if (!ball.GetComponent<Ball> ().gameOver && !isDown) {
						if (ball.transform.parent == transform) {
								checkKick ();
						} else {
                            checkTackle ();
						}
			} else if (!isDown) {
				HandleAnimations (GameObject.FindGameObjectWithTag ("Tags").GetComponent<Tags> ().whichHero1 + "stovi" + Random.Range (1, 4));
				}
		}
    /// <summary>
    /// Reads touches in the region right of two thirds of the width and above half the height, for
    /// example x above 1280 and y above 540 on a 1920 by 1080 screen. The first such touch decides
    /// the result. Ended or cancelled returns true as a release. Began, moved or stationary shows
    /// the pressed button, charges power and returns false. With no such touch, the button, arrow
    /// and power are reset, so power lasts only while a finger stays down.
    /// </summary>
    bool checkMulti()
    {
            if (Input.touchCount > 0)
            {
                for (int i = 0; i < Input.touchCount; ++i)
                {
                    if (i >= Input.touchCount)
                    {
                        i = 0;
                    }
                    if (Input.GetTouch(i).position.x > 2 * Screen.width / 3 && Input.GetTouch(i).position.y > Screen.height / 2)
                    {
                        if (Input.GetTouch(i).phase == TouchPhase.Ended || Input.GetTouch(i).phase == TouchPhase.Canceled)
                        {
                            return true;
                        }
                        if (Input.GetTouch(i).phase == TouchPhase.Began || Input.GetTouch(i).phase == TouchPhase.Moved || Input.GetTouch(i).phase == TouchPhase.Stationary)
                        {
                            Refs.Instance.b2OBJ.GetComponent<GUITexture>().texture = Refs.Instance.joystick2OBJ.GetComponent<Player2Joystick>().kickButtonDown;
                            AdjustSpeed();
                            return false;
                        }
                    }
                }
            }
        Refs.Instance.b2OBJ.GetComponent<GUITexture>().texture = Refs.Instance.joystick2OBJ.GetComponent<Player2Joystick>().kickButton;
        Refs.Instance.rodykle2OBJ.transform.localScale = new Vector3(195f, 195f, 195f);
        spyrioGreitis = 30;
        return false;
    }
		/// <summary>
		/// On release while holding the ball, shoots it along this player's facing with a force
		/// equal to spyrioGreitis, between 30 and maxSpeed. Setting inactiveCatch to zero and
		/// catchInactive to true keeps the trigger callbacks from catching the ball again right
		/// away.
		/// </summary>
		void checkKick ()
		{
				if (checkMulti () && ball.transform.parent == transform && !catchInactive) {
                inactiveCatch = 0f;
                if (!GetComponentInChildren<Animation>().IsPlaying(GameObject.FindGameObjectWithTag("Tags").GetComponent<Tags>().whichHero1 + "musa")) {
								Sounds.manager.GetComponent<Sounds>().PlayOncePitch(garsai[0]);
						}
                HandleAnimations(GameObject.FindGameObjectWithTag("Tags").GetComponent<Tags>().whichHero1 + "musa");
                Refs.Instance.b2OBJ.GetComponent<GUITexture>().texture = Refs.Instance.joystick2OBJ.GetComponent<Player2Joystick>().kickButton;
                    ball.GetComponent<TrailRenderer>().enabled = true;
						// A 0.4 second trail shows the shot; catches set the trail time back to 0.
						ball.GetComponent<TrailRenderer> ().time = 0.4f;
						// The ball is moved forward to 0.45 before it is unparented and given this
						// player's world rotation, so ball.transform.forward matches the player's
						// facing when the force is applied.
						ball.transform.localPosition = new Vector3 (0, -0.25f, 0.45f);
						ball.transform.GetChild (1).GetComponent<Collider> ().enabled = true;
						ball.transform.parent = null;
						Refs.Instance.rodykle2OBJ.GetComponent<Renderer>().enabled = false;
                ball.transform.rotation = transform.rotation;
						ball.GetComponent<Collider> ().enabled = true;
						ball.GetComponent<Rigidbody> ().isKinematic = false;
						ball.GetComponent<Collider> ().isTrigger = true;
						// This spin cap is higher than the 20 used when a tackle frees the ball.
						ball.GetComponent<Rigidbody> ().maxAngularVelocity = 60;
						ball.GetComponent<Rigidbody> ().AddForce (ball.transform.forward * spyrioGreitis);
						ball.GetComponent<Rigidbody> ().AddRelativeTorque (Vector3.right * 500f);
						catchInactive = true;
						Refs.Instance.ziedas2OBJ.GetComponent<Renderer>().enabled = false;
				}
		}
    /// <summary>
    /// Cross-fades to anim over 0.1 seconds. Idle names, those containing stovi in any case, are
    /// picked at random every frame. They start only when none of the three idle clips is playing;
    /// otherwise the idle would restart each frame.
    /// </summary>
    void HandleAnimations(string anim)
    {
        if(Regex.IsMatch(anim, "stovi", RegexOptions.IgnoreCase))
        {
            if (!GetComponentInChildren<Animation>().IsPlaying(GameObject.FindGameObjectWithTag("Tags").GetComponent<Tags>().whichHero1+"stovi1") && !GetComponentInChildren<Animation>().IsPlaying(GameObject.FindGameObjectWithTag("Tags").GetComponent<Tags>().whichHero1+"stovi2") && !GetComponentInChildren<Animation>().IsPlaying(GameObject.FindGameObjectWithTag("Tags").GetComponent<Tags>().whichHero1 + "stovi3"))
            {
                GetComponentInChildren<Animation>().CrossFade(anim,0.1f);
            }
        }else
        {
            GetComponentInChildren<Animation>().CrossFade(anim,0.1f);
        }
    }
		/// <summary>
		/// Moves and turns by the input, or idles when both axes are zero. Mass is 100 while moving
		/// and 10000 while standing, so a standing player is much harder to push.
		/// </summary>
		void MovementManagement (float horizontal, float vertical)
		{
		if (horizontal != 0f || vertical != 0f) {
            GetComponent<Rigidbody>().mass = 100;
            // Run and idle clips give way to the swing clip and to the frame when catchInactive is
            // set.
            if (!catchInactive && !GetComponentInChildren<Animation>().IsPlaying(GameObject.FindGameObjectWithTag("Tags").GetComponent<Tags>().whichHero1 + "musa"))
            {
                HandleAnimations(GameObject.FindGameObjectWithTag("Tags").GetComponent<Tags>().whichHero1 + "bega");
            }
            movement = new Vector3(horizontal, 0, vertical);
						// Translate works in local space by default. Converting the direction to
						// local first makes the player move along world (h, 0, v) at speed units
						// per second.
						movement = transform.InverseTransformDirection (movement);
						transform.Translate (movement * speed * Time.deltaTime);
						Rotating (horizontal, vertical);
						if (ball.transform.parent == transform) {
								// While the player moves, a carried ball spins 20 degrees per
								// frame about its x axis.
								ball.transform.Rotate (Vector3.right, 20f);
						}
				} else {
        GetComponent<Rigidbody>().mass = 10000;
            if (!catchInactive && !GetComponentInChildren<Animation>().IsPlaying(GameObject.FindGameObjectWithTag("Tags").GetComponent<Tags>().whichHero1 + "musa"))
            {
                HandleAnimations(GameObject.FindGameObjectWithTag("Tags").GetComponent<Tags>().whichHero1 + "stovi" + Random.Range(1, 4));
            }
				}
				// The p2 marker follows at height 2, offset 0.2 along z.
				p2.transform.position = new Vector3 (transform.position.x, 2, transform.position.z + 0.2f);
		}
		/// <summary>
		/// Turns toward the input direction. At 60 frames per second with turnSmoothing 30, the
		/// Lerp factor is 0.5, covering half the remaining angle each frame; Lerp clamps the factor
		/// to 1 on slow frames. It is called only with a non-zero direction, so LookRotation always
		/// gets a direction.
		/// </summary>
		void Rotating (float horizontal, float vertical)
		{
				Vector3 targetDirection = new Vector3 (horizontal, 0f, vertical);
				Quaternion targetRotation = Quaternion.LookRotation (targetDirection, Vector3.up);
				Quaternion newRotation = Quaternion.Lerp (GetComponent<Rigidbody> ().rotation, targetRotation, turnSmoothing * Time.deltaTime);
				GetComponent<Rigidbody> ().MoveRotation (newRotation);
		}

		/// <summary>
		/// Trigger catch with the same result as checkCatch. It has no distance check, but it also
		/// needs catchInactive clear and inactiveCatch at 0.1 or more.
		/// </summary>
		void OnTriggerEnter (Collider other)
		{
                if (other.gameObject == ball && !ball.GetComponent<Ball> ().gameOver && !isDown && !catchInactive && inactiveCatch >= 0.1f && ball.transform.parent == null) {
						ball.GetComponent<TrailRenderer> ().enabled = true;
						ball.GetComponent<TrailRenderer> ().time = 0f;
						ball.GetComponent<Collider> ().isTrigger = false;
						ball.GetComponent<Rigidbody> ().isKinematic = true;
						ball.GetComponent<Collider> ().enabled = false;
						ball.transform.GetChild (1).GetComponent<Collider> ().enabled = false;
						Refs.Instance.rodykle2OBJ.GetComponent<Renderer>().enabled = true;
						Refs.Instance.rodykle2OBJ.transform.localScale = new Vector3 (195, 195, 195);
						ball.transform.parent = transform;
                ball.transform.localPosition = new Vector3 (0, -0.25f, 0.35f);
                ball.transform.localRotation = Quaternion.identity;
            Refs.Instance.ziedas2OBJ.GetComponent<Renderer>().enabled = true;

            spyrioGreitis = 30;
        }
    }
    /// <summary>
    /// Repeats the catch on every physics step while the ball overlaps, so a ball still touching
    /// the player when the post-kick window ends is taken then.
    /// </summary>
    void OnTriggerStay(Collider other)
    {
        if (other.gameObject == ball && !ball.GetComponent<Ball>().gameOver && !isDown && !catchInactive && inactiveCatch >= 0.1f && ball.transform.parent == null)
        {
            ball.GetComponent<TrailRenderer>().enabled = true;
            ball.GetComponent<TrailRenderer>().time = 0f;
            ball.GetComponent<Collider>().isTrigger = false;
            ball.GetComponent<Rigidbody>().isKinematic = true;
            ball.GetComponent<Collider>().enabled = false;
            ball.transform.GetChild(1).GetComponent<Collider>().enabled = false;
            Refs.Instance.rodykle2OBJ.GetComponent<Renderer>().enabled = true;
            Refs.Instance.rodykle2OBJ.transform.localScale = new Vector3(195, 195, 195);
            ball.transform.parent = transform;
            ball.transform.localPosition = new Vector3(0, -0.25f, 0.35f);
            ball.transform.localRotation = Quaternion.identity;
            Refs.Instance.ziedas2OBJ.GetComponent<Renderer>().enabled = true;

            spyrioGreitis = 30;
        }
    }
}
