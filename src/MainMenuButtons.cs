/*
 * Makes one GUITexture act as a menu button whose job is chosen by btns: a touch that ends over
 * it, or a mouse release off Android, runs ActionUp. ActionUp can load scenes, toggle sound, open
 * store pages, slide windows with iTween, or show Google Play leaderboards and achievements. The
 * sound setting lives in PlayerPrefs under GC.Sound, with 1 meaning on. It decides whether clicks
 * play and, on the Sound button, which texture shows. The three window objects are found by name
 * in Start and reused by the slide helpers.
 */
using UnityEngine;
using System.Collections;

public class MainMenuButtons : MonoBehaviour {

	/// <summary>
	/// The value stored in btns selects which case of ActionUp this button runs.
	/// </summary>
	public enum HomeUIBtn
	{
		Play,
		StartGame,
		BackToHome,
		BackToGaradge,
		Sound,
		More,
		Like,
		SwitchMenuLeft,
		SwitchMenuRight,
		Switch,
		SlideIn,
		SlideOutLeft,
		SlideOutRight,
		LeaderBoard,
		Achivements,
		SetActive,
		SetNotActive
	}

	/// <summary>
	/// On the Sound button normal_texture means sound on and selectr_texture means off; on other
	/// buttons the second one shows while the button is pressed or hovered.
	/// </summary>
	public Texture2D normal_texture;
	public Texture2D selectr_texture;
	public string _buttonClick;
	public string _bgSound;
	public string _windowOwned;
	public string _otherWindow;
	public string _loadingWindow;
	public GUIText _infoText;

	GameObject windowOwned;
	GameObject otherWindow;
	GameObject loadingWindow;

	AudioSource buttonClick;
	AudioSource bgSound;
	public HomeUIBtn btns;

	/// <summary>
	/// Mirrors GC.Sound on the Sound button so that OnMouseExit can restore the texture matching
	/// the state.
	/// </summary>
	bool is_sound_enabled;
	bool isActive;		
		
	// Sending all event to google analytics
	void sendEvent(string title) 
	{
		if(GoogleAnalytics.instance)
		{
			GoogleAnalytics.instance.LogScreen(title);
		}
	}	
	void playSound()
	{
		// GetInt without a default returns 0 for a missing key, so clicks stay silent until
		// GC.Sound has been saved.
		if(PlayerPrefs.GetInt(GC.Sound) == 1)
		{
			buttonClick.Play();
		}		
	}
	// Use this for initialization
	void Start () 
	{
		buttonClick = GameObject.Find(_buttonClick).GetComponent<AudioSource> ();
		bgSound = GameObject.Find(_bgSound).GetComponent<AudioSource> ();
		// Looked up once, while every window is still active: GameObject.Find returns only active
		// objects.
		windowOwned = GameObject.Find(_windowOwned);
		otherWindow = GameObject.Find(_otherWindow);
		loadingWindow = GameObject.Find(_loadingWindow);
		// Start runs once for each button instance, so each of them logs "Main Screen".
		sendEvent("Main Screen");	
		
		// A missing key counts as on and is written back as 1, so later reads without a default
		// also see it as on.
		if (btns == HomeUIBtn.Sound) 
		{
			if (PlayerPrefs.GetInt (GC.Sound, 1) == 1) {
				PlayerPrefs.SetInt (GC.Sound, 1);
				bgSound.Play ();
				is_sound_enabled = true;
				guiTexture.texture = normal_texture;
			} else {
				PlayerPrefs.SetInt (GC.Sound, 0);
				guiTexture.texture = selectr_texture;
				is_sound_enabled = false;
			}
		}
	}
	
