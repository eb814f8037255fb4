/*
 * Drives a computer opponent. It chases a loose ball or the ball holder, takes the ball when it
 * touches a free one, carries it to a random point on the negative-x side, turns toward x = -8.5
 * and, after shootDelay seconds, releases it with a random force. The opponent holds the ball by
 * parenting it to this transform and making its rigidbody kinematic, and release undoes those
 * steps. Update reads the flags isDown, preShoot, trukdo and catchInactive each frame. checkCatch
 * and OnTriggerEnter repeat the same pickup steps, so a change to one belongs in the other too.
 */
using UnityEngine;
using System.Text.RegularExpressions;
public class OpponentMovement : MonoBehaviour {
	
	public float turnSmoothing = 30f;	
	public float speedDampTime = 0.1f;	
	public float speed = 3f;
	/// <summary>
	/// Overwritten with a random 50 to 60 at each shot; the knock-loose push divides it by 1.5, so
	/// the inspector value only acts if a knock-loose comes before the first shot.
	/// </summary>
	public float spyrioGreitis = 30f;
	/// <summary>
	/// Seconds the opponent stays down once isDown is set; Update counts guliTime up to this value
	/// before clearing isDown.
	/// </summary>
	public float gulejimoIlgis = 1f;
	public float shootDelay = 0.5f;
	
	private GameObject ball;
	private GameObject p2;
	private GameObject player;
	/// <summary>
	/// Point the opponent runs to while it holds the ball; each pickup picks it anew, with x
	/// between -5 and -4 and z between -5 and 5.
	/// </summary>
	private Vector3 targetPos;
	private Vector3 finalPos;
	private float guliTime = 0f;
	public bool preShoot = false;
	public float shootDelayCounter = 0f;
	public bool isDown = false;
	/// <summary>
	/// While preShoot is true, setting this makes the next Update drop the pending shot, keep the
	/// ball and pick a new targetPos.
	/// </summary>
	public bool trukdo = false;
	private Transform kryptiesTrigger;
	/// <summary>
	/// Set right after a shot or a knock-loose so the tackle branch and OnTriggerEnter skip the
	/// ball that was just released. Update clears it once more than 0.001 s has built up, which is
	/// usually the next frame.
	/// </summary>
	private bool catchInactive = false;
	private float inactiveTime = 0f;

	/// <summary>
	/// Filled from GetComponents in Start; indexes 0, 2 and 3 are read, so at least four
	/// AudioSources must be attached.
	/// </summary>
	public AudioSource[] garsai;

	/// <summary>
	/// Caches scene objects from Refs.Instance, hides several renderers and the kryptiesTrigger
	/// collider until a shot is set up, and faces the ball at height 0.5.
	/// </summary>
	void Start(){
		garsai = GetComponents<AudioSource>();
		Refs.Instance.ziedas2OBJ.GetComponent<Renderer>().enabled = false;
		kryptiesTrigger = Refs.Instance.spyrisOBJ.transform;
		kryptiesTrigger.GetComponent<Collider>().enabled = false;
		ball = Refs.Instance.ballOBJ;
		Refs.Instance.rodykle2OBJ.transform.GetComponent<Renderer>().enabled = false;
		p2 = Refs.Instance.p2OBJ;
		player = Refs.Instance.playerOBJ;
		p2.transform.GetComponent<Renderer>().enabled = false;
		transform.LookAt(new Vector3(ball.transform.position.x,0.5f,ball.transform.position.z));
	}

	/// <summary>
	/// Picks up a free ball within 1.2 units, using the same steps as OnTriggerEnter; unlike it,
	/// this does not test catchInactive.
	/// </summary>
	private void checkCatch(){
		if(Vector3.Distance(transform.position, ball.transform.position) < 1.2f){
			if (ball.transform.parent == null){
				if(!ball.GetComponent<Ball>().gameOver) {
					if(!isDown) {
						ball.GetComponent<TrailRenderer>().enabled = true;
						ball.GetComponent<TrailRenderer>().time = 0f;
						// Mass is 1000 while carrying and 100 otherwise, so other bodies barely
						// push the carrier.
						GetComponent<Rigidbody>().mass = 1000f;
						targetPos = new Vector3(-Random.Range(4f,5f), 0.5f, Random.Range(-5f,5f));
						ball.GetComponent<Collider>().isTrigger = false;
						// With the ball kinematic and its collider and its second child's collider
						// off, the ball just follows its parent.
						ball.GetComponent<Rigidbody>().isKinematic = true;
						ball.GetComponent<Collider>().enabled = false;
						ball.transform.GetChild(1).GetComponent<Collider>().enabled = false;
						ball.transform.parent = transform;
						ball.transform.localPosition = new Vector3(0f,-0.25f,0.35f);
						ball.transform.localRotation = Quaternion.identity;
						Refs.Instance.ziedas2OBJ.GetComponent<Renderer>().enabled = true;
					}
				}
			}
		}
	}
	

