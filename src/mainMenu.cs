/*
 * Draws the game's front end with immediate-mode GUI in a 1280 by 800 layout scaled to the real
 * screen. It switches between a main screen, a two-page level picker, a full-screen panel and a
 * quit prompt according to the static ScreenNo and the IsQuit flag. Buttons change those values
 * and OnGUI reads them on its next pass, while Update maps the Escape key onto the same values.
 * Music, click sounds and level unlocks are read from PlayerPrefs on each pass, so a toggle takes
 * effect at once and is stored across runs.
 */
using UnityEngine;

public class mainMenu : MonoBehaviour {
	public Texture background;
	public Texture background1;
	public Texture levelScreen;
	public Texture lockScreenTexture;
	public Texture levelScreenButtonBackground;
	public GUISkin skin;
	/// <summary>
	/// Screen selector: 0 is the main screen, 1 the level picker and 4 the full-screen panel. It is
	/// static and never set in Start or Awake, so it keeps its value across Application.LoadLevel;
	/// if the menu scene is loaded again, it opens on the screen last shown, such as 1 after a
	/// level was picked.
	/// </summary>
	public static int ScreenNo;
	
	public Font robotoBoldCondeced;
	/// <summary>
	/// Level picker page: 0 shows levels 1 to 10 and 1 shows levels 11 to 20. Any other value shows
	/// only the grid backgrounds and the page buttons.
	/// </summary>
	public int innerLevel;
	public AudioClip bg_before_start_sound;
	public AudioClip menu_click_sound;
	public AudioClip bdSound;
	
	void Start () {
		}
	/// <summary>
	/// A music value of 0 means music is on, and PlayerPrefs.GetInt returns 0 for a missing key, so
	/// a first run starts the looping background track.
	/// </summary>
	void Awake(){
		if(PlayerPrefs.GetInt("music") == 0){
			audio.loop = true;
			audio.clip = bdSound;
			audio.Play();
		}
	}
	public Texture blackPati;
	public Texture quitttt;
	/// <summary>
	/// Shows the quit prompt. Update toggles it with Escape on any screen other than 1 and 4, and
	/// the level picker clears it on each pass.
	/// </summary>
	public bool IsQuit = false;
	
