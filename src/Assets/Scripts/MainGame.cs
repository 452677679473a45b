/*
 * Runs a level's interface and end-of-level flow on top of the GeneratePoints spawner. Awake
 * clears the Global flags and health left by the previous scene; Start looks up the player's
 * GunHanddle and the spawner and schedules the bomb, fire-sound and gun-change callbacks. Each
 * OnGUI draws the kill and score HUD, then at most one overlay, chosen in the order pause, defeat
 * (Global.attack), success, whose buttons resume, reload or advance the level. Update toggles
 * pause on Escape and declares success once no "stag" object is left and the spawner has stopped
 * repeating.
 */
using UnityEngine;

public class MainGame : MonoBehaviour
{		
		
	/// <summary>
	/// checkDeath uses it to ask whether WalkOnAtATime is still scheduled.
	/// </summary>
	GeneratePoints generate;
	public Texture buttonPause;
	public static bool checkLevel = false;
	public Texture buttonCleared;
	public GUISkin skin;
	GunHanddle gunHanddler;
	public RadarSystem redar;
	int selectedLevel;
	public static bool sucess;
	public GunHanddle gunHanddle;
	public FPSInputController inputControler;
	/// <summary>
	/// Set when the player picks the next level, so checkDeath does not raise Global.isSucess again
	/// before the new scene loads.
	/// </summary>
	bool nextLevelChosen;
	public Texture gameOverBg;
	public Texture MainBg;
	public  Transform bombexploin;
	public GameObject[] bombGeneratePoint;
	int totalGenPoints;
	public GameObject other;
	/// <summary>
	/// Kill target shown in the HUD; set only for levels 1 to 4 and left at 0 on later levels.
	/// </summary>
	int numberofenemies;
	
	public Material skb1;
	public Material skb2;
	public Material skb3;
	public Material skb4;
	public GameObject sound;
	public   AudioSource source;
	
public void StartApptInitialize()
{
		StartAppWrapper.loadAd();
}
	
public  	void ShowStartApp()
{	
		StartAppWrapper.showAd();
		StartAppWrapper.loadAd();
}

