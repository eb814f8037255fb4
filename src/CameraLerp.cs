/*
 * Moves the main camera to a fixed top-down pose. When started for a match, it also turns on the
 * players, keepers, joysticks and score display once the camera arrives. Two static flags, set
 * from elsewhere, choose the mode: LerpCamera runs the full match setup and ChangeCam only moves
 * the camera. Start caches object references from Refs.Instance, and Update eases the camera a
 * step each frame. On arrival the component disables itself, so it must be re-enabled with a flag
 * set to run again.
 */
using UnityEngine;
using UnityEngine.UI;

public class CameraLerp : MonoBehaviour {
	/// <summary>
	/// Checked every frame; when true, Update eases the camera in and then does the full match
	/// setup. It is cleared on arrival.
	/// </summary>
	public static bool LerpCamera;
	/// <summary>
	/// Works like LerpCamera but only moves the camera; both flags can be set at once, and each
	/// block clears only its own flag.
	/// </summary>
	public static bool ChangeCam;
	GameObject opponent;
	GameObject player;
	GameObject p1;
	GameObject p2;
	GameObject keeper1;
	GameObject keeper2;

	/// <summary>
	/// Caches the shared objects once, so Refs.Instance must already hold them when this Start
	/// runs.
	/// </summary>
	void Start(){
		opponent = Refs.Instance.opponentOBJ;
		player = Refs.Instance.playerOBJ;
		p1 = Refs.Instance.p1OBJ;
		p2 = Refs.Instance.p2OBJ;
		keeper1 = Refs.Instance.keeper1OBJ;
		keeper2 = Refs.Instance.keeper2OBJ;
	}

	// Update is called once per frame
	void Update () {
	
		if(LerpCamera){
			// Each frame covers 10% of the remaining gap with no deltaTime, so the pace is per
			// frame, not per second. From 14.5 units away the distance is 14.5 × 0.9^n, which
			// drops below 0.1 after about 48 frames.
			Camera.main.transform.rotation = Quaternion.Slerp (Camera.main.transform.rotation, Quaternion.Euler (90, 0, 0), 0.1f);
			Camera.main.transform.position = Vector3.Lerp (Camera.main.transform.position, new Vector3 (0, 14.5f, 0), 0.1f);
			// Lerp only approaches the target and never reaches it exactly, so the 0.1 threshold
			// ends the move and the next lines snap to the exact pose.
			if(Vector3.Distance (Camera.main.transform.position, new Vector3 (0, 14.5f, 0)) < 0.1f){
				Camera.main.transform.rotation = Quaternion.Euler (90, 0, 0);
				Camera.main.transform.position = new Vector3 (0, 14.5f, 0);
				LerpCamera = false;
				p1.SetActive (true);
				p2.SetActive(true);

				opponent.SetActive(true);
				player.SetActive(true);

				keeper1.SetActive (true);
				keeper2.SetActive (true);

				// Places p1 and p2 at height 2 and 0.2 further along z than player and opponent
				// respectively.
				Refs.Instance.p1OBJ.transform.position = new Vector3 (Refs.Instance.playerOBJ.transform.position.x, 2, Refs.Instance.playerOBJ.transform.position.z + 0.2f);
				Refs.Instance.p2OBJ.transform.position = new Vector3 (Refs.Instance.opponentOBJ.transform.position.x, 2, Refs.Instance.opponentOBJ.transform.position.z + 0.2f);
				Refs.Instance.rodykle1OBJ.transform.GetComponent<Renderer>().enabled = false;
				Refs.Instance.rodykle2OBJ.transform.GetComponent<Renderer>().enabled = false;
				Refs.Instance.ziedas1OBJ.GetComponent<Renderer>().enabled = false;
				Refs.Instance.ziedas2OBJ.GetComponent<Renderer>().enabled = false;
				opponent.GetComponent<OpponentMovement>().enabled = false;
				player.GetComponent<PlayerMovement>().enabled = true;
				opponent.GetComponent<PlayerTwo>().enabled = true;
				opponent.GetComponent<OpponentMovement>().enabled = false;
				player.GetComponent<PlayerMovement>().enabled = false;
				opponent.GetComponent<PlayerTwo>().enabled = false;
				Refs.Instance.joystick1OBJ.SetActive (true);
				Refs.Instance.joystick2OBJ.SetActive(true);
				Refs.Instance.joystick1OBJ.GetComponent<Player1Joystick>().enabled = true;
				// The second joystick only works in duel mode; btn_twoplayers sets duel to true
				// and btn_worldcup sets it to false.
				Refs.Instance.joystick2OBJ.GetComponent<Player2Joystick>().enabled = Refs.Instance.gameControllerOBJ.GetComponent<KeepersMove>().duel;
				Refs.Instance.b2OBJ.SetActive(true);
				Refs.Instance.js2OBJ.SetActive(true);
				GameObject.FindGameObjectWithTag("ScoreHandle").GetComponent<HandleScore>().enabled = true;
				this.toggleHero();
				Refs.Instance.perejimasOBJ.SetActive(true);
				// Disabling itself stops Update, so the setup runs once per activation.
				this.GetComponent<CameraLerp>().enabled = false;
			}
		}

		if(ChangeCam){
			// Same easing and snap as the block above, without the match setup.
			Camera.main.transform.rotation = Quaternion.Slerp (Camera.main.transform.rotation, Quaternion.Euler (90, 0, 0), 0.1f);
			Camera.main.transform.position = Vector3.Lerp (Camera.main.transform.position, new Vector3 (0, 14.5f, 0), 0.1f);
			if(Vector3.Distance (Camera.main.transform.position, new Vector3 (0, 14.5f, 0)) < 0.1f){
				Camera.main.transform.rotation = Quaternion.Euler (90, 0, 0);
				Camera.main.transform.position = new Vector3 (0, 14.5f, 0);
				ChangeCam = false;
				this.GetComponent<CameraLerp>().enabled = false;
			}
		}
	}

