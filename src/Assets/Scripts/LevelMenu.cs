/*
 * Level-select screen that pages through levels with a counter, starting at the highest unlocked
 * level read from preferences and capped at 10. OnGUI draws the background and the preview for the
 * current page. It also draws a back button, plus a play button if that level is unlocked or a
 * lock image if not. Pressing play stores selectedLevel in preferences, which
 * GeneratePerachuteEnemies reads back, then loads the level's scene. Global gun flags are set
 * while a page is shown, and Load starts the activity indicator before each scene change.
 */
using UnityEngine;

public class LevelMenu : MonoBehaviour
{
	/// <summary>
	/// The bg.
	/// </summary>
	public Texture bg;

	/// <summary>
	/// The game level1.
	/// </summary>
	public Texture GameLevel1;

	/// <summary>
	/// The gamelevel2.
	/// </summary>
	public Texture Gamelevel2;

	/// <summary>
	/// The gamelevel3.
	/// </summary>
	public Texture Gamelevel3;

	/// <summary>
	/// The game level4.
	/// </summary>
	public Texture GameLevel4;

	/// <summary>
	/// The gamelevel5.
	/// </summary>
	public Texture Gamelevel5;

	/// <summary>
	/// The level locked.
	/// </summary>
	public Texture LevelLocked;

	/// <summary>
	/// The skins.
	/// </summary>
	public GUISkin skins;

	/// <summary>
	/// The counter.
	/// </summary>
	public int counter;

	/// <summary>
	/// The jobject.
	/// </summary>
	private AndroidJavaObject jObject;

	/// <summary>
	/// The plugin class.
	/// </summary>
	private AndroidJavaClass pluginClass;
	/// <summary>
	/// The button click.
	/// </summary>
	public AudioClip buttonClick;

	                   // SCREEN  WIDTH
	private float SW;
	
	                 // SCREEN HEIGHT
	private float SH;
	
	
	/// <summary>
	/// The local speed.
	/// </summary>
	public float localSpeed = 5f;

    // unlock level
	private int unlockedLevels = 1;
	
	//play button width
	public float playBtnWidth = 0.25f;
	
	//play button height
	public float playBtnHeight = 0.13f;
	
	//level button width
	public float levelBtnWidth = 0.23f;
	
	//level button height
	public float levelBtnHeight = 0.08f;
    
    /// <summary>
	/// Starts the appt initialize.
	/// </summary>
	public void StartApptInitialize() {
		StartAppWrapper.loadAd ();
	}
	
	/// <summary>
	/// Shows the startApp listing.
	/// </summary>
	public void ShowStartApp ()
	{
		StartAppWrapper.showAd ();
		StartAppWrapper.loadAd ();
	}
	/// <summary>
	/// Start this instance.
	/// </summary>
	void Start ()
	{
        // Defaults to 1, so a fresh install has only level 1 open; a saved 12 becomes 10 after the
        // cap below.
        unlockedLevels = PlayerPrefs.GetInt("unlockLevel",1);
        if (unlockedLevels > 10){
           unlockedLevels = 10; 
		}
        
		// Paging starts on the highest unlocked page, so with 3 unlocked the screen opens on level
		// 3.
		counter = unlockedLevels;		
		
		StartApptInitialize();	
		
		// GunCount mirrors the capped unlocked count.
		Global.GunCount = unlockedLevels;		
		LeadBoltAds.initialize();
		LeadBoltAds.loadModuleToCache();
		LeadBoltAds.loadModule();

	
	}

    /// <summary>
	/// Update this instance.
	/// </summary>
	void Update ()	
	{
		// Escape starts the indicator and returns to build scene 0.
		if (Input.GetKeyDown (KeyCode.Escape)) {	
			Load();
			Application.LoadLevel(0);	
		}	
	}
    