	void OnGUI() {
		// Screen.width is an int divided by a float constant, so the ratio keeps its fraction. On
		// a 1920 by 1200 screen the scale is 1.5, and the button at (420,180,496,256) lands at
		// (630,270) with a size of 744 by 384.
		Vector3 scale = new Vector3 (Screen.width / shooterScript.ScreenWidth , Screen.height / shooterScript.ScreenHeight , 1f);
		GUI.matrix = Matrix4x4.TRS (Vector3.zero, Quaternion.identity, scale);
		
		GUIStyle style = new GUIStyle(GUI.skin.label);
		style.normal.textColor = Color.grey;
		style.fontSize = 45;
		// Each screen is a separate if rather than else-if, so a button that changes ScreenNo lets
		// the next block draw in the same OnGUI pass.
		// The main screen is left out under the quit prompt, which covers it, so its buttons cannot
		// claim a tap meant for the prompt's.
		if(ScreenNo == 0 && !IsQuit){
			
			GUI.DrawTexture(new Rect(0,0,shooterScript.ScreenWidth,shooterScript.ScreenHeight),background);
			
			if(GUI.Button(new Rect(0,0,256,256),string.Empty,skin.customStyles[40])){
				
			}
			// Opens the level picker. As on the level, page and back buttons, the click plays only
			// when the sound preference is 0.
			if(GUI.Button(new Rect(420,180,496,256),string.Empty,skin.customStyles[6])){
				if(PlayerPrefs.GetInt("sound") == 0){
					audio.PlayOneShot(menu_click_sound);
				}
				ScreenNo = 1;
			}
			// The music button changes style with the state. While music is on (0) it stops
			// playback and stores 1; while it is off it stores 0 and restarts the loop the same
			// way Awake does.
			if(PlayerPrefs.GetInt("music") == 0){
				if(GUI.Button(new Rect(200,513,300,105),string.Empty,skin.customStyles[7])){
					PlayerPrefs.SetInt("music",1);
					audio.Stop();
				}
			}
			else{
				if(GUI.Button(new Rect(200,513,300,105),string.Empty,skin.customStyles[36])){
					PlayerPrefs.SetInt("music",0);
					audio.loop = true;
					audio.clip = bdSound;
					audio.Play();
				}
			}
			// The sound toggle only flips the stored value, and every click-sound check reads it
			// afresh, so the change applies from the next click.
			if(PlayerPrefs.GetInt("sound") == 0){
				if(GUI.Button(new Rect(520,435,300,250),string.Empty,skin.customStyles[8])){
					PlayerPrefs.SetInt("sound",1);
				}
			}
			else{
				if(GUI.Button(new Rect(520,440,300,250),string.Empty,skin.customStyles[37])){
					PlayerPrefs.SetInt("sound",0);
				}
			}
			// Goes to screen 4, which any tap or Escape closes again. This button plays no click.
			if(GUI.Button(new Rect(850,435,300,250),string.Empty,skin.customStyles[9])){
				ScreenNo = 4;
			}
		}
		
		if(ScreenNo == 1){
			GUI.DrawTexture(new Rect(0,0,shooterScript.ScreenWidth,shooterScript.ScreenHeight),background1);
			GUI.DrawTexture(new Rect(370,60,535,126),levelScreen);
			GUI.DrawTexture(new Rect(150,200,169,159),levelScreenButtonBackground);
			GUI.DrawTexture(new Rect(340,200,169,159),levelScreenButtonBackground);
			GUI.DrawTexture(new Rect(530,200,169,159),levelScreenButtonBackground);
			GUI.DrawTexture(new Rect(720,200,169,159),levelScreenButtonBackground);
			GUI.DrawTexture(new Rect(910,200,169,159),levelScreenButtonBackground);
			GUI.DrawTexture(new Rect(150,400,169,159),levelScreenButtonBackground);
			GUI.DrawTexture(new Rect(340,400,169,159),levelScreenButtonBackground);
			GUI.DrawTexture(new Rect(530,400,169,159),levelScreenButtonBackground);
			GUI.DrawTexture(new Rect(720,400,169,159),levelScreenButtonBackground);
			GUI.DrawTexture(new Rect(910,400,169,159),levelScreenButtonBackground);
			// The flag is cleared here, before the quit block at the end of OnGUI runs, so the
			// prompt can never draw over the level grid in the same pass.
			IsQuit = false;
			
			// Level 1 is always open. Each later level shows its button only when PlayerPrefs
			// holds the string "on" under that level's number as key; a missing key does not equal
			// "on", so unset levels stay locked.
			if(innerLevel == 0){
				if(GUI.Button(new Rect(150,200,169,159),"1",skin.customStyles[10])){
					if(PlayerPrefs.GetInt("sound") == 0){
						audio.PlayOneShot(menu_click_sound);
					}
					// Scenes are loaded by the name "level" plus the number on the button, so
					// button 7 loads "level7".
					Application.LoadLevel("level1");
				}
				
				if(PlayerPrefs.GetString("2") == "on"){
					if(GUI.Button(new Rect(340,200,169,159),"2",skin.customStyles[11])){
						if(PlayerPrefs.GetInt("sound") == 0){
							audio.PlayOneShot(menu_click_sound);
						}
						Application.LoadLevel("level2");
					}
				}
				else{
					// The lock image is drawn 10 units left of the slot it covers, here at 330
					// against the slot's 340.
					GUI.DrawTexture(new Rect(330,200,169,159),lockScreenTexture);
				}
				
				if(PlayerPrefs.GetString("3") == "on"){
					if(GUI.Button(new Rect(530,200,169,159),"3",skin.customStyles[12])){
						if(PlayerPrefs.GetInt("sound") == 0){
							audio.PlayOneShot(menu_click_sound);
						}
						Application.LoadLevel("level3");
					}
				}
				else{
					GUI.DrawTexture(new Rect(520,200,169,159),lockScreenTexture);
				}
				
				if(PlayerPrefs.GetString("4") == "on"){
					if(GUI.Button(new Rect(720,200,169,159),"4",skin.customStyles[13])){
						if(PlayerPrefs.GetInt("sound") == 0){
							audio.PlayOneShot(menu_click_sound);
						}
						Application.LoadLevel("level4");
					}
				}
				else{
					GUI.DrawTexture(new Rect(710,200,169,159),lockScreenTexture);
				}
				
				if(PlayerPrefs.GetString("5") == "on"){
					if(GUI.Button(new Rect(910,200,169,159),"5",skin.customStyles[14])){
						if(PlayerPrefs.GetInt("sound") == 0){
							audio.PlayOneShot(menu_click_sound);
						}
						Application.LoadLevel("level5");
					}
				}
				else{
					GUI.DrawTexture(new Rect(900,200,169,159),lockScreenTexture);
				}
				
				if(PlayerPrefs.GetString("6") == "on"){
					if(GUI.Button(new Rect(150,400,169,159),"6",skin.customStyles[15])){
						if(PlayerPrefs.GetInt("sound") == 0){
							audio.PlayOneShot(menu_click_sound);
						}
						Application.LoadLevel("level6");
					}
				}
				else{
					GUI.DrawTexture(new Rect(140,400,169,159),lockScreenTexture);
				}
				
				if(PlayerPrefs.GetString("7") == "on"){
					if(GUI.Button(new Rect(340,400,169,159),"7",skin.customStyles[16])){
						if(PlayerPrefs.GetInt("sound") == 0){
							audio.PlayOneShot(menu_click_sound);
						}
						Application.LoadLevel("level7");
					}
				}
				else{
					GUI.DrawTexture(new Rect(330,400,169,159),lockScreenTexture);
				}
				
				if(PlayerPrefs.GetString("8") == "on"){
					if(GUI.Button(new Rect(530,400,169,159),"8",skin.customStyles[17])){
						if(PlayerPrefs.GetInt("sound") == 0){
							audio.PlayOneShot(menu_click_sound);
						}
						Application.LoadLevel("level8");
					}
				}
				else{
					GUI.DrawTexture(new Rect(520,400,169,159),lockScreenTexture);
				}
				
				if(PlayerPrefs.GetString("9") == "on"){
					if(GUI.Button(new Rect(720,400,169,159),"9",skin.customStyles[18])){
						if(PlayerPrefs.GetInt("sound") == 0){
							audio.PlayOneShot(menu_click_sound);
						}
						Application.LoadLevel("level9");
					}
				}
				else{
					GUI.DrawTexture(new Rect(710,400,169,159),lockScreenTexture);
				}
				
				if(PlayerPrefs.GetString("10") == "on"){
					if(GUI.Button(new Rect(910,400,169,159),"10",skin.customStyles[19])){
						if(PlayerPrefs.GetInt("sound") == 0){
							audio.PlayOneShot(menu_click_sound);
						}
						Application.LoadLevel("level10");
					}
				}
				else{
					GUI.DrawTexture(new Rect(900,400,169,159),lockScreenTexture);
				}
			}
			
			// The second page has no always-open slot: level 11 stays locked like the rest until
			// its key is "on".
			if(innerLevel == 1){
				if(PlayerPrefs.GetString("11") == "on"){
					if(GUI.Button(new Rect(150,200,169,159),"11",skin.customStyles[20])){
						if(PlayerPrefs.GetInt("sound") == 0){
							audio.PlayOneShot(menu_click_sound);
						}
						Application.LoadLevel("level11");
					}
				}
				else{
					GUI.DrawTexture(new Rect(140,200,169,159),lockScreenTexture);
				}
				
				if(PlayerPrefs.GetString("12") == "on"){
					if(GUI.Button(new Rect(340,200,169,159),"12",skin.customStyles[21])){
						if(PlayerPrefs.GetInt("sound") == 0){
							audio.PlayOneShot(menu_click_sound);
						}
						Application.LoadLevel("level12");
					}
				}
				else{
					GUI.DrawTexture(new Rect(330,200,169,159),lockScreenTexture);
				}
				
				if(PlayerPrefs.GetString("13") == "on"){
					if(GUI.Button(new Rect(530,200,169,159),"13",skin.customStyles[22])){
						if(PlayerPrefs.GetInt("sound") == 0){
							audio.PlayOneShot(menu_click_sound);
						}
						Application.LoadLevel("level13");
					}
				}
				else{
					GUI.DrawTexture(new Rect(520,200,169,159),lockScreenTexture);
				}
				
				if(PlayerPrefs.GetString("14") == "on"){
					if(GUI.Button(new Rect(720,200,169,159),"14",skin.customStyles[23])){
						if(PlayerPrefs.GetInt("sound") == 0){
							audio.PlayOneShot(menu_click_sound);
						}
						Application.LoadLevel("level14");
					}
				}
				else{
					GUI.DrawTexture(new Rect(710,200,169,159),lockScreenTexture);
				}
				
				if(PlayerPrefs.GetString("15") == "on"){
					if(GUI.Button(new Rect(910,200,169,159),"15",skin.customStyles[24])){
						if(PlayerPrefs.GetInt("sound") == 0){
							audio.PlayOneShot(menu_click_sound);
						}
						Application.LoadLevel("level15");
					}
				}
				else{
					GUI.DrawTexture(new Rect(900,200,169,159),lockScreenTexture);
				}
				
				if(PlayerPrefs.GetString("16") == "on"){
					if(GUI.Button(new Rect(150,400,169,159),"16",skin.customStyles[25])){
						if(PlayerPrefs.GetInt("sound") == 0){
							audio.PlayOneShot(menu_click_sound);
						}
						Application.LoadLevel("level16");
					}
				}
				else{
					GUI.DrawTexture(new Rect(140,400,169,159),lockScreenTexture);
				}
				
				if(PlayerPrefs.GetString("17") == "on"){
					if(GUI.Button(new Rect(340,400,169,159),"17",skin.customStyles[26])){
						if(PlayerPrefs.GetInt("sound") == 0){
							audio.PlayOneShot(menu_click_sound);
						}
						Application.LoadLevel("level17");
					}
				}
				else{
					GUI.DrawTexture(new Rect(330,400,169,159),lockScreenTexture);
				}
				
				if(PlayerPrefs.GetString("18") == "on"){
					if(GUI.Button(new Rect(530,400,169,159),"18",skin.customStyles[27])){
						if(PlayerPrefs.GetInt("sound") == 0){
							audio.PlayOneShot(menu_click_sound);
						}
						Application.LoadLevel("level18");
					}
				}
				else{
					GUI.DrawTexture(new Rect(520,400,169,159),lockScreenTexture);
				}
				
				if(PlayerPrefs.GetString("19") == "on"){
					if(GUI.Button(new Rect(720,400,169,159),"19",skin.customStyles[28])){
						if(PlayerPrefs.GetInt("sound") == 0){
							audio.PlayOneShot(menu_click_sound);
						}
						Application.LoadLevel("level19");
					}
				}
				else{
					GUI.DrawTexture(new Rect(710,400,169,159),lockScreenTexture);
				}
				
				if(PlayerPrefs.GetString("20") == "on"){
					if(GUI.Button(new Rect(910,400,169,159),"20",skin.customStyles[29])){
						if(PlayerPrefs.GetInt("sound") == 0){
							audio.PlayOneShot(menu_click_sound);
						}
						Application.LoadLevel("level20");
					}
				}
				else{
					GUI.DrawTexture(new Rect(900,400,169,159),lockScreenTexture);
				}
				
			}
			// The two page buttons only set innerLevel, and the picker shows the chosen page from
			// the next pass on. Both buttons are drawn on both pages.
			if(GUI.Button(new Rect(180,610,154,121),string.Empty,skin.customStyles[30])){
				if(PlayerPrefs.GetInt("sound") == 0){
					audio.PlayOneShot(menu_click_sound);
				}
				innerLevel = 0;	
			}
			
			if(GUI.Button(new Rect(900,610,154,121),string.Empty,skin.customStyles[31])){
				if(PlayerPrefs.GetInt("sound") == 0){
					audio.PlayOneShot(menu_click_sound);
				}
				innerLevel = 1;	
			}
			
			// Returns to the main screen. innerLevel is not reset, so the picker reopens on the
			// page last viewed.
			if(GUI.Button(new Rect(430,610,380,121),string.Empty,skin.customStyles[32])){
				if(PlayerPrefs.GetInt("sound") == 0){
					audio.PlayOneShot(menu_click_sound);
				}
				ScreenNo = 0;	
			}
		}
		
		// Screen 4 is a single full-screen button, so a tap anywhere returns to the main screen.
		if(ScreenNo == 4){
			if(GUI.Button(new Rect(0,0,shooterScript.ScreenWidth,shooterScript.ScreenHeight),string.Empty,skin.customStyles[41])){
				ScreenNo = 0;
			}	
		}
		
			// Drawn last so it sits above everything else in the pass: background1 and then
			// blackPati cover the whole reference area before the prompt image and its two
			// buttons.
			if(IsQuit){
				GUI.DrawTexture(new Rect(0,0,shooterScript.ScreenWidth,shooterScript.ScreenHeight),background1);
				GUI.DrawTexture(new Rect(0,0,shooterScript.ScreenWidth,shooterScript.ScreenHeight),blackPati);
				GUI.DrawTexture(new Rect(180,170,921,111),quitttt);
				// The first button ends the application. The second only hides the prompt and
				// leaves ScreenNo as it was.
				if(GUI.Button(new Rect(230,350,300,180),string.Empty,skin.customStyles[38])){
					Application.Quit();	
				}
				
				if(GUI.Button(new Rect(850,330,300,210),string.Empty,skin.customStyles[39])){
					IsQuit = false;	
				}
			}
		
	}
	
	void Update () {
		
		// Escape steps back from screens 1 and 4 to the main screen. On any other ScreenNo it
		// opens or closes the quit prompt, so a second press dismisses it.
		if(Input.GetKeyDown(KeyCode.Escape)){
			if(ScreenNo == 1){
				ScreenNo = 0;
			}
			else if(ScreenNo == 4){
				ScreenNo = 0;
			}
			else{
				IsQuit = !IsQuit;
			}
		}
	
	}
}