	/// <summary>
	/// Shows the player's hero objects for Tags.number1, hides all six opponent sets, then shows
	/// the set for Tags.number2. A number outside 1 to 6 shows nothing for that side and leaves
	/// whichHero or whichHero1 unchanged.
	/// </summary>
	void toggleHero()
	{
		// Resets keeperSpeed2 and the opponent speed each time a match starts.
		Refs.Instance.gameControllerOBJ.GetComponent<KeepersMove>().keeperSpeed2 = 0.2f;
		Refs.Instance.opponentOBJ.GetComponent<OpponentMovement>().speed = 4.0f;
		if(Tags.number1 == 1)
		{
			Refs.Instance.h1.SetActive(true);
			Refs.Instance.kh1.SetActive(true);
			GameObject.FindGameObjectWithTag("Tags").GetComponent<Tags>().whichHero = "ironpants@";
		}
		else if(Tags.number1 == 2)
		{
			Refs.Instance.h2.SetActive(true);
			Refs.Instance.kh2.SetActive(true);
			GameObject.FindGameObjectWithTag("Tags").GetComponent<Tags>().whichHero = "chickenpants@";
		}
		else if(Tags.number1 == 3)
		{
			Refs.Instance.h3.SetActive(true);
			Refs.Instance.kh3.SetActive(true);
			GameObject.FindGameObjectWithTag("Tags").GetComponent<Tags>().whichHero = "bananapants@";
		}
		else if(Tags.number1 == 4)
		{
			Refs.Instance.kh4.SetActive(true);
			Refs.Instance.h4.SetActive(true);
			GameObject.FindGameObjectWithTag("Tags").GetComponent<Tags>().whichHero = "cutiepants@";
			
		}
		else if(Tags.number1 == 5)
		{
			Refs.Instance.h5.SetActive(true);
			Refs.Instance.kh5.SetActive(true);
			GameObject.FindGameObjectWithTag("Tags").GetComponent<Tags>().whichHero = "discopants@";
		}
		else if(Tags.number1 == 6) //exterminator
		{
			Refs.Instance.h6.SetActive(true);
			Refs.Instance.kh6.SetActive(true);
			GameObject.FindGameObjectWithTag("Tags").GetComponent<Tags>().whichHero = "exterminator@";
		}
		// Hides every opponent object first, so only the one chosen below stays active.
		Refs.Instance.oh1.SetActive(false);
		Refs.Instance.okh1.SetActive(false);
		Refs.Instance.oh2.SetActive(false);
		Refs.Instance.okh2.SetActive(false);
		Refs.Instance.oh3.SetActive(false);
		Refs.Instance.okh3.SetActive(false);
		Refs.Instance.oh4.SetActive(false);
		Refs.Instance.okh4.SetActive(false);
		Refs.Instance.oh5.SetActive(false);
		Refs.Instance.okh5.SetActive(false);
		Refs.Instance.oh6.SetActive(false);
		Refs.Instance.okh6.SetActive(false);
		if(Tags.worldcup){
			// In world cup mode the opponent comes from step and never equals number1. With step
			// 2, number1 = 3 gives number2 = 2, while number1 = 2 or 1 gives 3.
			if(Tags.number1 > Tags.step)
			{
				Tags.number2 = Tags.step;
			}
			else
			{
				Tags.number2 = Tags.step + 1;
			}
		}
		if(Tags.number2 == 1)
		{
			Refs.Instance.oh1.SetActive(true);
			Refs.Instance.okh1.SetActive(true);
			GameObject.FindGameObjectWithTag("Tags").GetComponent<Tags>().whichHero1 = "ironpants@";
		}
		else if(Tags.number2 == 2)
		{
			Refs.Instance.oh2.SetActive(true);
			Refs.Instance.okh2.SetActive(true);
			GameObject.FindGameObjectWithTag("Tags").GetComponent<Tags>().whichHero1 = "chickenpants@";
		}
		else if(Tags.number2 == 3)
		{
			Refs.Instance.oh3.SetActive(true);
			Refs.Instance.okh3.SetActive(true);
			GameObject.FindGameObjectWithTag("Tags").GetComponent<Tags>().whichHero1 = "bananapants@";
		}
		else if(Tags.number2 == 4)
		{
			Refs.Instance.oh4.SetActive(true);
			Refs.Instance.okh4.SetActive(true);
			GameObject.FindGameObjectWithTag("Tags").GetComponent<Tags>().whichHero1 = "cutiepants@";
		}
		else if(Tags.number2 == 5)
		{
			Refs.Instance.oh5.SetActive(true);
			Refs.Instance.okh5.SetActive(true);
			GameObject.FindGameObjectWithTag("Tags").GetComponent<Tags>().whichHero1 = "discopants@";
		}
		else if(Tags.number2 == 6) //exterminator
		{
			Refs.Instance.oh6.SetActive(true);
			Refs.Instance.okh6.SetActive(true);
			GameObject.FindGameObjectWithTag("Tags").GetComponent<Tags>().whichHero1 = "exterminator@";
		}
	
	}
	
}
