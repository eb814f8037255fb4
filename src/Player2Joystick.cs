/*
 * Handles the second player's touch joystick: it places its stick and background at the bottom
 * right and its kick button at the top right. Each frame it turns a touch in its region into a
 * -1..1 direction for PlayerTwo's h and v. Start builds the GUITextures before EnableJoystick
 * calls ResetJoystick, which needs them. GetRadius clamps the touch to a circle around origin and
 * GetControls takes its offset from origin.
 */
using UnityEngine;


public class Player2Joystick : MonoBehaviour {


	
	
	//Public Variables ++++++++++++++++++++++++++++++++++++++++++++++++++
    public static Vector2 VJRvector1;     // the position of the joystick in comparison to the initial position (moves from -maxDistance to +maxDistance)
	public static Vector2 VJRnormals1 ;   // VJRvector1 divided by the maximum distance
	public static bool VJRdoubleTap1;
	public Color activeColor1 = Color.white;  // color of the joystick when active
	public Color inactiveColor1 = Color.grey; // color of the joystick when inactive
	public Texture2D joystick2D1 ;            // joystick graphic or texture 
	public Texture2D background2D1 ;          // background graphic or texture
	
	//Private Variables ++++++++++++++++++++++++++++++++++++++++++++++++++
	private GameObject backOBJ;
	private GUITexture joystick;        // joystick GUITexture Component
	private GUITexture background;
	private Vector2 origin;             // the initial position of the joystick
	private Vector2 position;           // the position of the joystick (used for updating the GUITexture position)
	/// <summary>
	/// Largest pixel distance from origin the stick may travel, 60 divided by ar; at 1920x1080 that
	/// is 33.75.
	/// </summary>
	private float length;
	private GameObject opponent;
	private GameObject btn;
	public Texture2D kickButton ;
	public Texture2D kickButtonDown ;
	private Vector2 position1;
	private GUITexture btnTexture;
	/// <summary>
	/// Long side over short side of the screen; width scales are divided by it so the sprites stay
	/// square.
	/// </summary>
	private float ar;
	
	//Start ++++++++++++++++++++++++++++++++++++++++++++++++++
	//Called on the first Execution
	void Start () {
		ar=Mathf.Max(Screen.width, Screen.height)/Mathf.Min((float)Screen.width, (float)Screen.height);
		
		opponent = Refs.Instance.opponentOBJ ;
		this.gameObject.transform.position = new Vector3(0f, 0f, 999f);
		VJRvector1 = new Vector2(0f, 0f) ;
		joystick = this.gameObject.AddComponent<GUITexture>() ;
		joystick.texture = joystick2D1 ;
		joystick.color = inactiveColor1 ;
	
		backOBJ= Refs.Instance.js2OBJ;
		// Zero scale hides the background until EnableJoystick sizes it.
		backOBJ.transform.localScale= new Vector3(0f,0f,0f);
		background = backOBJ.AddComponent<GUITexture>() ;
		background.texture = background2D1 ;
		background.color = inactiveColor1;
		VJRdoubleTap1 = false;
		length = 60f/ar;
		// origin is in pixels; the transforms below use the same 0.9 and 0.17 as screen fractions,
		// so the stick starts centered on its background.
		position = new Vector2(0.9f*Screen.width, 0.17f*Screen.height);
		origin = position;
		btn = Refs.Instance.b2OBJ;
		// A height of 0.17 of the screen and a width of 0.17/ar make the button square on screen.
		btn.transform.localScale = new Vector3(0.17f/ar,0.17f,0f);
		btn.transform.position = new Vector2(0.9f, 0.83f);
		btnTexture = btn.AddComponent<GUITexture>();
		btnTexture.texture = kickButton;
		transform.localScale = new Vector3(0.17f/ar, 0.17f, transform.localScale.z);
		transform.position = new Vector2(0.9f, 0.17f);
		backOBJ.transform.position =new Vector2(0.9f, 0.17f);
		EnableJoystick();
	}
	
