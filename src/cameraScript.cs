/*
 * Runs one level: a countdown, a chase camera that follows the target and turns with a one-finger
 * drag, and the HUD with pause, game-over and level-cleared screens. Update counts down GameTime,
 * moves the camera and handles Escape. OnGUI reads the same state to draw screens, freeze time and
 * load scenes. Several static fields are shared with other scripts and survive scene loads, so
 * Start resets them first. A GameTime of 1 or less ends the level, and a nextLevel.loadNextLevel
 * of 1 opens the cleared screen.
 */
using UnityEngine;

public class cameraScript : MonoBehaviour {

	public Transform target;
	public Transform camera;
	public Transform flag;
	
	float speed = 1f; // for auto rotate camera
	
	Vector3 abc = new Vector3(0f,0f,0f);
	
	/// <summary>
	/// Mouse coordinates start at the bottom-left, so this 200-pixel square is the bottom-right
	/// corner; touches there set blockMyCurser and stop camera dragging. Screen.width is read once,
	/// when the component is created.
	/// </summary>
	Rect blockArea = new Rect(Screen.width-200, 0, 200, 200);
	
	
	public Texture LevelClearedTexture;// for clear level texture
	public Texture LevelPausedTexture; // for pause the game texture 
	public Texture gmeOverTexture; // when level gameover texture
	
	public Texture blackPati; // black pati texture
	/// <summary>
	/// Seconds left in the level. Start resets it to 120 because static values carry over between
	/// scene loads, and OnGUI treats any value of 1 or less as game over.
	/// </summary>
	public static float GameTime=120; // for level time limit
	public static bool gameEnded; // when gameover 
	
	public float Gamescore; // texttype level score
	public float highScore; // textype highscore
	public float minutes; // for time
	public float seconds; // for time
	public float distance = 12f;
	public float height = 5.0f;
	public float heightDamping=2.0f;
	public float rotationDamping=3.0f;
	
	public static float cameraMoveDirection = 12f;
	public GameObject game;
	public static bool movment = false;
	public static bool blockMyCurser = false;
	public static bool blockAreaEntered;
	/// <summary>
	/// Left three quarters of the screen, where a drag turns the camera; Start builds it from the
	/// screen size, so a 1280-pixel screen gives 960 pixels.
	/// </summary>
	Rect rotationArea ;
	
