/*
 * Shows a pause button sized to the screen's aspect ratio and detects a press on it by touch or
 * mouse. A press stops sounds, disables the match's movement, animation, ball and timer scripts,
 * and glides the main camera to a fixed overhead pose. Once the camera arrives, it shows the pause
 * menu and disables this component, which also ends the camera step in Update. OnGUI separately
 * draws an AMenu texture button once AMenu.BtnAddTimeWww reports isDone.
 */
using UnityEngine;

public class PauseScript : MonoBehaviour {

	private int size;
	private Vector2 position;
	private int counter = 0;
	private bool changeCam = false;
	private bool showResume = false;
	
	private float dydis;
	private float ar;

	/// <summary>
	/// ar is the long side divided by the short side. At 1920x1080 it is 1.778, so the x scale is
	/// 0.08/1.778 = 0.045, about 86 px wide, matching 0.08 × 1080 = 86 px tall.
	/// </summary>
	void Start(){
		dydis = 0.08f;
		ar = (float)Mathf.Max(Screen.width, Screen.height) / (float)Mathf.Min(Screen.width, Screen.height);
		transform.localScale = new Vector3(dydis/ar, dydis, 0f);
	}

	
	void Update(){
		if(transform.GetComponent<GUITexture>().enabled && Input.touchCount > 0){
			for(int i = 0; i < Input.touchCount; i++) {
				if(i >= Input.touchCount) {
					i = 0;
				}
				// The hit box is centred on the long side with 30 px margins. At 1920x1080, x runs
				// from 853.2 to 1066.8 and y from above 1001.4 (1080 - 48.6 - 30) up to the top.
				if (Input.GetTouch(i).position.x > ((Mathf.Max(Screen.width, Screen.height) / 2) - (Mathf.Max(Screen.width, Screen.height)* dydis / 2f) - 30f)){
					if (Input.GetTouch(i).position.x <  (Mathf.Max(Screen.width, Screen.height) / 2) + (Mathf.Max(Screen.width, Screen.height) * dydis /2f) + 30f){
						if (Input.GetTouch(i).position.y <  Mathf.Min(Screen.width, Screen.height)){
							if (Input.GetTouch(i).position.y > (Mathf.Min(Screen.width, Screen.height) - (Mathf.Min(Screen.width, Screen.height) *dydis / ar) - 30f)) {
								if(Input.GetTouch(i).phase == TouchPhase.Began) {
									// Counts a touch that began inside the box.
									counter++;
								}
							}
						}
					}
				}
				if (Input.GetTouch(i).position.x > ((Mathf.Max(Screen.width, Screen.height) / 2) - (Mathf.Max(Screen.width, Screen.height)* dydis / 2f) - 30f)){
					if (Input.GetTouch(i).position.x <  (Mathf.Max(Screen.width, Screen.height) / 2) + (Mathf.Max(Screen.width, Screen.height) * dydis /2f) + 30f){
						if (Input.GetTouch(i).position.y <  Mathf.Min(Screen.width, Screen.height)){
							// Pauses only when a touch ends inside the box after one began there.
							if (Input.GetTouch(i).position.y > (Mathf.Min(Screen.width, Screen.height) - (Mathf.Min(Screen.width, Screen.height) *dydis / ar) - 30f) && counter > 0) {
								if(Input.GetTouch(i).phase == TouchPhase.Ended || Input.GetTouch(i).phase == TouchPhase.Canceled) {
									counter = 0;
									transform.GetComponent<GUITexture>().enabled = false;
									pauseGame();
								}
							}
						}
					}
				}
				// A touch that ends off the button clears the count, so no later touch can use it.
				if(Input.GetTouch(i).phase == TouchPhase.Ended || Input.GetTouch(i).phase == TouchPhase.Canceled) {
					counter = 0;
				}
			}
		}

		if(changeCam) {
			// Each frame closes 10% of the remaining gap, which never quite reaches the target, so
			// the camera snaps once it is within 0.1 units.
			Camera.main.transform.rotation = Quaternion.Slerp(Camera.main.transform.rotation, Quaternion.Euler(65, 0, 0), 0.1f);
			Camera.main.transform.position = Vector3.Lerp(Camera.main.transform.position, new Vector3 (0,12.5f,-7.7f), 0.1f);
			if(Vector3.Distance(Camera.main.transform.position, new Vector3 (0,12.5f,-7.7f)) < 0.1f) {
				Camera.main.transform.rotation = Quaternion.Euler(65, 0, 0);
				Camera.main.transform.position = new Vector3 (0,12.5f,-7.7f);
				changeCam = false;
				showResume = true;
			}
		}

		// Runs once: it shows the menu and disables this component.
		if(showResume) {
			Refs.Instance.PauseMenu.SetActive(true);
			Refs.Instance.MenuBackground.SetActive(true);
			Refs.Instance.MainMenu.GetComponent<Animator>().Play("MenuPauseAppear",-1,0f);
			showResume = false;
			changeCam = false;
			this.GetComponent<PauseScript>().enabled = false;
		}
	}

