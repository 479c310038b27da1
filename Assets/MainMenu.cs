/*
 * Runs the main menu as a screen state machine on scrn: OnGUI draws the current screen and handles
 * its buttons, while Update handles Escape navigation, audio and camera motion. Choices pass
 * through the title, mode, car, display-mode and controller screens and are stored in PlayerPrefs
 * (mode, VRMode, ctrl, carnum). iTween moves the camera between car slots. A race launch sets
 * raceLoading, waits one second, then loads scene 1 asynchronously while OnGUI shows text based on
 * its progress.
 */
using UnityEngine;
using System.Collections;


[System.Serializable]

public class MainMenu : MonoBehaviour{
	
	
	
	/// <summary>
	/// All GUI rectangles use this 1280 by 800 space, and OnGUI scales them to the real screen.
	/// </summary>
	float native_width= 1280;
   // The native height you have created your UI for
   float native_height= 800;
	public GameObject guns1;
	public GameObject guns2;
	public GameObject guns3;
	public GameObject guns4;
	public GameObject guns5;
	/// <summary>
	/// Screen state: 0 title, 1 mode select, 2 car select, 1500 display mode, 1700 controller, -1
	/// quit popup.
	/// </summary>
	int scrn;
	private bool raceLoading;
	/// <summary>
	/// naqliLoading covers the first Play press while ShowAdThenAdvance runs; raceLoading, once
	/// set, shows the race loading screen in place of every menu screen.
	/// </summary>
	private bool naqliLoading;
	public Texture title;
	public Texture selected;
	public Texture select;
	public GUIStyle select_btn;
	public Texture BackgroundTexture;
	public Texture sel_mode;
	public Texture quit_bg;
	public Texture loding_bg;
	public AudioSource CarAudio1;
	public AudioSource CarAudio2;
	public AudioSource CarAudio3;
	public AudioSource CarAudio4;
	public AudioSource CarAudio5;
	
	public GUIStyle play;
	public GUIStyle more;
	public GUIStyle SoundOnStyle;
	public GUIStyle s_off;
	public GUIStyle next;
	
	public GUIStyle back;
	
	public GUIStyle mode_dr;
	public GUIStyle mode_ta;
	public GUIStyle mode_sp;
	
	public GUIStyle yes;
	public GUIStyle NoButtonStyle;
	
	
	public GUIStyle lods;
	
	
	
	public GUIStyle PrevCarButtonStyle;
	public GUIStyle NextCarButtonStyle;
	
	public GUIStyle startrace;
	
	
	private float spx;
	
	/// <summary>
	/// car_num is the car the camera shows, from 0 to 4; sel_car_num is the one chosen with the
	/// select button, and it is the only one LaunchRaceAfterDelay uses.
	/// </summary>
	int car_num;
	private int sel_car_num;
	
	 AudioListener al;
	
	AsyncOperation async;
	
	public GameObject BannerObject;
	
	/// <summary>
	/// While pp is true OnGUI draws nothing, leaving ppCanvas as the only visible UI.
	/// </summary>
	bool pp;
	public GameObject ppCanvas;
	public GUIStyle InfoButtonStyle;
	
	public Texture kala;
	public Texture vrLoading;
	
	public Texture cbcTxt;
	
	public Texture selMode;
	public GUIStyle vrMode;
	public GUIStyle sMode;
	
	public Texture selController;
	public GUIStyle gamepadController;
	public GUIStyle tiltController;
	
	bool btc = false; // This variable stores whether the controller is connected or not
	bool cbc = false; // This variable stores whether the no controller notice is being displayed
	 /// <summary>
	 /// Called by Invoke 1.5 seconds after the no-controller notice appears, to hide it.
	 /// </summary>
	 public virtual void cbcFalse() {
		cbc=false;
	}
	
	bool vrSplash;
	
	//Ads
	public GameObject AdsObject;
	
	
	public int Swidth = 1280, Sheight = 800;
	public Texture black_bg, quit_,quit_title;
	public GUIStyle yes_, NoQuitButtonStyle;
	/// <summary>
	/// oneTime is static, so it keeps its value across scene loads and the ad path on Play runs for
	/// the first press of the session only.
	/// </summary>
	[System.NonSerialized]
	public static bool oneTime;
	// Use this for initialization
	 public virtual void  Start (){
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
		PlayerPrefs.SetInt("Splash",0);
		
		Time.timeScale = 1;
		// Joystick presence at start; it is checked again when the gamepad button is pressed.
		string[] controllers = Input.GetJoystickNames();
				if (controllers.Length > 0) {	// This means the controller is connected.
					btc = true;
				} else {	// This else condition will be true if controller is not connected.
					btc = false;
					
				}
		al = this.GetComponent("AudioListener") as AudioListener;
	
		
		
	}
	
