/*
 * Drives the opening menu: a full-screen background with play and more-games buttons, swapped for
 * an exit confirmation once Escape is pressed. At Start it creates the MobilecoreAndroid wrapper,
 * registers for ad-unit events, loads and shows an interstitial, then loads and shows an ad
 * through StartAppWrapper. The isExit flag is set in Update and cleared by the cancel button in
 * OnGUI; it is the only state shared between those callbacks. The remaining public methods forward
 * load and show requests for the three ad units to the wrapper and dereference mMobilecoreAndroid,
 * so they need LoadMobileCore to have run.
 */
using UnityEngine;

using UnityAndroid;

/// <summary>
/// First scene script.
/// </summary>
public class FirstSceneScript : MonoBehaviour, MobilecoreOnAdUnitEventListener, 
	MobilecoreCallbackListener
{
	/// <summary>
	/// The skin.
	/// </summary>
	public GUISkin skin;
	
	/// <summary>
	/// The backgroung.
	/// </summary>
	public Texture backgroung;
	
	/// <summary>
	/// The play button.
	/// </summary>
	public Texture playButton;
	
	/// <summary>
	/// The more button.
	/// </summary>
	public Texture moreButton;
	
	/// <summary>
	/// The button exit.
	/// </summary>
	public Texture btnExit;

	/// <summary>
	/// Created in LoadMobileCore during Start and null before that; OnRawEvent is the only member
	/// that checks for null.
	/// </summary>
	private MobilecoreAndroid mMobilecoreAndroid;

	/// <summary>
	/// The is exit.
	/// </summary>
	private bool isExit;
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
		
	
	private void LoadMobileCore() {		
		
		// The array lists the three ad units the wrapper is set up with; the same names are passed
		// to LoadAdUnit below and matched case-insensitively in OnAdUnitEvent.
		mMobilecoreAndroid = new MobilecoreAndroid(
			"YOUR_MOBILECORE_DEV_HASH", 
			0, 
			gameObject, 
			new string[] { 
			"ad_unit_interstitial", 
			"ad_unit_direct_to_market",
			"ad_unit_stickeez" 
		} );		
		
		// Sends ad-unit callbacks to OnAdUnitEvent on this component.
		mMobilecoreAndroid.SetAdUnitEventListener(this);
		
	}
	
  private void LoadAndShowMobileCore() {
	  
	  // Requests an interstitial for the DEFAULT trigger, shows it, then requests one again after
	  // the show.
	  mMobilecoreAndroid.LoadAdUnit("ad_unit_interstitial", new string[] {"DEFAULT"});	
      mMobilecoreAndroid.ShowInterstitial("DEFAULT");

	  mMobilecoreAndroid.LoadAdUnit("ad_unit_interstitial", new string[] {"DEFAULT"});
      	
	}		
	
	/// <summary>
	/// Start this instance.
	/// </summary>
	void Start()
	{
		// Order matters: the wrapper must exist before LoadAndShowMobileCore uses it, or that call
		// hits a null reference.
		LoadMobileCore();
		LoadAndShowMobileCore();	
		
		// loadAd runs here and again inside ShowStartApp, which shows first and then loads once
		// more.
		StartApptInitialize ();
		ShowStartApp ();
	}
	
	/// <summary>
	/// Update this instance.
	/// </summary>
	void Update () {
		
		// Escape only sets isExit; OnGUI reads it on its next pass to replace the menu with the
		// exit dialog.
		if(Input.GetKeyDown (KeyCode.Escape))
		{
			isExit = true;	
		}		
	}
	
	/// <summary>
	/// OnGUIs this instance.
	/// </summary>
	void OnGUI()
	{
		
		// The background is drawn on every pass, under both the menu and the exit dialog.
		GUI.DrawTexture(new Rect(0,0,Screen.width,Screen.height),backgroung);
		if (!isExit) {
			         
			// Rects are fractions of the screen, so on 1280x720 this button sits at x 102.4, y
			// 396, with a size of 256x72.
			if(GUI.Button(new Rect(Screen.width * 0.08f, Screen.height * 0.55f, Screen.width * 0.2f, Screen.height * 0.1f),"",skin.customStyles[0]))
			{	
				// Loads build scene index 1.
				Application.LoadLevel(1);
			}
		
			// Sits 0.11 of the screen height below the play button and has the same size.
			if(GUI.Button(new Rect(Screen.width * 0.08f, Screen.height * 0.66f, Screen.width * 0.2f, Screen.height * 0.1f),"",skin.customStyles[1]))
			{		
				print("More Games...");
			    Application.OpenURL("https://play.google.com/store/apps/developer?id=SampleDeveloper");
			}		
		
		}
		// ***********************************************************
		
		 if (isExit) {
            
            // The exit panel uses custom styles 3 and 4 for its buttons, and the menu uses styles
            // 0 and 1, so the skin needs at least five custom styles.
            GUI.DrawTexture(new Rect(Screen.width * 0.36f, Screen.height * 0.08f, Screen.width * 0.6f, Screen.height * 0.4f), btnExit);

            // Quit ends the application, while the button beside it clears isExit to bring the
            // menu back.
            if (GUI.Button(new Rect(Screen.width * 0.45f, Screen.height * 0.35f, Screen.width * 0.15f, Screen.height * 0.1f), "", skin.customStyles[3])) {
                Application.Quit();
            }

            if (GUI.Button(new Rect(Screen.width * 0.72f, Screen.height * 0.35f, Screen.width * 0.15f, Screen.height * 0.1f), "", skin.customStyles[4])) {
                isExit = false;
            }

        }
	}		
	
	#region Mobile Core Implementations
	
	//INTERSTITIAL EVENT
	
  public void OnConfirmation(string responseString) {
	  // Each known confirmation string is only logged; any other string matches no case and does
	  // nothing.
	  switch(responseString) {
			  case "INTERSTITIAL_BACK": {
				  print ("OnConfirmation, CallbackEvent.INTERSTITIAL_BACK");
				  break;
			  }
			  case "INTERSTITIAL_NOT_READY": {
				  print ("OnConfirmation, CallbackEvent.INTERSTITIAL_NOT_READY");
				  break;
			  }
  			  case "INTERSTITIAL_QUIT": {
				  print ("OnConfirmation, CallbackEvent.INTERSTITIAL_INTERSTITIAL_QUIT");
				  break;
			  }
			  case "INTERSTITIAL_ALREADY_SHOWING": {
				  print ("OnConfirmation, CallbackEvent.INTERSTITIAL_ALREADY_SHOWING");
				  break;
			  }
			  case "INTERSTITIAL_SHOW_ERROR": {
				  print ("OnConfirmation, CallbackEvent.INTERSTITIAL_SHOW_ERROR");
				  break;
			  }
	  }
  }

  /// <summary>
  /// Forwards raw native events to the wrapper for parsing; the null check drops any event that
  /// arrives before LoadMobileCore.
  /// </summary>
  public void OnRawEvent(string rawEventString) {
	  if(mMobilecoreAndroid != null) 
		 mMobilecoreAndroid.ProcessRawEvent(rawEventString);
  }
  
  /// <summary>
  /// Matches ad-unit names ignoring case and logs the event type. The triggers are never read, and
  /// unknown units are ignored.
  /// </summary>
  public void OnAdUnitEvent(string adUnit, string eventType, string[] triggers) {
 		
		if (adUnit.Equals("ad_unit_interstitial", System.StringComparison.OrdinalIgnoreCase)) {
  		 	print("INTERSTITIAL event: "+eventType);			  
  		} else if (adUnit.Equals("ad_unit_stickeez", System.StringComparison.OrdinalIgnoreCase)) {
	  			print("STICKEEZ event: "+eventType);
		} else if (adUnit.Equals("ad_unit_direct_to_market", System.StringComparison.OrdinalIgnoreCase)) {
	  			print("DTM event: "+eventType);
		}
  }
	
	//DTM EVENT
	  
	public void loadDtmWithButtonClickTrigger() {
		// Each of these helpers builds a one-element trigger array or passes a trigger name
		// straight to the wrapper, without a null check.
		string[] triggers = new string[] {"BUTTON_CLICK"};
		mMobilecoreAndroid.LoadAdUnit("ad_unit_direct_to_market", triggers);
	}
	
	public void loadDtmWithAppStartTrigger() {
		string[] triggers = new string[] {"APP_START"};
		mMobilecoreAndroid.LoadAdUnit("ad_unit_direct_to_market", triggers);  	  
	}
	  
	public void sendDtmWithButtonClickTrigger() {
  	  	mMobilecoreAndroid.DirectToMarket("BUTTON_CLICK");  	
	}
	  
	public void sendDtmWithAppStartTrigger() {
		mMobilecoreAndroid.DirectToMarket("APP_START"); 
	}
	
	//INTERSTITIAL ADS EVENTS
	
	public void loadInterstitialWithButtonClickTrigger() {
		string[] triggers = new string[] {"BUTTON_CLICK"};
		mMobilecoreAndroid.LoadAdUnit("ad_unit_interstitial", triggers);  	  
	}

	public void loadInterstitialWithAppStartTrigger() {
		string[] triggers = new string[] {"APP_START"};
		mMobilecoreAndroid.LoadAdUnit("ad_unit_interstitial", triggers);	  
	}
	
	public void sendInterstitialWithButtonClickTrigger() {
		mMobilecoreAndroid.ShowInterstitial("BUTTON_CLICK");
	}

	public void sendInterstitialWithAppStartTrigger() {
		mMobilecoreAndroid.ShowInterstitial("APP_START");
	}

	//STICKEEZ ADS EVENTS

	  public void loadStickeezWithButtonClickTrigger() {
		string[] triggers = new string[] {"BUTTON_CLICK"};
		mMobilecoreAndroid.LoadAdUnit("ad_unit_stickeez", triggers);  	  
	  }

	  public void loadStickeezWithAppStartTrigger() {
		string[] triggers = new string[] {"APP_START"};
		mMobilecoreAndroid.LoadAdUnit("ad_unit_stickeez", triggers);	  
	  }
	  
	  public void sendStickeezWithButtonClickTrigger() {
		mMobilecoreAndroid.ShowStickee("BUTTON_CLICK");
	  }

	  public void sendStickeezWithAppStartTrigger() {
		  mMobilecoreAndroid.ShowStickee("APP_START");
	  }
	  
	   public void hideStickeez() {
		  mMobilecoreAndroid.HideStickee();
	  }
	 
	 /// <summary>
	 /// The int is handed to the wrapper unchanged.
	 /// </summary>
	 public void setStickeezPosition(int position) {
	 	mMobilecoreAndroid.SetStickeezPosition(position);
	 }

  
  #endregion
}