	/// <summary>
	/// Runs before any Start, so scripts reading these statics in their own Start see a fresh level
	/// state after a reload.
	/// </summary>
	void Awake(){
		Global.isSucess = false;
		Global.attack  =false;
		HealthBar.curHealth = HealthBar.maxHealth;		
		Global.selectGuns = false;
		Global.attackOnPlayer = false;
		Global.deadCount = 0;
	}
	void Start()
	{	
	
		// Needs an object named "Player" carrying GunHanddle; the pause and defeat screens hide
		// and show its guns.
		gunHanddler = GameObject.Find ("Player").GetComponent<GunHanddle> ();
		generate = (GeneratePoints)FindObjectOfType (typeof(GeneratePoints));
		selectedLevel = PlayerPrefs.GetInt ("selectedLevel", 1);
		// Only levels 2 and 4 get periodic explosions, every 3 seconds.
		if (selectedLevel == 2 || selectedLevel == 4) {
			InvokeRepeating
		("bombBlast", 0, 3f);
		}
		InvokeRepeating
		("playFireSound", 0, 1);
		// changeGun cancels itself after its first run, so this sets the level's gun once.
		InvokeRepeating
		("changeGun", 0, 1);

			if (selectedLevel == 1) {
			numberofenemies = 12;
		} else if (selectedLevel == 2) {
			numberofenemies = 11;
		} else if (selectedLevel == 3) {
			numberofenemies = 12;
		} else if (selectedLevel == 4) {
			numberofenemies = 20;
		}
		LeadBoltAds.initialize();
		LeadBoltAds.loadModuleToCache();
		
		AppnextVideoAndroid.showInterstitial("YOUR_APPNEXT_PLACEMENT_ID", 0);
		AppnextVideoAndroid.cacheInterstitial("YOUR_APPNEXT_PLACEMENT_ID", 0);
	}
	void OnGUI ()
	{		
			GUI.Button(new Rect( Screen.width * 0.02f, Screen.height * 0.2f, Screen.width * 0.15f, Screen.height * 0.08f),string.Empty,skin.customStyles[13]);
			GUI.Button(new Rect( Screen.width * 0.02f, Screen.height * 0.3f, Screen.width * 0.15f, Screen.height * 0.08f),string.Empty,skin.customStyles[14]);
			// Kills over target, e.g. "3/12" after three kills on level 1; the score label shows
			// ten points per kill.
			GUI.Label(new Rect(Screen.width * 0.1f, Screen.height * 0.22f, Screen.width * 0.05f, Screen.height * 0.02f),string.Empty + Global.deadCount +"/"+numberofenemies,skin.customStyles[12]);
			GUI.Label(new Rect(Screen.width * 0.12f, Screen.height * 0.3f, 100f, 20f),string.Empty + (Global.deadCount) *10,skin.customStyles[12]);
			
			GUI.Button(new Rect( Screen.width * 0.3f, Screen.height * 0.0001f, Screen.width * 0.15f, Screen.height * 0.06f),string.Empty,skin.customStyles[15]);
			GUI.Label(new Rect(Screen.width * 0.365f, Screen.height * 0.00000001f, Screen.width * 0.15f, Screen.height * 0.06f),string.Empty + (Global.deadCount * 10),skin.customStyles[12]);
			GUI.Button(new Rect( Screen.width * 0.448f, Screen.height * 0.0001f, Screen.width * 0.05f, Screen.height * 0.06f),string.Empty,skin.customStyles[16]);
		// The branches are exclusive, so pause takes precedence over defeat and defeat over
		// success.
		if (Global.isPause) {
			
			GUI.DrawTexture(new Rect(0,0,Screen.width,Screen.height), MainBg);	
			GUI.DrawTexture(new Rect(Screen.width * 0.36f,Screen.height * 0.08f,Screen.width * 0.6f,Screen.height * 0.4f), buttonPause);	
				gunHanddler.HideAllGuns();
			if (GUI.Button (new Rect (Screen.width * 0.42f, Screen.height * 0.35f, Screen.width * 0.12f, Screen.height * 0.1f), string.Empty,skin.customStyles[5])) {					
					Global.isPause = !Global.isPause;
					gunHanddler.showGuns();	
			}
			if(GUI.Button(new Rect(Screen.width * 0.61f, Screen.height * 0.35f, Screen.width * 0.12f, Screen.height * 0.1f),string.Empty , skin.customStyles[1]))	
			{				
				print ("Restart...");
						Global.isPause = false;
						Global.isSucess = false;
						// Scene index is the level number plus one, so this reloads the current
						// level; the main menu buttons load scene 0.
						Application.LoadLevel(selectedLevel+1);
			}

			if (GUI.Button (new Rect (Screen.width * 0.8f, Screen.height * 0.35f, Screen.width * 0.12f, Screen.height * 0.1f),string.Empty ,skin.customStyles[2])) {					
					print ("Main Menu...");	
					Global.isPause = false;
					Global.isSucess = false;
					Global.attack = false;
					Application.LoadLevel (0);
			}
			



		} else if (Global.attack) {
			print("game over !!!!!!");
			GUI.DrawTexture(new Rect(0,0,Screen.width,Screen.height), MainBg);
			GUI.DrawTexture(new Rect(Screen.width * 0.36f,Screen.height * 0.08f,Screen.width * 0.6f,Screen.height * 0.4f), gameOverBg);
			GUI.Button(new Rect( Screen.width * 0.02f, Screen.height * 0.2f, Screen.width * 0.15f, Screen.height * 0.08f),string.Empty,skin.customStyles[13]);
			GUI.Button(new Rect( Screen.width * 0.02f, Screen.height * 0.3f, Screen.width * 0.15f, Screen.height * 0.08f),string.Empty,skin.customStyles[14]);
			// The end screens show the target first and kills second, the reverse of the live HUD.
			GUI.Label(new Rect(Screen.width * 0.1f, Screen.height * 0.22f, Screen.width * 0.05f, Screen.height * 0.02f),string.Empty + numberofenemies +"/"+Global.deadCount,skin.customStyles[12]);
			GUI.Label(new Rect(Screen.width * 0.12f, Screen.height * 0.3f, 100f, 20f),string.Empty + (Global.deadCount) *10,skin.customStyles[12]);

			// Continue after defeat: clears the flag and refills health, putting healthBarLength
			// back to the 200 that HealthBar.Start uses.
			if (GUI.Button (new Rect (Screen.width * 0.42f, Screen.height * 0.35f, Screen.width * 0.12f, Screen.height * 0.1f), string.Empty,skin.customStyles[5])) {					
				Global.attack = false;
				HealthBar.curHealth = HealthBar.maxHealth;
				((HealthBar)FindObjectOfType (typeof(HealthBar))).healthBarLength = 200;
				gunHanddler.showGuns();	
			}
			if(GUI.Button(new Rect(Screen.width * 0.61f, Screen.height * 0.35f, Screen.width * 0.12f, Screen.height * 0.1f),string.Empty , skin.customStyles[1]))	
			{
				print ("Restart...");
				print ("Restart...");
				Global.attack = false;
				// Shows the device's busy indicator while the scene reloads.
				Load();
				Application.LoadLevel(selectedLevel+1);
			}
			
			if(GUI.Button(new Rect( Screen.width * 0.8f, Screen.height * 0.35f, Screen.width * 0.12f, Screen.height * 0.1f),string.Empty , skin.customStyles[2]))	
			{
				print ("Main Menu...");		
						Global.isPause = false;
						Global.isSucess = false;
						Global.attack = false;
						Application.LoadLevel(0);
			}

		} else if (Global.isSucess) {
				GUI.DrawTexture(new Rect(0,0,Screen.width,Screen.height), MainBg);	
				GUI.DrawTexture(new Rect(Screen.width * 0.36f,Screen.height * 0.08f,Screen.width * 0.6f,Screen.height * 0.4f), buttonCleared);	
				GUI.Button(new Rect( Screen.width * 0.02f, Screen.height * 0.2f, Screen.width * 0.15f, Screen.height * 0.08f),string.Empty,skin.customStyles[13]);
				GUI.Button(new Rect( Screen.width * 0.02f, Screen.height * 0.3f, Screen.width * 0.15f, Screen.height * 0.08f),string.Empty,skin.customStyles[14]);
				GUI.Label(new Rect(Screen.width * 0.1f, Screen.height * 0.22f, Screen.width * 0.05f, Screen.height * 0.02f),string.Empty + numberofenemies +"/"+Global.deadCount,skin.customStyles[12]);
				GUI.Label(new Rect(Screen.width * 0.12f, Screen.height * 0.3f, 100f, 20f),string.Empty + (Global.deadCount) *10,skin.customStyles[12]);
			
				// Key A works as Restart and N as Next level, alongside the buttons.
				if (GUI.Button (new Rect (Screen.width * 0.42f, Screen.height * 0.35f, Screen.width * 0.12f, Screen.height * 0.1f), string.Empty,skin.customStyles[1]) ||Input.GetKeyDown(KeyCode.A)) {						
					print ("Restart...");
					Global.isPause = false;
					Global.isSucess = false;
					Application.LoadLevel(selectedLevel + 1);
				}
					
				if (GUI.Button (new Rect (Screen.width * 0.61f, Screen.height * 0.35f, Screen.width * 0.12f, Screen.height * 0.1f), string.Empty , skin.customStyles[0]) || Input.GetKeyDown(KeyCode.N)) {				
					print ("next level...");	
					nextLevelChosen=true;
					Global.isSucess = false;
					// Saves the new level for the next scene's scripts to read, and raises
					// unlockLevel only when it is behind; e.g. clearing level 3 with unlockLevel 2
					// stores 4.
					PlayerPrefs.SetInt ("selectedLevel", selectedLevel + 1);
					PlayerPrefs.Save();
					PlayerPrefs.SetInt ("unlockLevel", Mathf.Max (PlayerPrefs.GetInt ("unlockLevel", 1), selectedLevel + 1));
					PlayerPrefs.Save();
					Application.LoadLevel(1);
				}
			
				if(GUI.Button(new Rect(Screen.width * 0.8f, Screen.height * 0.35f, Screen.width * 0.12f, Screen.height * 0.1f),string.Empty , skin.customStyles[2])){
					print ("Main Menu...");		
					Application.LoadLevel(0);
				}
		}
	}
	/// <summary>
	/// Polled every frame; success needs both an empty scene and a cancelled WalkOnAtATime repeat,
	/// so an empty scene between early spawns is not a win.
	/// </summary>
	void checkDeath(){
		GameObject [] stagFinderObjectarray = GameObject.FindGameObjectsWithTag("stag");
		if (stagFinderObjectarray.Length == 0 && !generate.IsInvoking ("WalkOnAtATime")) {
			if(!nextLevelChosen){
				Global.isSucess = true;
			}else{
				return;
		}
	}
	}
	void Update(){
			
			// Pausing also closes gun selection; unpausing re-shows the guns and re-enables the
			// input controller.
			if (Input.GetKeyDown (KeyCode.Escape)) {			
					if (!Global.isPause) {
						Global.isPause = true;
						Global.selectGuns = false;					
					}else if(Global.isPause){
						Global.isPause = false;
						gunHanddler.showGuns();	
						inputControler.enabled = true;
					}
			}
		
		checkDeath() ;
	}
	void bombBlast(){
		// Fires only while the player is under attack and no menu or end screen is up.
		if(Global.isSucess || Global.isPause || Global.attack || Global.selectGuns || !Global.attackOnPlayer)return;
		// Random.Range(0, 4) gives 0 to 3, so bombGeneratePoint needs at least four entries.
		Instantiate (bombexploin, bombGeneratePoint[Random.Range(0,4)].transform.position, Quaternion.identity);
		other.GetComponent<AudioSource> ().Play ();
	}
	 void playFireSound(){		
		if (Global.isSucess || Global.isPause || Global.attack || Global.selectGuns || !Global.attackOnPlayer)return;
		source.Play ();
	}
	void Load(){
			Handheld.SetActivityIndicatorStyle (AndroidActivityIndicatorStyle.Large);  
			Handheld.StartActivityIndicator ();
	}
	/// <summary>
	/// Gives gun index level minus one for levels 1 to 4 and leaves the gun unchanged on later
	/// levels.
	/// </summary>
	void changeGun(){
	if (selectedLevel == 1) {
		gunHanddler.SwitchGun (0);
		} else if (selectedLevel == 2) {
			gunHanddler.SwitchGun (1);		
		} else if (selectedLevel == 3) {		
			gunHanddler.SwitchGun (2);		
		}else if (selectedLevel == 4) {		
			gunHanddler.SwitchGun (3);		
		}
		CancelInvoke ("changeGun");
}
}