	// Update is called once per frame
	void Update () 
	{
		if (Input.touchCount > 0) 
		{
			// Each touch is checked: Began over the button highlights it and clicks, and Ended
			// over it fires ActionUp.
			for(int i = 0; i < Input.touchCount; i++)
			{
				Touch touch = Input.GetTouch(i);		
				if(touch.phase == TouchPhase.Began)		                                   
				{                                          
				    if(guiTexture.HitTest(touch.position) )  
	                {                                      
						guiTexture.texture = selectr_texture;                             
	                    playSound(); 
	                }
				}
						
				if(touch.phase == TouchPhase.Ended)		                                   
				{                                          
				    if(guiTexture.HitTest(touch.position) )  
	                {                                      
						ActionUp();                                
	                }
					// Every touch that ends resets the texture, wherever it is, except on the
					// Sound button, whose texture shows the on/off state set by ActionUp.
					if(btns != HomeUIBtn.Sound)
						guiTexture.texture = normal_texture;
				}						
			}
		}
		// Checked by every button instance. Unity reports the Android back key as Escape.
		if (Input.GetKeyDown (KeyCode.Escape)) 
		{
			Application.Quit();
		}
	}
	void OnMouseEnter()                                 
	{                                                       
		// On Android, input goes through the touch loop in Update instead of these mouse
		// callbacks.
		if(!IsMobile())                                       
		{                                               
			guiTexture.texture = selectr_texture;                 
			playSound();                             
		}                                               
	} 
	void OnMouseExit()                                  
	{                                                       
		if(!IsMobile()) 
		{
			if(btns != HomeUIBtn.Sound)
				guiTexture.texture = normal_texture;	
			else
				if(!is_sound_enabled)
					guiTexture.texture = selectr_texture;	
				else
					guiTexture.texture = normal_texture;	
		}
	} 
	void OnMouseUp()                                          
	{                                                 
		if(!IsMobile())
			ActionUp();
	} 
	bool IsMobile()                                     
	{                                                       
		// Only Android counts as mobile, so every other platform uses the mouse callbacks.
		return (Application.platform == RuntimePlatform.Android);
	}
	void showAds()
	{
		if(IsMobile())
			GameObject.Find("admobPrefab").SendMessage("interstitial_show");
	}
	void ActionUp()
	{
		
		
		// Scene loads come after showLoading, which moves the loading window into view first.
		switch(btns)
		{		
			case HomeUIBtn.Play:
				showAds();
				showLoading();
				Application.LoadLevel("Garage");	
				playSound();	
				break;
			
			case HomeUIBtn.Sound:
				// Flips the saved flag: 1 becomes 0 and stops the music, and 0 becomes 1 and
				// starts it, with the texture and is_sound_enabled kept in step.
				if(PlayerPrefs.GetInt(GC.Sound,1) == 1)
				{
					PlayerPrefs.SetInt(GC.Sound,0);
					bgSound.Stop();
					guiTexture.texture = selectr_texture;	
					is_sound_enabled = false;
				}
				else
				{
					PlayerPrefs.SetInt(GC.Sound,1);
					bgSound.Play();
					guiTexture.texture = normal_texture;	
					is_sound_enabled = true;
				}
				break;
			
			case HomeUIBtn.More:
				Application.OpenURL("https://play.google.com/store/apps/developer?id=Example%20Games&hl=en");
				break;
			
			case HomeUIBtn.Like:
				Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.desert.drag.racer");
				break;
		
			case HomeUIBtn.SwitchMenuLeft:
				switchMenu(true);		
				break;
		
			case HomeUIBtn.SwitchMenuRight:
				switchMenu(false);
				break;
			
			// Swaps the two windows at once, without the tweens used by the slide cases.
			case HomeUIBtn.Switch:
				windowOwned.SetActive(false);
				otherWindow.SetActive(true);
				break;
			
			case HomeUIBtn.SlideIn:
				slideInMenu(true);
				break;
			
			case HomeUIBtn.SlideOutLeft:
				slideOutMenu(true);
				break;
			
			case HomeUIBtn.SlideOutRight:
				slideOutMenu(false);
				break;
			
			case HomeUIBtn.StartGame:
				int level = PlayerPrefs.GetInt(GC.Level,0);
				int car = PlayerPrefs.GetInt(GC.CurrentCar,0);
				
				// Level 10–22 needs car 1 or higher and level above 22 needs car 2 or higher;
				// lower levels may use any car. A worked case: level 25 with car 1 shows "Stage 3
				// Car" and slides otherWindow in instead of loading. Level 15 with car 2 loads
				// scene "Game2".
				if(level > 22 && car > 1)
				{
					showLoading();
					Application.LoadLevel("Game"+PlayerPrefs.GetInt(GC.CurrentCar));
				}
				else if(level  > 22 && car <= 1)
				{
					_infoText.text = "Stage 3 Car";
					slideInMenu(true);
				}
				else if(level  >= 10 && level <= 22 && car >= 1)
				{
					showLoading();
					Application.LoadLevel("Game"+PlayerPrefs.GetInt(GC.CurrentCar));
				}
				else if(level  >= 10 && level <= 22 && car < 1)
				{
					_infoText.text = "Stage 2 Car";
					slideInMenu(true);
				}
				else if(level < 10)
				{
					showLoading();
					Application.LoadLevel("Game"+PlayerPrefs.GetInt(GC.CurrentCar));
				}
				break;
					
			case HomeUIBtn.BackToGaradge:
				showAds();
				showLoading();
				Application.LoadLevel("Garage");
				break;
			
			case HomeUIBtn.BackToHome:
				showLoading();
				Application.LoadLevel("Home");
				break;
			case HomeUIBtn.LeaderBoard:
				// When signed in, the score is reported and the leaderboard opens in the callback
				// whatever its result. Otherwise sign-in runs first, and only on success is the
				// flag set and the board shown. The cast relies on LBAndAchScript.Start having
				// activated Play Games as Social.Active.
				if(LBAndAchScript.isSignedIn)
				{				
					Social.ReportScore(PlayerPrefs.GetInt(GC.UserXp,0),
						LBAndAchScript.leaderBoardKey, (bool _success) => {
						((GooglePlayGames.PlayGamesPlatform) Social.Active).ShowLeaderboardUI(LBAndAchScript.leaderBoardKey);});					
				}
				else
				Social.localUser.Authenticate ((bool success) => {
						if (success)
						{
							Social.ReportScore(PlayerPrefs.GetInt(GC.UserXp,0),
								LBAndAchScript.leaderBoardKey, (bool _success) => {
								LBAndAchScript.isSignedIn = true;
								((GooglePlayGames.PlayGamesPlatform) Social.Active).ShowLeaderboardUI(LBAndAchScript.leaderBoardKey);});	
						}
					});
				
				
				break;
			case HomeUIBtn.Achivements:
				// Same sign-in pattern as the leaderboard case, without a score report.
				if(LBAndAchScript.isSignedIn)
				{
					Social.ShowAchievementsUI();
				}
				else
					Social.localUser.Authenticate ((bool success) => {							
						if (success)
						{
							Social.ShowAchievementsUI();
							LBAndAchScript.isSignedIn = true;		
						}
					});
				
					
				break;
			
			case HomeUIBtn.SetActive:
				windowOwned.SetActive(true);
				break;
			case HomeUIBtn.SetNotActive:
				windowOwned.SetActive(false);
				break;
		}
	}
	