	public virtual void showPP (bool val){
		ppCanvas.SetActive(val);
		pp=val;
	}
	
	
	 public virtual void Update (){
		
		// Looks up the object named Ads every frame until it exists, then asks it once for a
		// banner.
		if(!AdsObject)
		{
			AdsObject=GameObject.Find("Ads");
			if(AdsObject!=null)
				AdsObject.SendMessage("showAdmobBanner");
		}
		
		// Escape steps back: 1700 goes to 1500, 1500 goes to car select, -1 goes to the title, and
		// any other screen drops by one, so the title screen opens the quit popup.
		if (Input.GetKeyUp (KeyCode.Escape)) {
			if(scrn==1700)
			{
				scrn=1500;
				return;
			}
			else if(scrn==1500)
			{
				scrn=2;
				return;
			}
			else if (scrn == -1)
				{
					scrn = 0;
				} else {
					scrn--;
				}
		}
		if(scrn==0)
			SpinAroundPedestal();
		
		// On car select the menu audio drops to 0.2 and only the engine audio matching car_num
		// plays; on every other screen all five are muted.
		if(scrn==2)
		{
		 this.audio.volume=.2f;
			if(car_num == 0)
			{
				CarAudio1.mute=false;
				CarAudio2.mute=true;
				CarAudio3.mute=true;
				CarAudio4.mute=true;
				CarAudio5.mute=true;
			}
			else if(car_num == 1)
			{
				CarAudio1.mute=true;
				CarAudio2.mute=false;
				CarAudio3.mute=true;
				CarAudio4.mute=true;
				CarAudio5.mute=true;
			}
			else if(car_num == 2)
			{
				CarAudio1.mute=true;
				CarAudio2.mute=true;
				CarAudio3.mute=false;
				CarAudio4.mute=true;
				CarAudio5.mute=true;
			}
			else if(car_num == 3)
			{
				CarAudio1.mute=true;
				CarAudio2.mute=true;
				CarAudio3.mute=true;
				CarAudio4.mute=false;
				CarAudio5.mute=true;
			}
			else if(car_num == 4)
			{
				CarAudio1.mute=true;
				CarAudio2.mute=true;
				CarAudio3.mute=true;
				CarAudio4.mute=true;
				CarAudio5.mute=false;
			}
		}
		else
		{
			this.audio.volume=1;
			CarAudio1.mute=true;
			CarAudio2.mute=true;
			CarAudio3.mute=true;
			CarAudio4.mute=true;
			CarAudio5.mute=true;
		}
		
		//DRAG POSITION CALCULATION
		if(scrn==0)
		{
			 // Holding the mouse 100 pixels right of the press point adds 2 degrees of yaw every
			 // frame, so turn speed depends on distance from spx, not on mouse motion.
			 if( Input.GetMouseButtonDown(0) ){
				 spx = Input.mousePosition.x;
			 }
			 if (Input.GetMouseButton(0)){
				 
    			 Vector3 angles = transform.eulerAngles;
    			 angles.y+=(Input.mousePosition.x - spx)/50;
    			 transform.eulerAngles = angles;
			 	
			 }
		}
	}
	
	//ORIGINAL
	 public virtual void SpinAroundPedestal (){
		// Each frame the camera is set to a fixed point and turned in place by 2 degrees per
		// second about the vertical axis.
		transform.position = new Vector3(0,1.5f,-0.6f);
		transform.RotateAround(transform.position,Vector3.up,Time.deltaTime*2);
	}
	
	//1ST
	 public virtual void MoveToSlot1 (){
		// Slots 1 to 3 face forward, 4 and 5 face back at 180 degrees; each tween takes one
		// second. A mode button comes here too, so the shown car is the first again.
		car_num=0;
		iTween.MoveTo(this.gameObject, new Vector3(6.5f,0.8f,-1.1f), 1);
		iTween.RotateTo(this.gameObject, new Vector3(0,0,0), 1);
	}
	//2ND
	 public virtual void MoveToSlot2 (){
		iTween.MoveTo(this.gameObject, new Vector3(-0.25f,0.8f,-1.1f), 1);
		iTween.RotateTo(this.gameObject, new Vector3(0,0,0), 1);
	}
	//3RD
	 public virtual void MoveToSlot3 (){
		iTween.MoveTo(this.gameObject, new Vector3(-7.5f,0.8f,-1.1f), 1);
		iTween.RotateTo(this.gameObject, new Vector3(0,0,0), 1);
	}
	//4TH
	 public virtual void MoveToSlot4 (){
		iTween.MoveTo(this.gameObject, new Vector3(6.5f,0.8f,-3.6f), 1);
		iTween.RotateTo(this.gameObject, new Vector3(0,180,0), 1);
	}
	//5TH
	 public virtual void MoveToSlot5 (){
		iTween.MoveTo(this.gameObject, new Vector3(-0.25f,0.8f,-3.6f), 1);
		iTween.RotateTo(this.gameObject, new Vector3(0,180,0), 1);
	}
	