	// Use this for initialization
	void Start () {
		
		
		AdsManager.SharedObject().HideBanner();
		isGameOverAd = false;
	rotationArea = new Rect(0f ,0f ,Screen.width * 0.75f, Screen.height);
		movment = false;
	   blockMyCurser = false;
		// These statics belong to the level and keep their values across Application.LoadLevel, so
		// each retry or new level clears them here.
		nextLevel.loadNextLevel = 0;
		GameTime=120 ;
		gameEnded = false;
	  gmeOverBool = false;
		hitSoundOnceCleard = false;
		Time.timeScale=1;
		
		
		// A stored music value of 0 turns the looping background track on; a missing key also
		// reads as 0.
		if(PlayerPrefs.GetInt("music")==0) {
		
			audio.loop=true;
			audio.clip=bdSound;
			audio.Play();
		}
	
	}
	
	
	/// <summary>
	/// Compares Gamescore with the stored best for scene indexes 1 to 20 and writes it only when
	/// higher. highScore keeps the old value, so with a best of 50 and a score of 73 the key
	/// becomes 73 but the screen shows 50. Other indexes change nothing.
	/// </summary>
	void highScoreFinder(){
		switch (Application.loadedLevel){// to load level highscore
		
		case 1:
			highScore = PlayerPrefs.GetFloat("Level1_high_score");
			Debug.Log ("Application.loadedLevel:"+Application.loadedLevel);
			if (Gamescore > highScore)
			{
				PlayerPrefs.SetFloat("Level1_high_score",this.Gamescore);
			}
			break;
		case 2:
			highScore = PlayerPrefs.GetFloat("Level2_high_score");
			if (Gamescore > highScore)
			{
				PlayerPrefs.SetFloat("Level2_high_score",this.Gamescore);
			}
			break;
		case 3:
			highScore = PlayerPrefs.GetFloat("Level3_high_score");
			if (Gamescore > highScore)
			{
				PlayerPrefs.SetFloat("Level3_high_score",this.Gamescore);
			}
			break;
		case 4:
			highScore = PlayerPrefs.GetFloat("Level4_high_score");
			if (Gamescore > highScore)
			{
				PlayerPrefs.SetFloat("Level4_high_score",this.Gamescore);
			}
			break;
		
		
		
		case 5:

			highScore = PlayerPrefs.GetFloat("Level5_high_score");
			if (Gamescore > highScore)
			{
				PlayerPrefs.SetFloat("Level5_high_score",this.Gamescore);
			}
			break;

		case 6:
			highScore = PlayerPrefs.GetFloat("Level6_high_score");
			if (Gamescore > highScore)
			{
				PlayerPrefs.SetFloat("Level6_high_score",this.Gamescore);
			}
			break;

		case 7:
			highScore = PlayerPrefs.GetFloat("Level7_high_score");
			if (Gamescore > highScore)
			{
				PlayerPrefs.SetFloat("Level7_high_score",this.Gamescore);
			}
			break;
		
		case 8:
			highScore = PlayerPrefs.GetFloat("Level8_high_score");
			if (Gamescore > highScore)
			{
				PlayerPrefs.SetFloat("Level8_high_score",this.Gamescore);
			}
			break;
		
		case 9:
			highScore = PlayerPrefs.GetFloat("Level9_high_score");
			if (Gamescore > highScore)
			{
				PlayerPrefs.SetFloat("Level9_high_score",this.Gamescore);
			}
			break;
		
		case 10:
			highScore = PlayerPrefs.GetFloat("Level10_high_score");
			if (Gamescore > highScore)
			{
				PlayerPrefs.SetFloat("Level10_high_score",this.Gamescore);
			}
			break;
		
		case 11:

      	highScore = PlayerPrefs.GetFloat("Level11_high_score");
			if (Gamescore > highScore)
			{
				PlayerPrefs.SetFloat("Level11_high_score",this.Gamescore);
			}
			break;

		case 12:
			highScore = PlayerPrefs.GetFloat("Level12_high_score");
			if (Gamescore > highScore)
			{
				PlayerPrefs.SetFloat("Level12_high_score",this.Gamescore);
			}
			break;

		case 13:
			highScore = PlayerPrefs.GetFloat("Level13_high_score");
			if (Gamescore > highScore)
			{
				PlayerPrefs.SetFloat("Level13_high_score",this.Gamescore);
			}
			break;
		
		case 14:
			highScore = PlayerPrefs.GetFloat("Level14_high_score");
			if (Gamescore > highScore)
			{
				PlayerPrefs.SetFloat("Level14_high_score",this.Gamescore);
			}
			break;
		
		case 15:
			highScore = PlayerPrefs.GetFloat("Level15_high_score");
			if (Gamescore > highScore)
			{
				PlayerPrefs.SetFloat("Level15_high_score",this.Gamescore);
			}
			break;
		
		case 16:
			highScore = PlayerPrefs.GetFloat("Level16_high_score");
			if (Gamescore > highScore)
			{
				PlayerPrefs.SetFloat("Level16_high_score",this.Gamescore);
			}
			break;
			
		case 17:

			highScore = PlayerPrefs.GetFloat("Level17_high_score");
			if (Gamescore > highScore)
			{
				PlayerPrefs.SetFloat("Level17_high_score",this.Gamescore);
			}
			break;
		
		case 18:
			highScore = PlayerPrefs.GetFloat("Level18_high_score");
			if (Gamescore > highScore)
			{
				PlayerPrefs.SetFloat("Level18_high_score",this.Gamescore);
			}
			break;
		
		case 19:
			highScore = PlayerPrefs.GetFloat("Level19_high_score");
			if (Gamescore > highScore)
			{
				PlayerPrefs.SetFloat("Level19_high_score",this.Gamescore);
			}
			break;
		
		case 20:
			highScore = PlayerPrefs.GetFloat("Level20_high_score");
			if (Gamescore > highScore)
			{
				PlayerPrefs.SetFloat("Level20_high_score",this.Gamescore);
			}
			break;
		}
	}
	
	void Awake() {
	
	}
	
