/*
 * Charges and fires a shot. While a trigger contact lasts, FixedUpdate swings PressTime between
 * about 1 and 5 and mirrors it into guiSlider's height. Leaving the trigger fires the ball with
 * that charge and sets cameraScript.movment. Update then stops the ball once it slows and clears
 * the shared static state.
 */
using UnityEngine;

public class shooterScript : MonoBehaviour {
	
	/// <summary>
	/// Reference resolution shared with mainMenu: OnGUI layouts are given in these units and scaled
	/// to the real screen.
	/// </summary>
	public const float ScreenWidth = 1280f;
	public const float ScreenHeight = 800f;
	
	public GUISkin skin;
	
	public static bool buttonHeld;
	public static bool buttonReleased;
	
	public Vector3 point;
	public Vector3 velocity;
	public Transform pointArrow;
	public float force;
	
	public static int TotalStokes;
	public static bool shotUnderWay;
	public static bool resetGame;
	
	public Texture progressbarOuterr;
	public Texture progressInnerr;
	
	public AudioClip hitSound;
	public static bool isShot;
	
	float minCheck = 5;
	public float pressButtonForce = 1;
	public float progreelengthh = 5;
	public static float PressTime = 1;
	
	public GameObject guiSlider;
	
	public static float gameTime = 120;
	
	void Start () {
		isShot = false;
		TotalStokes = 0;
		buttonHeld = false;
		buttonReleased = false;
		shotUnderWay = false;
		resetGame = false;
	}
	void Awake(){
		
	}
	
	void OnGUI(){
		Vector3 scale = new Vector3 (Screen.width / ScreenWidth , Screen.height / ScreenHeight , 1f);
		GUI.matrix = Matrix4x4.TRS (Vector3.zero, Quaternion.identity, scale);
		if(!cameraScript.gamePauseButton && nextLevel.loadNextLevel == 0 && cameraScript.GameTime >= 1){
			
				
		
		}
	}
	
	public void OnTriggerEnter(){
		isShot = true;
	}
	
	public void OnTriggerExit(){
		isShot = false;
		buttonReleased = true;
		
		buttonHeld = false;
		
		move_my_ball_one_time();
		
		cameraScript.movment = true;
		if(PlayerPrefs.GetInt("sound") == 0){
			audio.PlayOneShot(hitSound);
		}
	}
	
	void FixedUpdate () {
		
		
		guiSlider.transform.localScale = new Vector3(1,PressTime * .8f,1);
		if(isShot == true && buttonReleased == false && cameraScript.GameTime >= 1){
			buttonHeld = true;
			
			// The charge oscillates. With a 0.02 step it rises 0.12 per tick from 1 to 5.08 in 34
			// ticks. There minCheck drops to 0, which keeps this branch closed, so the charge
			// falls until it reaches 1 or below; minCheck then returns to 5 and the charge climbs
			// again.
			if(PressTime <= minCheck){
				PressTime += Time.deltaTime + .1f;
				pressButtonForce = PressTime;
			}
			else{
				if(PressTime >= 5){
					minCheck = 0;
				}
				PressTime -= Time.deltaTime + .1f;
				if(PressTime <= 1){
					minCheck = 5;	
				}
				pressButtonForce = PressTime;
			}
		}
	}
	
	void Update () {
		// Ends the stroke once speed is at most 1.3 but not exactly 0. It stops the ball and
		// resets the charge and the flags for the next shot.
		if(rigidbody.velocity.magnitude <= 1.3 && shotUnderWay == true){
			if(rigidbody.velocity.magnitude != 0){
				rigidbody.velocity = new Vector3(0,0,0);
				rigidbody.angularVelocity = Vector3.zero;
				buttonHeld = false;
				buttonReleased = false;
				resetGame = true;
				pressButtonForce = 1;
				cameraScript.timeDelay = 1;
				cameraScript.pointerHidden = false;
				cameraScript.pointerShownAgain = false;
				cameraScript.blockMyCurser = false;
				PressTime = 1;
				shotUnderWay = false;
			}
		}
	}
	
	void move_my_ball_one_time(){
		force = pointArrow.transform.eulerAngles.y;
		TotalStokes++;
		
		// Low charges are bucketed: a charge up to 1.3 fires at 0.2, one above 1.3 and up to 1.7
		// fires at 0.8, and anything higher is used as is.
		if(pressButtonForce > 1.3f && pressButtonForce <= 1.7f){
			pressButtonForce = .8f;	
		}
		else if(pressButtonForce <= 1.3f){
			pressButtonForce = .2f;	
		}
		
		GameObject c =  GameObject.FindWithTag("MainCamera");
		// Pushes along the horizontal line from the camera to the ball, scaled by their distance.
		// An offset of (3,4) with a charge of 2 gives a force of (6000,0,8000).
		rigidbody.AddForce((transform.position.x - c.transform.position.x) *1000 * pressButtonForce, 0 , (transform.position.z - c.transform.position.z)*1000 * pressButtonForce);
		shotUnderWay = true;
		PressTime = 1;
	}
}