	public virtual void chalBhai(){
		async = Application.LoadLevelAsync(1);
		}
	
	 /// <summary>
	 /// After one second, stores carnum from the chosen slot by a fixed mapping: slots 0 to 4 give
	 /// 4, 3, 1, 2, 0, so slot 2 stores 1. Any other slot value loads nothing.
	 /// </summary>
	 public virtual IEnumerator LaunchRaceAfterDelay(){
			yield return new WaitForSeconds(1);
			if(sel_car_num == 0)
			{
				PlayerPrefs.SetInt("carnum",4);
				chalBhai();
			}
			else if(sel_car_num == 1)
			{
				PlayerPrefs.SetInt("carnum",3);
				chalBhai();
			}
			else if(sel_car_num == 2)
			{
				PlayerPrefs.SetInt("carnum",1);
				chalBhai();
			}
			else if(sel_car_num == 3)
			{
				PlayerPrefs.SetInt("carnum",2);
				chalBhai();
			}
			else if(sel_car_num == 4)
			{
				PlayerPrefs.SetInt("carnum",0);
				chalBhai();
			}
		}
	
	 public virtual void Quit_PopUp (){
		// With the default 1280 by 800 size the panel sits at x 639, y 84.5, and the Yes and No
		// buttons sit at x 775.5 and x 994.5, both at y 480.
		GUI.DrawTexture (new Rect(0,0,native_width,native_height), black_bg);
		GUI.DrawTexture(new Rect(Swidth - 631 - 10, Sheight/2f-315.5f,631, 631), quit_);
		GUI.DrawTexture(new Rect(Swidth - 449/2f - 315.5f, Sheight/2f-200,449, 76), quit_title);
		if (GUI.Button(new Rect(Swidth-159/2f-315.5f-159/2f-30, Sheight/2f+80, 159, 127), "", yes_)) {
			Camera.main.gameObject.SendMessage("telterel_button",	"Quit_btn");
			Application.Quit();		
		}
		if (GUI.Button(new Rect(Swidth-159/2f-315.5f+159/2f+30, Sheight/2f+80, 159, 127), "", NoQuitButtonStyle)) {	//NO
				// No adds one to scrn, taking the popup's -1 back to the title screen.
				scrn++;		
		}
	}
	 public virtual IEnumerator ShowAdThenAdvance(){

			// Shows LOADING for one second, requests an interstitial, waits two more seconds and
			// only then opens mode select.
			yield return new WaitForSeconds(1);
			if(AdsObject!=null)
			AdsObject.SendMessage("AdmobInterstital");
			yield return new WaitForSeconds(2);
			scrn++;
			naqliLoading=false;
	}
	