	void OnGUI () {
	
		
		// All rectangles below use a fixed layout of shooterScript.ScreenWidth by ScreenHeight,
		// scaled to the real screen; a layout width of 1280 on a 1920-pixel screen would scale x
		// by 1.5.
		Vector3 guiScale = new Vector3 (Screen.width / shooterScript.ScreenWidth, Screen.height / shooterScript.ScreenHeight, 1); 
   		GUI.matrix = Matrix4x4.TRS (Vector3.zero, Quaternion.identity, guiScale); 
		GUIStyle labelStyle = new GUIStyle(GUI.skin.label);
		GUIStyle labelStyle2 = new GUIStyle(GUI.skin.label);
		labelStyle2.fontSize=45;
		labelStyle.fontSize=45;
		labelStyle.normal.textColor=Color.white;
		labelStyle2.normal.textColor=Color.white;
		labelStyle.font=mistral;
		labelStyle2.font=robotoBoldCondeced;
		GUI.DrawTexture(new Rect(1010,100,270,54),HitsTexture);// strokes
		GUI.DrawTexture(new Rect(0,100,270,54),timeTexture);// level time
		GUI.Label(new Rect(30,40,250,80),"STROKES",labelStyle); // strokes
		GUI.Label(new Rect(110,98,250,80),string.Empty+shooterScript.TotalStokes,labelStyle);
		GUI.Label(new Rect(1125,40,250,80),"TIME",labelStyle);// level time
		// The minutes field is always prefixed with "0", and seconds take two digits, so 65 seconds
		// shows as "01:05".
		GUI.Label(new Rect(1120,98,250,80),"0"+minutes + ":" +seconds.ToString("00") ,labelStyle);//time
	
		// Hidden once the game is over so pause cannot cover the game-over screen, and while paused so
		// a second press cannot leave the game frozen with the menu gone.
		if (!gmeOverBool && !gamePauseButton && GUI.Button(new Rect(20,650,90,107),string.Empty,myskin.customStyles[2]))// pause game
		{Time.timeScale=0;
			print("pause button ad");
			AdsManager.SharedObject().ShowUnityADS();
			AdsManager.SharedObject().ShowBanner();
			gamePauseButton = !gamePauseButton;
		}
		if (gamePauseButton){
			GUI.DrawTexture(new Rect(0,0,shooterScript.ScreenWidth,shooterScript.ScreenHeight),blackPati);
			GUI.DrawTexture(new Rect(290,220,648,93),LevelPausedTexture);
			
			
			if (GUI.Button(new Rect(800,438,350,120),string.Empty,myskin.customStyles[3])){//continue 
				Time.timeScale=1;
				gamePauseButton=false;
				AdsManager.SharedObject().HideBanner();
			}
			if(GUI.Button(new Rect(508,450,300,100),string.Empty,myskin.customStyles[4]))// retry
			{
			
				Time.timeScale=1;
				gamePauseButton=false;
				Application.LoadLevel(Application.loadedLevel);
			}
			if(GUI.Button(new Rect(185,450,300,100),string.Empty,myskin.customStyles[5]))// quit
			{			
				Application.LoadLevel("mainMenu");
				gamePauseButton=false;
				mainMenu.ScreenNo=0;
				Time.timeScale=1;
				
			}
			}
		
		

		// The game ends at 1 second rather than 0, so the clock last shows 00:01. The gameover
		// script's collision handler forces this by setting GameTime to 1.
		if(GameTime <= 1f) //gameover
		{
			gmeOverBool = true;
			// With timeScale at 0, Time.deltaTime is 0, so the countdown in Update stops and
			// physics halts.
			Time.timeScale=0;
			
			// This block runs on every OnGUI call while over, so the flag keeps the ad and the
			// failure sound to one per level.
			if(!isGameOverAd){
				Debug.Log("level fail ad");
				AdsManager.SharedObject().ShowUnityADS();
				AdsManager.SharedObject().ShowBanner();
				isGameOverAd=true;
			
			if(PlayerPrefs.GetInt("sound")==0) {
			
			 	audio.PlayOneShot(levelFailure);
			}
			}
		}
		if(gmeOverBool && !gamePauseButton)
		{
			
			GUI.DrawTexture(new Rect(0,0,shooterScript.ScreenWidth,shooterScript.ScreenHeight),blackPati);
			GUI.DrawTexture(new Rect(290,250,648,93),gmeOverTexture);// gameover texture
			
			if(GUI.Button(new Rect(330,510-65,250,100),string.Empty,myskin.customStyles[33]))// quit
			{	Time.timeScale=1;
				mainMenu.ScreenNo=0;
				Application.LoadLevel("mainMenu");
				
			}
			if(GUI.Button(new Rect(610,510-65,285,90),string.Empty,myskin.customStyles[34]))// retry
			{
				Time.timeScale=1;
				Application.LoadLevel(Application.loadedLevel);
			}
		}
		
		// timeAfterhole grows by Time.deltaTime on each OnGUI call. OnGUI runs once per GUI event,
		// usually several times a frame, so it counts faster than real seconds.
		if(nextLevel.loadNextLevel==1 && !gamePauseButton)
		{
			
			nextLevel.timeAfterhole += Time.deltaTime;
			GUI.DrawTexture(new Rect(0,0,shooterScript.ScreenWidth,shooterScript.ScreenHeight),blackPati);
			GUI.DrawTexture(new Rect(290,140,648,93),LevelClearedTexture);
			// The flag plus the 2-to-3 window plays the cleared sound and interstitial once. If
			// the counter jumped past 3 in one step, neither would play.
			if(!hitSoundOnceCleard && nextLevel.timeAfterhole >= 2f && nextLevel.timeAfterhole <= 3f)
			{
				hitSoundOnceCleard = true;
				if(PlayerPrefs.GetInt("sound")==0) {
			
			 		audio.PlayOneShot(levelCleared2);
				}
				Debug.Log("levelCleared");
				AdsManager.SharedObject().ShowHeyzapInterstitial();
				AdsManager.SharedObject().ShowBanner();
				
			}
			
			// The score is taken and the best saved once; gameEnded then stops the countdown so both
			// stay fixed while the screen is shown.
			if(!gameEnded){
			// The score is the remaining seconds rounded down: 87.6 seconds left gives 87.
			Gamescore = Mathf.Floor(GameTime);
			highScoreFinder();
			}
			gameEnded = true;
			
			GUI.Label(new Rect(460,290,340,80),"SCORE: " + Gamescore,labelStyle2); // textext 
			GUI.Label(new Rect(460,240,340,80),"HIGHSCORE: " + highScore,labelStyle2);// textext(high score)
			GUI.Label(new Rect(460,340,340,80),"STROKES: "+ shooterScript.TotalStokes,labelStyle2);// textext (strokes)
			
			if(GUI.Button(new Rect(185,450,182,62),string.Empty,myskin.customStyles[33]))//quit
			{
				Application.LoadLevel("mainMenu");
				mainMenu.ScreenNo=0;
				// Marks the next scene index as unlocked under a key that is just the number, such
				// as "4" after clearing scene 3; every button on this screen writes it.
				PlayerPrefs.SetString((Application.loadedLevel+1)+string.Empty,"on");
			}
	
		if(GUI.Button(new Rect(508,450,281,62),string.Empty,myskin.customStyles[34]))// retry
			{
				Application.LoadLevel(Application.loadedLevel);
				PlayerPrefs.SetString((Application.loadedLevel+1)+string.Empty,"on");
			}
			if(GUI.Button(new Rect(885,438,184,62),string.Empty,myskin.customStyles[35]))// next level
			{
				// Scene 20 is treated as the last level, so its next button returns to the menu;
				// the unlock key "21" is still written.
				if(Application.loadedLevel==20){
					Application.LoadLevel("mainMenu");
					mainMenu.ScreenNo=0;
				}else{
				
				Application.LoadLevel(Application.loadedLevel+1);
				}
			    PlayerPrefs.SetString((Application.loadedLevel+1)+string.Empty,"on");
			}
		}
	}

