/*
 * Turns touches in one screen region into a movement direction for the first player. It also draws
 * the stick, its background and the kick button as GUITextures. Start picks a single or two-player
 * layout and places everything, then EnableJoystick and ResetJoystick bring the stick to rest.
 * Each frame Update clamps the touch to a circle around origin with GetRadius, turns it into an
 * offset with GetControls, and writes the scaled -1..1 result to the static fields and to
 * PlayerMovement's h and v.
 */
using UnityEngine;


public class Player1Joystick : MonoBehaviour {


	
	
	//Public Variables ++++++++++++++++++++++++++++++++++++++++++++++++++
    public static Vector2 VJRvector;     // the position of the joystick in comparison to the initial position (moves from -maxDistance to +maxDistance)
	public static Vector2 VJRnormals ;   // VJRvector divided by the maximum distance
	public static bool VJRdoubleTap;
	public Color activeColor = Color.white;  // color of the joystick when active
	public Color inactiveColor = Color.grey; // color of the joystick when inactive
	public Texture2D joystick2D ;            // joystick graphic or texture 
	public Texture2D joystick2D1 ; 
	public Texture2D background2D ;          // background graphic or texture
	/// <summary>
	/// True when the second player's joystick component is enabled; set in Start, it chooses the
	/// textures, the touch region and the layout.
	/// </summary>
	public bool duel;
	//Private Variables ++++++++++++++++++++++++++++++++++++++++++++++++++
	private GameObject backOBJ;
	private GUITexture joystick;        // joystick GUITexture Component
	private GUITexture background;
	private Vector2 origin;             // the initial position of the joystick
	private Vector2 position;           // the position of the joystick (used for updating the GUITexture position)
	/// <summary>
	/// Radius in pixels the stick may move away from origin; set in Start.
	/// </summary>
	private float length;
	private GameObject player;
	private GameObject btn;
	public Texture2D kickButton ;
	public Texture2D kickButtonDown ;
	public Texture2D kickButton1 ;
	public Texture2D kickButtonDown1 ;
	private Vector2 position1;
	private GUITexture btnTexture;
	/// <summary>
	/// Long screen side over short side, so it is always at least 1; dividing a width scale by it
	/// keeps sprites square on screen.
	/// </summary>
	private float ar;

	//Start ++++++++++++++++++++++++++++++++++++++++++++++++++
	//Called on the first Execution
	void Start () {
		// At 1920x1080 this gives 1.777…, so length becomes 33.75 pixels and the stick scale
		// becomes 0.0956 by 0.17.
		ar=Mathf.Max(Screen.width, Screen.height)/Mathf.Min((float)Screen.width, (float)Screen.height);

		// Start reads the other joystick's enabled flag, so that component must already be enabled
		// or disabled when this runs.
		if(Refs.Instance.joystick2OBJ.GetComponent<Player2Joystick>().enabled){
			duel = true;
		} else {
			duel = false;
		}
		player = Refs.Instance.playerOBJ ;
		this.gameObject.transform.localScale= new Vector3(0f, 0f, 0f);
		VJRvector = new Vector2(0f, 0f) ;
		// The GUITexture is created here, before EnableJoystick, because ResetJoystick writes its
		// color and position.
		joystick = this.gameObject.AddComponent<GUITexture>() ;
		
		if(!duel){
			joystick.texture = joystick2D ;
		} else {
			joystick.texture = joystick2D1;
		}
		transform.localScale = new Vector3(0.17f/ar, 0.17f, transform.localScale.z);
		joystick.color = inactiveColor ;
		backOBJ= Refs.Instance.js1OBJ;
		
		// The background stays at zero scale, and so hidden, until EnableJoystick gives it a size.
		backOBJ.transform.localScale= new Vector3(0f, 0f, 0f);
		background = backOBJ.AddComponent<GUITexture>() ;
		background.texture = background2D ;
		background.color = inactiveColor;
		btn = Refs.Instance.b1OBJ;
		btn.transform.localScale = new Vector3(0.17f/ar,0.17f,0f);
		btnTexture = btn.AddComponent<GUITexture>();
		if(!duel){
		btnTexture.texture = kickButton;
		} else {
			btnTexture.texture = kickButton1;
		}
		VJRdoubleTap = false;
		length = 60f/ar;
		// Single player puts the stick at the bottom left and the button at the bottom right;
		// two-player moves the stick to the top left and the button to the bottom left. origin is
		// in pixels and matches the same screen fractions.
		if(!duel){
			position = new Vector2(0.18f*Screen.width, 0.17f*Screen.height);
			origin = position;
			btn.transform.position = new Vector2(0.82f, 0.17f);
			backOBJ.transform.position =new Vector2(0.18f, 0.17f);
			transform.position = new Vector2(0.18f, 0.17f);
		} else {
			position = new Vector2(0.1f*Screen.width, 0.83f*Screen.height);
			origin = position;
			btn.transform.position = new Vector2(0.1f, 0.17f);
			backOBJ.transform.position =new Vector2(0.1f, 0.83f);
			transform.position = new Vector2(0.1f, 0.83f);
		}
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
		VJRvector= new Vector2(0f, 0f);
		VJRnormals= VJRvector ;
		joystick.color = inactiveColor ;
		position = origin ;
		// Dividing the pixel position by the screen size gives the 0..1 screen fraction that a
		// GUITexture position uses.
		joystick.transform.position = new Vector3(position.x/Screen.width, position.y/Screen.height, 999f)  ;
		player.GetComponent<PlayerMovement>().h = 0; 
		player.GetComponent<PlayerMovement>().v = 0;
	}

	
	//Function GetRadius ++++++++++++++++++++++++++++++++++++++++++++
	//returns the endpoint clamped to a circle of maxDistance around the midpoint
	Vector2 GetRadius(Vector2 midPoint, Vector2 endPoint, float maxDistance) {
		
		Vector2 newEndPoint = endPoint;
		
		// Example: origin (345.6, 183.6) and touch (445.6, 183.6) are 100 apart; with maxDistance
		// 33.75 the result is (379.35, 183.6). Points inside the circle come back unchanged.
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
		// Equal points leave the zero vector; otherwise the result is the offset from ori, which
		// after GetRadius is at most length long.
		if(Vector2.Distance(pos, ori) > 0) {
			newEndPoint = new Vector2(pos.x-ori.x, (pos.y-ori.y));
		}
		
		return newEndPoint;
	}