     /// <summary>
	/// OnGUI this instance.
	/// </summary>
	void OnGUI ()
	{
		// SW and SH are refreshed on every pass, so the layout follows the current screen size.
		GUI.skin = skins;
		SW = Screen.width;
		SH = Screen.height;
		
		GUI.DrawTexture(new Rect(0,0,SW,SH),bg);
		
		// Preview images exist only for pages 1 to 5; any other counter value draws no preview.
		if(counter == 1){
				
			GUI.DrawTexture(new Rect(SW*0.45f,SH*0.1f,SW * 0.5f,SH * 0.3f), GameLevel1);
				
		}else if(counter == 2){
			
			GUI.DrawTexture(new Rect(SW*0.45f,SH*0.1f,SW * 0.5f,SH * 0.3f), Gamelevel2);
			
		}else if(counter == 3){
			
			GUI.DrawTexture(new Rect(SW*0.45f,SH*0.1f,SW * 0.5f,SH * 0.3f), Gamelevel3);
			
		}else if(counter == 4){
			
			GUI.DrawTexture(new Rect(SW*0.45f,SH*0.1f,SW * 0.5f,SH * 0.3f), GameLevel4);
			
		}else if(counter == 5){
			
			GUI.DrawTexture(new Rect(SW*0.45f,SH*0.1f,SW * 0.5f,SH * 0.3f), Gamelevel5);
			
		}
		
		// The y position here scales with SW, not SH, so on 1280x720 the button sits at y 70.4.
		if (GUI.Button (new Rect (SW*0.3f, SW*0.055f ,SW*0.15f, SH*0.1f),"",skins.customStyles[7]))
		{
	// The click plays only when SoundOn is unset or saved as True; the same check guards every
	// button below.
	if(PlayerPrefs.GetString("SoundOn","True")=="True")
		{
			audio.PlayOneShot(buttonClick,0.1f);
		}		
			Load();
			Application.LoadLevel(0);	
		}	
		// Gun flags are set on every OnGUI pass while a page is shown, not only when play is
		// pressed, and nothing here clears them.
		if(counter == 1)
			{
			    Global.gun1=true;
				if (GUI.Button (new Rect (SW*0.6f, SH*0.55f ,SW*0.2f, SH*0.1f),"",skins.customStyles[9]))
				{
			if(PlayerPrefs.GetString("SoundOn","True")=="True")
				{
					audio.PlayOneShot(buttonClick,0.1f);
				}		
					Load();
					// Page n stores n as selectedLevel and saves it before loading build scene
					// n+1.
					PlayerPrefs.SetInt("selectedLevel",1);
					PlayerPrefs.Save();
				Application.LoadLevel(2);	
					Global.gun1=true;
				}
			}else if(counter == 2){				
				// Pages 2 to 5 show a play button only when unlockedLevels reaches that page
				// number; otherwise only the lock image is drawn.
				if(unlockedLevels >=2){
				Global.gun1=true;
				Global.gun2=true;
				if (GUI.Button (new Rect (SW*0.6f, SH*0.55f ,SW*0.2f, SH*0.1f),"",skins.customStyles[9]))
				{
						if(PlayerPrefs.GetString("SoundOn","True")=="True")
						{
							
							audio.PlayOneShot(buttonClick,0.1f);
						}		
					Load();
					PlayerPrefs.SetInt("selectedLevel",2);
					PlayerPrefs.Save();
					Application.LoadLevel(3);	
					// Called right after the level load is requested, for pages 2 and 4 only.
					ShowStartApp();
					}
				}else{					
					GUI.DrawTexture(new Rect(SW*0.63f,SH*0.1f,SW * 0.1f,SH * 0.25f),LevelLocked);					
				}
			}else if(counter == 3){				
				if(unlockedLevels >=3){
				Global.gun1=true;
				Global.gun2=true;
				Global.gun3=true;
				if (GUI.Button (new Rect (SW*0.6f, SH*0.55f ,SW*0.2f, SH*0.1f),"",skins.customStyles[9]))
				{
					Load();
					if(PlayerPrefs.GetString("SoundOn","True")=="True")
						{
							
							audio.PlayOneShot(buttonClick,0.1f);
						}		
					
					PlayerPrefs.SetInt("selectedLevel",3);
					PlayerPrefs.Save();
					Application.LoadLevel(4);
					}
				}else{
					GUI.DrawTexture(new Rect(SW*0.63f,SH*0.1f,SW * 0.1f,SH * 0.25f),LevelLocked);					
				}
			}else if(counter == 4){				
				if(unlockedLevels >=4){
				Global.gun1=true;
				Global.gun2=true;
				Global.gun3=true;
				Global.gun4=true;
				if (GUI.Button (new Rect (SW*0.6f, SH*0.55f ,SW*0.2f, SH*0.1f),"",skins.customStyles[9]))
				{
					Load();
					if(PlayerPrefs.GetString("SoundOn","True")=="True")
						{
							
							audio.PlayOneShot(buttonClick,0.1f);
						}		
					
					PlayerPrefs.SetInt("selectedLevel",4);
					PlayerPrefs.Save();
					Application.LoadLevel(5);
					ShowStartApp();
					}
				}else{

					GUI.DrawTexture(new Rect(SW*0.63f,SH*0.1f,SW * 0.1f,SH * 0.25f),LevelLocked);					
				}
			}else if(counter == 5){				
				if(unlockedLevels >=5){
				Global.gun2=true;
				Global.gun3=true;
				if (GUI.Button (new Rect (SW*0.6f, SH*0.55f ,SW*0.2f, SH*0.1f),"",skins.customStyles[9]))
				{
					Load();
					if(PlayerPrefs.GetString("SoundOn","True")=="True")
						{
							
							audio.PlayOneShot(buttonClick,0.1f);
						}		
					
					PlayerPrefs.SetInt("selectedLevel",5);
					PlayerPrefs.Save();
					Application.LoadLevel(6);	
				}
				}else{
					GUI.DrawTexture(new Rect(SW*0.63f,SH*0.1f,SW * 0.1f,SH * 0.25f),LevelLocked);					
				}
			}
			
			// The empty branch hides the increment button on page 5, so paging up from a lower
			// page stops there.
			if(counter == 5){		
			
		}else if(GUI.Button (new Rect (SW*0.7f, SH*0.42f ,SW*0.15f, SH*0.1f),"",skins.customStyles[8])){
			
			if(PlayerPrefs.GetString("SoundOn","True")=="True")
						{
							
						audio.PlayOneShot(buttonClick,0.1f);
						}		
			
			counter ++;			
		}
		
		// The decrement button is hidden on page 1, so this button never takes counter below 1.
		if(counter == 1){
			
		}else if(GUI.Button (new Rect (SW*0.55f, SH*0.42f ,SW*0.15f, SH*0.1f),"",skins.customStyles[10])){
			
			if(PlayerPrefs.GetString("SoundOn","True")=="True")
						{
							
						audio.PlayOneShot(buttonClick,0.1f);
						}		
			
			counter --;
			
		if(counter < 0)
			{
			Load();
			Application.LoadLevel("livemenu");	
			}
			
		}		
	}
	
	/// <summary>
	/// Starts the large handheld activity indicator; nothing in this class stops it.
	/// </summary>
	private void Load()		{
	Handheld.SetActivityIndicatorStyle (AndroidActivityIndicatorStyle.Large);
	Handheld.StartActivityIndicator ();
	}
}
