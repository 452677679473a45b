using UnityEngine;

public class HealthBar : MonoBehaviour
{
	public Texture2D bgImage;
	public Texture2D fgImage;
	public GUISkin sking;
	/// <summary>
	/// These are static so MainGame can refill health when a scene starts or play continues.
	/// </summary>
	public static int maxHealth = 100;
	public static float curHealth = 100.0f;
	public float healthBarLength;
	bool isGameOver;
	public Texture gameOver;
	 public GameObject EnergyLowsound;
	int selectedLevel ;	
	

public void StartApptInitialize()
{
		StartAppWrapper.loadAd();
}
	
public  	void ShowStartApp()
{	
		StartAppWrapper.showAd();
		StartAppWrapper.loadAd();
}
	void Start()
	{
		// Set the Health Bar's length to the same length as our image.
		healthBarLength = 200;		
		// Checked every second. playEnergySound stays silent unless the player is under attack.
		InvokeRepeating("playEnergySound", 0, 1);	
		StartApptInitialize();
	}

	void Update()
	{
		if(Global.isPause || Global.attack || Global.isSucess || Global.selectGuns) return;
		if(Global.attackOnPlayer)		
			AddjustCurrentHealth (+2);
	}

	void OnGUI()
	{
		// No bar is drawn during pause, game over or success.
		if(Global.isPause || Global.attack || Global.isSucess ) return;

		// Create an area for our Health Bar.
		GUI.BeginGroup(new Rect((Screen.width * 0) , (Screen.height * 0) , 200, Screen.height * 0.3f)); 
														
		// This is the HEALTH BAR FRAME/BORDER (CSS: Custom Style 0)
		GUI.Box(new Rect(00, 0 , 1000, 32), string.Empty, sking.customStyles[0]);

		// This is the HEALTH BAR BACKROUND/BAR (CSS: Custom Style 1)
		GUI.Box(new Rect(00, 0, healthBarLength, 32), string.Empty, sking.customStyles[1]);			
		GUI.EndGroup();
	}

	void playEnergySound(){
		if (Global.isSucess || Global.isPause || Global.attack || Global.selectGuns || !Global.attackOnPlayer)return;
		EnergyLowsound.GetComponent<AudioSource> ().Play ();
	}

	// This function is called by any script that wants to adjust our Health Bar.
	public void AddjustCurrentHealth(int adj)
	{
		GameObject[] stagFinderObjectarray = GameObject.FindGameObjectsWithTag("stag");
	
		if (Global.attackOnPlayer) {			
			selectedLevel = PlayerPrefs.GetInt("selectedLevel", 1);
			// Drain per call by level: 0.08, 0.039, 0.10, and 0.20 from level 4 up. At 0.20 per
			// frame, a full 200 bar empties in 1000 attacked frames.
			if(selectedLevel == 1){
				healthBarLength -= 0.08f;
			}else if(selectedLevel == 2){
				healthBarLength -= 0.039f;	
			}else if(selectedLevel == 3){
				healthBarLength -= 0.10f;
			}else{ healthBarLength -= 0.20f;	}
			}
					
	// Game over needs enemies still present. A bar that drops below zero after the last enemy is
	// gone does not end the game.
	if (healthBarLength < 0 && stagFinderObjectarray.Length > 0) {
			curHealth = 0;
			print ("health bar Zero ");
			isGameOver = true;
			Global.attack = true;
			// Global.attack stops Update from running again, so this ad shows once per game over.
			ShowStartApp();

		} else if (healthBarLength > 0 && stagFinderObjectarray.Length <= 0 && !((GeneratePoints)FindObjectOfType(typeof(GeneratePoints))).IsInvoking("WalkOnAtATime")) {
		
			Global.isSucess = true;
			print ("Sucess ");
		
		}		
		
		
		if (curHealth > maxHealth)
			curHealth = maxHealth;

		if (maxHealth < 1)
			maxHealth = 1;
	}
}