	//Enable Joystick +++++++++++++++++++++++++++++++++++++++++
	//Called externally to enable the joystick
	public void EnableJoystick() {
		ResetJoystick();
		backOBJ.transform.localScale =  new Vector3(0.232f/ar, 0.232f, transform.localScale.z);
	}
	
	//Reset Joystick +++++++++++++++++++++++++++++++++++++++++
	//Called when Joystick has Reset
	public void ResetJoystick() {
		VJRvector1= new Vector2(0f, 0f);
		VJRnormals1= VJRvector1 ;
		joystick.color = inactiveColor1 ;
		position = origin ;
		// Converts the rest position from pixels to the 0..1 fractions that a GUITexture uses.
		joystick.transform.position = new Vector3(position.x/Screen.width, position.y/Screen.height, 999f)  ;
		opponent.GetComponent<PlayerTwo>(). h = 0; 
		opponent.GetComponent<PlayerTwo>().v = 0;
	}
	
	
	//Function GetRadius ++++++++++++++++++++++++++++++++++++++++++++
	//returns the endpoint clamped to a circle of maxDistance around the midpoint
	Vector2 GetRadius(Vector2 midPoint, Vector2 endPoint, float maxDistance) {
		
		Vector2 newEndPoint = endPoint;
		
		// Only points beyond maxDistance are pulled back onto the circle along the same direction.
		// For example, a touch 100 pixels right of origin with maxDistance 33.75 ends up 33.75 to
		// the right.
		if(Vector2.Distance(midPoint, endPoint) > maxDistance) {
			newEndPoint =  endPoint - midPoint;
			newEndPoint.Normalize();
			return newEndPoint*maxDistance  + midPoint;
		}
		
		return newEndPoint;
	}
	
	//Function GetControls +++++++++++++++++++++++++++++++++++++++++
	//returns the values of the joysticks position based on the difference between joysticks position and origin
	Vector2 GetControls(Vector2 pos, Vector2 ori) {
		Vector2 newEndPoint = new Vector2();
		// Returns zero when the stick sits exactly on ori.
		if(Vector2.Distance(pos, ori) > 0) {
			newEndPoint = new Vector2(pos.x-ori.x, pos.y-ori.y);
		}
		
		return newEndPoint;
	}
	
	void Update () {	
		if(Input.touchCount>0){
			// Counts the touches held in this joystick's region; if none remain, the stick is
			// reset after the loop.
			int counter = 0;

			for(int i=0; i<Input.touchCount; i++){
				if(i>=Input.touchCount){
					i=0;
				}
				// The region is right of 40 percent of the width and below half the height, so it
				// does not overlap the first player's two-player region.
				if(Input.GetTouch(i).position.x>Screen.width/2.5f && Input.GetTouch(i).position.y< Screen.height/2) {
					// An ended or canceled touch in the region resets the stick and is left out of
					// the count.
					if(Input.GetTouch(i).phase == TouchPhase.Ended || Input.GetTouch(i).phase ==TouchPhase.Canceled){
						ResetJoystick();
						continue;
					}
				}
				if(Input.GetTouch(i).position.x>Screen.width/2.5f && Input.GetTouch(i).position.y< Screen.height/2) {
					counter++;
					joystick.color = activeColor1;
					position =  Input.GetTouch(i).position;
					
					position = GetRadius(origin, position, length);
					
					VJRvector1 = GetControls(position, origin);
					// Each axis stays within -1..1 because position was clamped to length first.
					VJRnormals1 =  new Vector2(VJRvector1.x/length, VJRvector1.y/length);
					opponent.GetComponent<PlayerTwo>(). h = VJRnormals1.x;
					opponent.GetComponent<PlayerTwo>(). v = VJRnormals1.y;
				}
			}
			if(counter==0){
				ResetJoystick();
			}
		} else {
			ResetJoystick();
		}
		
		// Draws the stick at the latest position every frame, or at origin after a reset.
		joystick.transform.position = new Vector3(position.x/Screen.width, position.y/Screen.height, 999f)  ;
		
	}
	
	
}