	/// <summary>
	/// Tweens windowOwned to x -1 (left) or +1 (right) while otherWindow tweens to the origin, each
	/// over one second.
	/// </summary>
	void slideOutMenu(bool isLeft)
	{
		if(isLeft)
		{ 
			moveOutLeft(windowOwned); 			
			moveIn (otherWindow);
		}
		else
		{
			moveOutRight(windowOwned);
			moveIn (otherWindow);
		}		
	}

	/// <summary>
	/// Both branches do the same thing: only otherWindow moves in, and windowOwned stays where it
	/// is.
	/// </summary>
	void slideInMenu(bool isLeft)
	{
		if(isLeft)
		{ 
			moveIn (otherWindow);
		}
		else
		{
			moveIn (otherWindow);
		}
	}

	/// <summary>
	/// Starts the same two tweens as slideOutMenu, in the opposite order.
	/// </summary>
	void switchMenu(bool isLeft)
	{
		if(isLeft)
		{
			moveIn (otherWindow);
			moveOutLeft(windowOwned);			
		}
		else
		{
			moveIn (otherWindow);
			moveOutRight(windowOwned);
		}
	}

	IEnumerator showAsyncLoading()
	{
		iTween.MoveTo(loadingWindow, iTween.Hash("position", new Vector3(0.5f,0.5f,5),"time",0.5f));
		yield return new WaitForSeconds(0.5f);		
	}
	void showLoading()
	{
		// For a GUITexture, x and y are viewport fractions, so 0.5, 0.5 centres it; z sets its
		// draw order against the other GUI elements.
		loadingWindow.transform.position = new Vector3(0.5f,0.5f,15);
	}
	
	//animation functions
	void moveIn(GameObject obj)
	{ iTween.MoveTo(obj, iTween.Hash("position", new Vector3(0f,0f,0),"time",1f)); }
	/// <summary>
	/// moveIn above tweens a window to the origin over one second; this method and moveOutRight
	/// tween it to x -1 or +1, also over one second.
	/// </summary>
	void moveOutLeft(GameObject obj)
	{ iTween.MoveTo(obj, iTween.Hash("position", new Vector3(-1f,0,0),"time",1f));  }
	void moveOutRight(GameObject obj)
	{ iTween.MoveTo(obj, iTween.Hash("position", new Vector3(1f,0,0), "time",1f));  }
}