	void OnMouseUpAsButton() {

		// A missing "mute" key reads as 0, so the "CB" source is muted unless the stored value is
		// positive.
		if(PlayerPrefs.GetInt("mute") <= 0) {
			GameObject.FindGameObjectWithTag("CB").GetComponent<AudioSource>().mute = true;
		}
		
		
		transform.GetComponent<GUITexture>().enabled = false;
		
		pauseGame();
	}

	private void turnOffStandard() {
		Refs.Instance.KickBar.SetActive(false);
		Refs.Instance.opponentOBJ.transform.GetComponentInChildren < Animation >().enabled = false;
		Refs.Instance.playerOBJ.transform.GetComponentInChildren<Animation>().enabled = false;
		Refs.Instance.keeper1OBJ.transform.GetComponentInChildren<Animation>().enabled = false;
		Refs.Instance.keeper2OBJ.transform.GetComponentInChildren<Animation>().enabled = false;
		Refs.Instance.gameControllerOBJ.transform.GetComponent<KeepersMove>().enabled = false;
		Refs.Instance.opponentOBJ.transform.GetComponent<OpponentMovement>().enabled = false;
		Refs.Instance.playerOBJ.transform.GetComponent<PlayerMovement>().enabled = false;
		Refs.Instance.joystick1OBJ.SetActive(false);
		Refs.Instance.b1OBJ.SetActive(false);
		Refs.Instance.js1OBJ.SetActive(false);
		

		Refs.Instance.ballOBJ.transform.GetComponent<Ball>().enabled = false;
		// Only a free ball has its motion cleared; a held ball is kinematic and follows its
		// parent.
		if(Refs.Instance.ballOBJ.GetComponent<Rigidbody>().isKinematic == false) {
			Refs.Instance.ballOBJ.GetComponent<Rigidbody>().velocity = Vector3.zero;
			Refs.Instance.ballOBJ.GetComponent<Rigidbody>().angularVelocity = Vector3.zero;
		}
		
		Refs.Instance.laikasOBJ.GetComponent<HandleTime>().enabled = false;							
	}

	private void pauseGame() {
		Sounds.manager.GetComponent<Sounds>().StopAllSounds();
		Sounds.manager.GetComponent<Sounds>().PlayOncePitch(GetComponent<AudioSource>());
		// Both branches call turnOffStandard and start the camera move; two-player mode also hides
		// the second set of controls and disables PlayerTwo.
		if(Refs.Instance.joystick2OBJ.GetComponent<Player2Joystick>().enabled == true) {
			turnOffStandard();

			Refs.Instance.joystick2OBJ.SetActive(false);
			Refs.Instance.b2OBJ.SetActive(false);
			Refs.Instance.js2OBJ.SetActive(false);
			
			Refs.Instance.opponentOBJ.transform.GetComponent<PlayerTwo>().enabled = false;

			changeCam = true;
		}else{
			turnOffStandard();
			
			changeCam = true;
		}
		AMenu.mInstance.showInterstitial(4, 0);
		AMenu.mInstance.hideBanner();
		
	}


				
	/// <summary>
	/// Caches the downloaded texture on first use. At 1920x1080 the button sits at (1536, 54) with
	/// a 108 px side.
	/// </summary>
	void OnGUI() 
	{		
			if (AMenu.BtnAddTimeWww.isDone)
			{
				if (AMenu.BtnAddTimeTexture == null)
				{
			        AMenu.BtnAddTimeTexture = AMenu.BtnAddTimeWww.texture;
				}
				GUI.color = Color.white;          

				float posX = 0.8f * Screen.width;
				float posY = 0.05f * Screen.height;
				float size = 0.1f * Screen.height;

				
				if (GUI.Button(new Rect(posX, posY, size, size), AMenu.BtnAddTimeTexture, AMenu.Bg3DMsy))
        		{
            	 	AMenu.mInstance.showVideo(6, 0);
        		}
			}
		
	}
}