	void Update () {	
		// Counts the touches still held in this joystick's region this frame; if there are none,
		// the stick returns to rest.
		int counter = 0;
		if(Input.touchCount>0){
			for(int i=0; i<Input.touchCount; i++){
				if(i>=Input.touchCount) {
					i=0;
				}
				if (!duel) {
					if (Input.GetTouch(i).position.x< Screen.width/2 && Input.GetTouch(i).position.y< Screen.height/2) {
						// A finger lifting inside the region resets the stick and is not counted,
						// but a later touch in the region in the same frame can still set the
						// stick again.
						if(Input.GetTouch(i).phase == TouchPhase.Ended || Input.GetTouch(i).phase ==TouchPhase.Canceled){
							ResetJoystick();
							continue;
						}
					}
					if(Input.GetTouch(i).position.x< Screen.width/2 && Input.GetTouch(i).position.y< Screen.height/2) {
						counter++;
						joystick.color = activeColor;
						// When several touches are in the region, the last one in touch order
						// wins.
						position =  Input.GetTouch(i).position;
						
						position = GetRadius(origin, position, length);
						
						VJRvector = GetControls(position, origin);
						// Dividing by length maps the offset to -1..1 on each axis; in the example
						// above, (33.75, 0) becomes (1, 0).
						VJRnormals = new Vector2(VJRvector.x/length, VJRvector.y/length);
						player.GetComponent<PlayerMovement>(). h = VJRnormals.x;
						player.GetComponent<PlayerMovement>().  v = VJRnormals.y;
					}
				} else {
					// The two-player region is the left 40 percent of the top half, which leaves
					// the bottom and the right side for the other joystick.
					if(Input.GetTouch(i).position.x< Screen.width/2.5f && Input.GetTouch(i).position.y> Screen.height/2) {
						if(Input.GetTouch(i).phase == TouchPhase.Ended || Input.GetTouch(i).phase ==TouchPhase.Canceled){
							ResetJoystick();
							continue;
						}
					}
					if(Input.GetTouch(i).position.x< Screen.width/2.5f && Input.GetTouch(i).position.y> Screen.height/2) {
						counter++;
						joystick.color = activeColor;
						position =  Input.GetTouch(i).position;
						
						position = GetRadius(origin, position, length);
						
						VJRvector = GetControls(position, origin);
						VJRnormals = new Vector2(VJRvector.x/length, VJRvector.y/length);
						player.GetComponent<PlayerMovement>(). h = VJRnormals.x;
						player.GetComponent<PlayerMovement>().  v = VJRnormals.y;
					}
				}
			}
			if(counter==0){
				ResetJoystick();
			}
		} else {
			ResetJoystick();
		}
		
		// Runs every frame after the touches are handled, so the drawn stick follows position, or
		// sits at origin after a reset.
		joystick.transform.position = new Vector3(position.x/Screen.width, position.y/Screen.height, 999f)  ;

		
	}

		
}