	/// <summary>
	/// Update only adds time while this is 3 or less, so from 7 it stays put until it is set lower
	/// elsewhere. Showing the pointer again needs Mathf.Round to give 3, roughly 2.5 to 3.5.
	/// </summary>
	public static float timeDelay = 7f;
	
	public bool instiateOnetime;
	public Vector3 pointerLoc;
	public static bool pointerShownAgain;
	bool isGameOverAd;
	// Update is called once per frame
	void Update () {
		if(Input.GetKeyDown(KeyCode.Escape))// Back button
		{
			// While the game-over screen is up and the game is not paused, Escape leaves both
			// flags unchanged, so it cannot open the pause menu over that screen.
			if(gmeOverBool && !gamePauseButton)
			{gmeOverBool = true;
				gamePauseButton = false;
			}else
		{
			gamePauseButton = !gamePauseButton;
			
			if(gamePauseButton==true)
			{
				 Time.timeScale=0; 
				print("unity ads");
			AdsManager.SharedObject().ShowUnityADS();
				AdsManager.SharedObject().ShowBanner();
				
				
				
			}
			if(gamePauseButton==false)
			{
				AdsManager.SharedObject().HideBanner();
				Time.timeScale = 1;
			}
		}
		}
			
		if(!gameEnded)
		{
			GameTime -= Time.deltaTime;// level timer
			minutes = (Mathf.Floor(GameTime / 60));
			seconds = (Mathf.Floor(GameTime  % 60));
		}
		
		if(timeDelay<=3f)
		{
			timeDelay = timeDelay + Time.deltaTime;
		}
		if(!pointerHidden && shooterScript.buttonReleased)
		{
			pointerHidden = true;
			pointerNew.SetActive(false);
		}
		// After a reset, shows the pointer again once the delay rounds to 3 and the ball is fully
		// still. Only a velocity of exactly 0 passes, since that also meets the 1.3 bound.
		if(shooterScript.resetGame && !pointerShownAgain && Mathf.Round(timeDelay)==3 && target.rigidbody.velocity.magnitude <= 1.3f && target.rigidbody.velocity.magnitude  == 0)
		{
			pointerShownAgain = true;
			shooterScript.resetGame = false;
			movment = false;
			pointerNew.SetActive(true);
		}
	

		// The target height: ball height plus the offset.
		float wantedHeight = target.position.y + height;
        // Keeps the camera's own yaw and places the camera distance units behind the target along
        // it; yaw 0 and distance 12 put it 12 units down the target's -z.
        float currentRotationAngle = transform.eulerAngles.y;	
        float currentHeight = transform.position.y;
        // Eases the height toward the wanted height by heightDamping*deltaTime of the gap each
        // frame: 2 at 0.02 seconds covers 4%.
        currentHeight = Mathf.Lerp(currentHeight,wantedHeight,heightDamping*Time.deltaTime);
        
        Quaternion currentRotation = Quaternion.Euler(0,currentRotationAngle,0);
        Vector3 pos = target.position;
        
        pos -= currentRotation * Vector3.forward * distance;
        pos.y = currentHeight;
        transform.position = pos;
            
        transform.LookAt(target);
       
     
		
		if(shooterScript.resetGame)
		{
		Debug.Log("Reset");
		}

			// Mouse position follows the first touch on touch screens, so this also tests where
			// the finger is. blockAreaEntered is set here but not cleared in this script.
			if(blockArea.Contains(Input.mousePosition))
			{
		
			blockAreaEntered = true;
			blockMyCurser=true;
			
			}
			else
			{
			
				blockMyCurser = false;
	
			}


	  	// Drags turn the camera only while movment is false, with a touch moving outside the
	  	// blocked corner and inside rotationArea. The camera and tempPointer rotate by the same
	  	// angle about the target, so the pointer stays lined up. Mouse X times 2 gives the angle
	  	// in degrees.
	  	if(Input.touchCount>=1 && movment==false && !blockMyCurser)
		{
          
         if ( Input.GetTouch(0).phase == TouchPhase.Moved)
         {
         
		      if(rotationArea.Contains(Input.mousePosition))
		 		{    	  
				
			 		transform.RotateAround(target.position, Vector3.up,  Input.GetAxis("Mouse X") *2f);
					tempPointer.transform.RotateAround(target.position, Vector3.up,  Input.GetAxis("Mouse X") *2f);
			  		Debug.Log("down");   	
		   		}
			
		  }
			
		}
		
		// Fixes the pitch at about 8.27 degrees after LookAt, keeping yaw and roll.
		transform.eulerAngles = new Vector3(8.269979f,transform.eulerAngles.y,transform.eulerAngles.z);
			
	}
	
	
	public GameObject tempPointer;
	public GameObject Originalpointer;
	
	public static bool pointerHidden;
	
	public GUISkin myskin;
	
    /// <summary>
    /// Shared pause flag. Start does not reset it, so each pause-menu exit clears it before
    /// changing scene.
    /// </summary>
    public static bool gamePauseButton;
	
	public Font robotoBoldCondeced;
	public Font mistral;
	
	public Texture timeTexture;
	public Texture HitsTexture;

	 public bool gmeOverBool;
	public GameObject pointerNew;
	
	
	public AudioClip bdSound;
	public AudioClip levelFailure;
	 public AudioClip levelCleared2;
	
	public bool hitSoundOnceCleard;
	
}
