/*
 * Activates preplaced enemy objects once the player is under attack. Awake reads selectedLevel,
 * and Start schedules a check every four seconds for level 2 or 3. The first check that finds
 * Global.attackOnPlayer set activates four enemies on level 2 or twelve on level 3. It then
 * cancels its own repeat and sets Global.perachute.
 */
using UnityEngine;

public class GeneratePerachuteEnemies : MonoBehaviour {

	private int totalGenPoints;
	public GameObject enemy1;
	public GameObject enemy2;
	public GameObject enemy3;
	public GameObject enemy4;
	public GameObject enemy5;
	public GameObject enemy6;
	public GameObject enemy7;
	public GameObject enemy8;
	public GameObject enemy9;
	public GameObject enemy10;
	public GameObject enemy11;
	public GameObject enemy12;

	int selectedLevel;

	void Awake()
	{

		// Defaults to 1 when nothing is saved; level 1, or any level other than 2 and 3, schedules
		// nothing.
		selectedLevel = PlayerPrefs.GetInt("selectedLevel",1);
		totalGenPoints = 0;
	
	}

	void Start () {
		

		
		// The flags are checked only here, so if any is set when Start runs, no check is ever
		// scheduled in this scene.
		if (Global.isSucess || Global.isPause || Global.attack)
		{
						
						print ("paused !!!!");
						return;
		}

		if(selectedLevel == 2)
		{
			InvokeRepeating("generatePerachuteEnemiees" , 0.0f , 4.0f);
		}		
		else if(selectedLevel == 3)
		{
			
			InvokeRepeating("generatePerachuteEnemieesLevelthree" , 0.0f , 4.0f);
			
		}
	
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}


	void generatePerachuteEnemiees(){

				if(Global.attackOnPlayer)
				{				
							enemy1.SetActive(true);
							enemy2.SetActive(true);
							enemy3.SetActive(true);
							enemy4.SetActive(true); 				
							// Cancelling makes the activation happen only once; until the flag is
							// set, calls repeat every 4 s with no effect.
							CancelInvoke("generatePerachuteEnemiees");
				
					Global.perachute = true;
				}	
	
	}
		
	void generatePerachuteEnemieesLevelthree(){
		
		if(Global.attackOnPlayer)
		{				
			enemy1.SetActive(true);
			enemy2.SetActive(true);
			enemy3.SetActive(true);
			enemy4.SetActive(true);
			enemy5.SetActive(true);
			enemy6.SetActive(true);
			enemy7.SetActive(true);
			enemy8.SetActive(true);
			enemy9.SetActive(true);
			enemy10.SetActive(true);
			enemy11.SetActive(true);
			enemy12.SetActive(true);
			CancelInvoke("generatePerachuteEnemieesLevelthree");
			
			Global.perachute = true;
		}	
		
	}
}