	 public virtual void OnGUI (){
		// Scales the 1280 by 800 layout to the screen; on 1920 by 1200 both factors are 1.5, so a
		// button at x 470 draws at x 705.
		float rx = Screen.width / native_width;	   float ry = Screen.height / native_height;
    	GUI.matrix = Matrix4x4.TRS (new Vector3(0, 0, 0), Quaternion.identity, new Vector3 (rx , ry, 1));
		if(!pp)
		{
			
			if(naqliLoading)
			{
				GUI.DrawTexture (new Rect (0, 0, native_width, native_height), kala);
				GUI.Label(new Rect(0, 620, native_width, 100), "LOADING...", lods);
			}else
			if(raceLoading)
			{
				if(vrSplash)
				{
					GUI.DrawTexture (new Rect (0, 0, native_width, native_height), vrLoading);
				}else
				{
				GUI.DrawTexture (new Rect (0, 0, native_width, native_height), loding_bg);
				// async is null during the one-second delay before chalBhai. After that the text
				// follows progress: above 0.6 it shows STARTING GAME, above 0.3 the track text,
				// and otherwise the cars text.
				if(async == null)
					GUI.Label(new Rect(0, 620, native_width, 100), "LOADING CARS...", lods);
				else if(async.progress > .6f)
					GUI.Label(new Rect(0, 620, native_width, 100), "STARTING GAME", lods);
				else if(async.progress > .3f)
					GUI.Label(new Rect(0, 620, native_width, 100), "LOADING RACE TRACK...", lods);
				else
					GUI.Label(new Rect(0, 620, native_width, 100), "LOADING CARS...", lods);
				}
			}
			else if(scrn==0)
			{
				if(GUI.Button(new Rect(470, 580, 341/*w*/, 99/*h*/), "", play))	//PLAY BUTTON...
				{
					Camera.main.gameObject.SendMessage("telterel_button",	"Play_btn");
					// Later Play presses in a session skip the ad coroutine and go straight to
					// mode select.
					if(oneTime)
						scrn++;
					
					else
					{
						oneTime=true;
						naqliLoading=true;
						StartCoroutine(ShowAdThenAdvance());
					}
					
				}
				if(GUI.Button(new Rect(1200,0,75,75), "", InfoButtonStyle)){
					showPP(true);
				}
				
				// A stored sound of 0 shows SoundOnStyle, and pressing it stores 1 and sets the
				// listener volume to 0; the other button reverses both.
				if(PlayerPrefs.GetInt("sound")==0)
				{
					
					if(GUI.Button(new Rect(1160, 680, 105/*w*/, 105/*h*/), "", SoundOnStyle))	//ON BUTTON
					{
						PlayerPrefs.SetInt("sound",1);
						AudioListener.volume=0;
					}
				}
				else
				{
					
					if(GUI.Button(new Rect(1160, 680, 105/*w*/, 105/*h*/), "", s_off))	//OFF BUTTON
					{
						PlayerPrefs.SetInt("sound",0);
						AudioListener.volume=1;
					}
				}
			}
			else if(scrn==1)
			{
				GUI.DrawTexture(new Rect(0,0,native_width,native_height),BackgroundTexture);
				GUI.DrawTexture(new Rect(113, 680, 1053, 62),sel_mode);
				
				// Each mode button stores mode 1, 2 or 3, shows the five gun objects only for mode
				// 1, and opens car select at the first slot.
				if(GUI.Button(new Rect(80, 220, 343/*w*/, 379/*h*/), "", mode_dr))	//DEATH RACE MODE
				{
					Camera.main.gameObject.SendMessage("telterel_button",	"DeathRace-Mode_btn");
					PlayerPrefs.SetInt("mode", 1);
					guns1.SetActive(true);
					guns2.SetActive(true);
					guns3.SetActive(true);
					guns4.SetActive(true);
					guns5.SetActive(true);
					scrn++;
					MoveToSlot1();
				}
				
				if(GUI.Button(new Rect(469, 220, 343/*w*/, 379/*h*/), "", mode_ta))	//TIME ATTACK MODE
				{
					Camera.main.gameObject.SendMessage("telterel_button",	"TimeAttack-Mode_btn");
					PlayerPrefs.SetInt("mode",2);
					guns1.SetActive(false);
					guns2.SetActive(false);
					guns3.SetActive(false);
					guns4.SetActive(false);
					guns5.SetActive(false);
					scrn++;
					MoveToSlot1();
				}
				
				if(GUI.Button(new Rect(858, 220, 343/*w*/, 379/*h*/), "", mode_sp))	//SPRINT RACE MODE
				{
					Camera.main.gameObject.SendMessage("telterel_button",	"SprintRace-Mode_btn");
					PlayerPrefs.SetInt("mode", 3);
					guns1.SetActive(false);
					guns2.SetActive(false);
					guns3.SetActive(false);
					guns4.SetActive(false);
					guns5.SetActive(false);
					scrn++;
					MoveToSlot1();
				}
				if(GUI.Button(new Rect(0, 20, 240, 94), "", back))//BACK BUTTON
				{
					// Resets the camera's facing before the title screen, where SpinAroundPedestal
					// sets only position and keeps turning from this angle.
					transform.eulerAngles = new Vector3(0,90,0);
					scrn--;
				}
				
				
			}
			else if(scrn == 2)
			{				
				// Next is hidden at car_num 4 and Prev at 0, and each press moves the camera to
				// the slot of the new value; the slot methods do not set car_num themselves.
				if(car_num != 4)	//NEXT ARROW
				{
					if(GUI.Button(new Rect(1143,339, 117/*w*/, 123/*h*/),"", NextCarButtonStyle))
					{
						if(car_num == 0)
						{
							car_num+=1;
							MoveToSlot2();
						}
						else if(car_num == 1)
						{
							car_num+=1;
							MoveToSlot3();
						}
						else if(car_num == 2)
						{
							car_num+=1;
							MoveToSlot4();
						}
						else if(car_num == 3)
						{
							car_num+=1;
							MoveToSlot5();
						}
					}
				}
	
				if(car_num != 0)	//PREVIOUS ARROW
				{
					if(GUI.Button(new Rect(20, 339, 117/*w*/, 123/*h*/),"", PrevCarButtonStyle))
					{
						if(car_num == 4)
						{
							car_num-=1;
							MoveToSlot4();
						}
						else if(car_num == 3)
						{
							car_num-=1;
							MoveToSlot3();
						}
						else if(car_num == 2)
						{
							car_num-=1;
							MoveToSlot2();
						}
						else if(car_num == 1)
						{
							car_num-=1;
							MoveToSlot1();
						}
					}
				}
				
				// The button is centered at x 640 using the select texture's size; when the shown
				// car is already the chosen one, the selected texture is drawn instead of a
				// button.
				if(sel_car_num == car_num)
					GUI.DrawTexture(new Rect(640-select.width/2, 600,select.width,select.height), selected);
				else
				if(GUI.Button(new Rect(640-select.width/2, 600,select.width,select.height),"",select_btn))
				{
					sel_car_num = car_num;
				}
				
				if(GUI.Button(new Rect(0, 690, 240, 94), "", back))//BACK BUTTON
				{
					scrn--;
				}
				
				
				if(GUI.Button(new Rect(1040, 690, 240, 94), "", startrace))//START RACE BUTTON
				{
					Camera.main.gameObject.SendMessage("telterel_button",	"StartRace_btn");
					scrn=1500;
				}
			}else if(scrn==1500)
			{
				GUI.DrawTexture(new Rect(0, 0, native_width, native_height), kala);
				
				GUI.DrawTexture(new Rect(290, 150, 700, 100),selMode);
				if(GUI.Button(new Rect(270, 460, 350, 200), "", vrMode))
				{
					scrn=1700;
				}
				if(GUI.Button(new Rect(660, 460, 350, 200), "", sMode))
				{
					// Standard mode stores VRMode 0, hides the banner and launches with the normal
					// loading screen.
					PlayerPrefs.SetInt("VRMode", 0);

					if(AdsObject!=null)
					AdsObject.SendMessage ("HideAdmobbanner");

					vrSplash = false;
					raceLoading = true;
					StartCoroutine(LaunchRaceAfterDelay());
				}
			}else if(scrn==1700)
			{
				
				GUI.DrawTexture(new Rect(0, 0, native_width, native_height), kala);
				
				GUI.DrawTexture(new Rect(290, 150, 700, 100),selController);
				if(GUI.Button(new Rect(270, 460, 350, 200), "", tiltController))
				{
					PlayerPrefs.SetInt("VRMode", 1);
					PlayerPrefs.SetInt("ctrl", 0);
					
					if(AdsObject!=null)
					AdsObject.SendMessage ("HideAdmobbanner");
					
					vrSplash = true;
					raceLoading = true;
					StartCoroutine(LaunchRaceAfterDelay());
				}
				if(GUI.Button(new Rect(660, 460, 350, 200), "", gamepadController))
				{
					
					// Checks for a joystick at click time. With one, it stores VRMode 1 and ctrl
					// 1; without one, it shows the notice for 1.5 seconds and stays on this
					// screen.
					string[] controllers = Input.GetJoystickNames();
					if (controllers.Length > 0) {	// This means the controller is connected.
						btc = true;
					} else {	// This else condition will be true if controller is not connected.
						btc = false;
						
					}
					
					if(btc)
					{
						PlayerPrefs.SetInt("VRMode", 1);
						PlayerPrefs.SetInt("ctrl", 1);
						
						if(AdsObject!=null)
						AdsObject.SendMessage ("HideAdmobbanner");
						
						vrSplash = true;
						raceLoading = true;
						StartCoroutine(LaunchRaceAfterDelay());
					}else
					{
						cbc = true;
						Invoke("cbcFalse", 1.5f);
					}
				}
				if(cbc)
					GUI.DrawTexture(new Rect(270, 320, 700, 50),cbcTxt);
			}else if(scrn == -1){
			Quit_PopUp ();}
		}
	}
	
	 public virtual void Main (){
	}
}