	void Update()
	{
		// Keeps the opponent within x -8..8 and z -6..6 before any movement logic runs.
		transform.position = new Vector3(Mathf.Clamp(transform.position.x, -8f, 8f), transform.position.y, Mathf.Clamp(transform.position.z, -6f, 6f));

		if(catchInactive){
			inactiveTime += Time.deltaTime;
			if(inactiveTime > 0.001f){
				inactiveTime = 0f;
				catchInactive = false;
			}
		}

		if(isDown){
			guliTime += Time.deltaTime;
			// Getting up restores mass 100 and tries a catch at once, so a ball lying within 1.2
			// units is taken immediately.
			if(guliTime > gulejimoIlgis){
				GetComponent<Rigidbody>().mass = 100f;
				isDown = false;
				guliTime = 0f;
				checkCatch();
			}
		}

		if(preShoot){
			kryptiesTrigger.GetComponent<Collider>().enabled = true;
			if(!trukdo) {
				// Random.Range(1,4) yields 1, 2 or 3; HandleAnimations does not restart an idle
				// clip that is already playing.
				HandleAnimations(GameObject.FindGameObjectWithTag("Tags").GetComponent<Tags>().whichHero1 + "stovi" + Random.Range(1,4));	
				shootDelayCounter += Time.deltaTime;
				if(shootDelayCounter > shootDelay){
					if(!garsai[0].isPlaying && !garsai[2].isPlaying){
						Sounds.manager.GetComponent<Sounds>().PlayOnce(garsai[0]);
					}
					Tags.badLuck = false;
					HandleAnimations(GameObject.FindGameObjectWithTag("Tags").GetComponent<Tags>().whichHero1 + "musa");
					catchInactive = true;
					ball.GetComponent<TrailRenderer>().time = .4f;
					ball.GetComponent<TrailRenderer>().enabled = true;
					shootDelayCounter = 0f;
					GetComponent<Rigidbody>().mass = 100f;
					targetPos = new Vector3(-Random.Range(5f,6f), 0.5f, Random.Range(-4f,4f));
					// The offset is reset while the ball is still parented, then it is unparented
					// and given the opponent's rotation, so its forward points where the opponent
					// faces. A single ForceMode.Force call acts for one physics step: at the
					// default 0.02 s step, a force of 55 gives 1.1 units of momentum.
					ball.transform.localPosition = new Vector3(0f,-0.25f,0.35f);
					ball.transform.GetChild(1).GetComponent<Collider>().enabled = true;
					ball.transform.parent = null;
					ball.transform.rotation = transform.rotation;
					ball.GetComponent<Collider>().enabled = true;
					ball.GetComponent<Rigidbody>().isKinematic = false;
					ball.GetComponent<Collider>().isTrigger = true;
					ball.GetComponent<Rigidbody>().maxAngularVelocity = 20f;
					spyrioGreitis = Random.Range(50f,60f);
					ball.GetComponent<Rigidbody>().AddForce(ball.transform.forward * spyrioGreitis, ForceMode.Force);
					ball.GetComponent<Rigidbody>().AddRelativeTorque(Vector3.right * 500f);
					Refs.Instance.ziedas2OBJ.GetComponent<Renderer>().enabled = false;
					preShoot = false;
				}
			}else{
				kryptiesTrigger.GetComponent<Collider>().enabled = false;
				targetPos = new Vector3(-Random.Range(4f,5f), 0.5f, Random.Range(-5f,5f));
				shootDelayCounter = 0f;
				preShoot = false;
				trukdo = false;
			}
		}

		if (!ball.GetComponent<Ball>().gameOver && !isDown && !preShoot) {
			if(!transform.GetComponentInChildren<Animation>().IsPlaying(GameObject.FindGameObjectWithTag("Tags").GetComponent<Tags>().whichHero1 + "musa")) {
				HandleAnimations(GameObject.FindGameObjectWithTag("Tags").GetComponent<Tags>().whichHero1 + "bega");
			}
			transform.position = new Vector3(transform.position.x,0.5f,transform.position.z);

			if(ball.transform.parent != transform){
				// A tackle needs the ball held by another object, a distance under 1.4, no recent
				// release, a player who is not down, and Random.Range(0,1000) above 900: about a
				// 10% chance per frame.
				if(ball.transform.parent != null && Vector3.Distance(transform.position, ball.transform.position) < 1.4f && !catchInactive && !player.GetComponent<PlayerMovement>().isDown && Random.Range(0f,1000f) > 900f){
					catchInactive = true;
					player.GetComponent<PlayerMovement>().isDown = true;
					ball.GetComponent<TrailRenderer>().enabled = false;
					ball.GetComponent<TrailRenderer>().time = 0f;
					if(!garsai[0].isPlaying && !garsai[2].isPlaying){
						Sounds.manager.GetComponent<Sounds>().PlayOnce(garsai[2]);
					}
					Sounds.manager.GetComponent<Sounds>().PlayOncePitch(garsai[3]);
					HandleAnimations(GameObject.FindGameObjectWithTag("Tags").GetComponent<Tags>().whichHero1 + "musa");
					// Random.Range(1,3) picks fall clip 1 or 2; it uses whichHero, not whichHero1,
					// because the clip plays on the player's Animation.
					player.transform.GetComponentInChildren<Animation>().Play(GameObject.FindGameObjectWithTag("Tags").GetComponent<Tags>().whichHero + "krenta" + Random.Range(1,3));
					ball.transform.localPosition = new Vector3(0f,-0.25f,0.35f);
					ball.transform.GetChild(1).GetComponent<Collider>().enabled = true;
					ball.transform.parent = null;
					Refs.Instance.KickBar.SetActive(false);
					Refs.Instance.KickBar.transform.GetChild(0).GetChild(1).transform.localScale = new Vector3(0f, 1f, 1f);
					Refs.Instance.rodykle1OBJ.transform.GetComponent<Renderer>().enabled = false;
					ball.transform.rotation = transform.rotation;
					ball.GetComponent<Collider>().enabled = true;
					ball.GetComponent<Rigidbody>().isKinematic = false;
					ball.GetComponent<Collider>().isTrigger = true;
					ball.GetComponent<Rigidbody>().maxAngularVelocity = 20f;
					// Uses the average of both forward vectors: (0,0,1) and (1,0,0) give
					// (0.707,0,0.707). If the two face opposite ways the sum normalizes to zero,
					// and a random direction with y 0.25 is used instead.
					Vector3 dir1 = transform.forward;
					Vector3 dir2 = player.transform.forward;
					Vector3 suma = dir1+dir2;
					Vector3 kryptis = suma.normalized;
					if (kryptis == Vector3.zero){
						kryptis = new Vector3(Random.Range(-1f,1f),0.25f,Random.Range(-1f,1f));
					}
					// For example 30/1.5 = 20 before any shot, or about 36.7 after a shot of 55.
					ball.GetComponent<Rigidbody>().AddForce(kryptis * (spyrioGreitis / 1.5f), ForceMode.Force);
					ball.GetComponent<Rigidbody>().AddRelativeTorque(Vector3.right * 500f);
					Refs.Instance.ziedas1OBJ.GetComponent<Renderer>().enabled = false;
					// The ball is now unparented and checkCatch ignores catchInactive, so within
					// 1.2 units the opponent takes it straight away.
					checkCatch(); 
				}
		
				float moveSpeed = speed * Time.deltaTime;
				// Within 2 units of the player it faces the ball and moves toward the player or
				// the free ball. A ball held farther away sends it to a point 2 units toward +x of
				// the player while the player's z is inside -5..5, or else straight at the player.
				// A free ball is chased at the opponent's own height.
				if(Vector3.Distance(transform.position, player.transform.position) <= 2f) {
					if(ball.transform.parent == player.transform) {
						transform.LookAt(new Vector3(ball.transform.position.x,0.5f,ball.transform.position.z));
						transform.position = Vector3.MoveTowards(transform.position, player.transform.position, moveSpeed);
					}else{
						transform.LookAt(new Vector3(ball.transform.position.x,0.5f,ball.transform.position.z));
						transform.position = Vector3.MoveTowards(transform.position, new Vector3(ball.transform.position.x, transform.position.y, ball.transform.position.z), moveSpeed);
					}
				}else if(ball.transform.parent != null){
					if(player.transform.position.z > -5f && player.transform.position.z < 5f)
					{
						transform.LookAt(new Vector3(player.transform.position.x + 2f, 0.5f, player.transform.position.z));
						transform.position = Vector3.MoveTowards(transform.position, player.transform.position + Vector3.right * 2f, moveSpeed);
					}else{
						transform.LookAt(new Vector3(ball.transform.position.x,0.5f,ball.transform.position.z));
						transform.position = Vector3.MoveTowards(transform.position, player.transform.position, moveSpeed);							
					}
				}else{
					transform.LookAt(new Vector3(ball.transform.position.x,0.5f,ball.transform.position.z));
					transform.position = Vector3.MoveTowards(transform.position, new Vector3(ball.transform.position.x, transform.position.y, ball.transform.position.z), moveSpeed);
				}
			}else{
				// Spins the carried ball 20 degrees each frame about its local x axis, so the spin
				// speed follows the frame rate.
				transform.LookAt(targetPos);
				float moveSpeed = speed * Time.deltaTime;
				transform.position = Vector3.MoveTowards(transform.position, targetPos, moveSpeed);
				ball.transform.Rotate(Vector3.right, 20f);
			}

			// Reaching within 0.1 units of targetPos while holding the ball starts the wind-up and
			// faces finalPos, which has z random in -2..2.
			if(Vector3.Distance(transform.position, targetPos) < 0.1f && ball.transform.parent == transform && !isDown && !preShoot){
				finalPos = new Vector3(-8.5f, .5f, Random.Range(-2f,2f));
				transform.LookAt(finalPos);
				preShoot = true;
			}

			// Keeps p2 2.2 units up and 0.2 ahead in z of the opponent.
			p2.transform.position = new Vector3(transform.position.x, 2.2f, transform.position.z + 0.2f);
		}else{
			if(!isDown) {
				HandleAnimations(GameObject.FindGameObjectWithTag("Tags").GetComponent<Tags>().whichHero1 + "stovi" + Random.Range(1,4));	
			}
		}
	}

	
	/// <summary>
	/// Any name containing "stovi" (case-insensitive) starts only when none of clips 1 to 3 is
	/// playing, so calling it every frame with a random number does not restart the idle. Other
	/// names crossfade over 0.1 s on each call.
	/// </summary>
	private void HandleAnimations(string anim){
		
		if(Regex.IsMatch(anim, "stovi", RegexOptions.IgnoreCase)) {
			if(!transform.GetComponentInChildren<Animation>().IsPlaying(GameObject.FindGameObjectWithTag("Tags").GetComponent<Tags>().whichHero1 + "stovi1") 
			&& !transform.GetComponentInChildren<Animation>().IsPlaying(GameObject.FindGameObjectWithTag("Tags").GetComponent<Tags>().whichHero1 + "stovi2")
			&& !transform.GetComponentInChildren<Animation>().IsPlaying(GameObject.FindGameObjectWithTag("Tags").GetComponent<Tags>().whichHero1 + "stovi3")) {
				transform.GetComponentInChildren<Animation>().CrossFade(anim, 0.1f);
			}
		}else{
			transform.GetComponentInChildren<Animation>().CrossFade(anim, 0.1f);
		}
	}

	/// <summary>
	/// Pickup on contact; catchInactive blocks it so a ball released this frame, still overlapping,
	/// is not retaken.
	/// </summary>
	void OnTriggerEnter(Collider other)
	{
		if(other.gameObject == ball) {
			if(ball.transform.parent == null) {
				if(!ball.GetComponent<Ball>().gameOver) {
					if(!isDown && !catchInactive) {
						ball.GetComponent<TrailRenderer>().enabled = true;
						ball.GetComponent<TrailRenderer>().time = 0f;
						GetComponent<Rigidbody>().mass = 1000f;
						targetPos = new Vector3(-Random.Range(4f,5f), 0.5f, Random.Range(-5f,5f));
						ball.GetComponent<Collider>().isTrigger = false;
						ball.GetComponent<Rigidbody>().isKinematic = true;
						ball.GetComponent<Collider>().enabled = false;
						ball.transform.GetChild(1).GetComponent<Collider>().enabled = false;
						ball.transform.parent = transform;
						ball.transform.localPosition = new Vector3(0f,-0.25f,0.35f);
						ball.transform.localRotation = Quaternion.identity;
						Refs.Instance.ziedas2OBJ.GetComponent<Renderer>().enabled = true;
					}
				}
			}
		}
	}
}
