/*
 * Spawns enemy patrollers on a timer for the level saved in PlayerPrefs and decides when that
 * level is won. Awake reads the level, resets Global.enemyCounter, picks a skybox and starts
 * repeating WalkOnAtATime; Update keeps totalGenPoints set for that level. Each spawn gives the
 * new object's PatrolBehavior a random patrol route, the walk animations and walkSpeed. Once the
 * level's spawn quota is reached the repeat is cancelled, and MainGame and HealthBar treat that
 * cancelled invoke as the sign that spawning is over.
 */
using UnityEngine;

public class GeneratePoints : MonoBehaviour
{
	/// <summary>
	/// Each entry is one whole alternative route; a spawn takes one entry at random.
	/// </summary>
	public PatrolPoints[] patrolPoints;
	public GameObject generateObject, secondGenerateObject;
	public Transform[] generatingPoints;  // an array of points from which the enemies generate
	public AnimationClip[] walkAnimationList; // list of animations that will be applied to the patrols that walk
	public AnimationClip[] runAnimationList;
	public  float walkSpeed = 1.0f; // the speed at which patroling objects will walk
	public  float runSpeed = 2.0f; // the speed at which patroling objects will run
	private int selectedLevel;
	
	 /// <summary>
	 /// Seconds between spawn attempts on every level; an attempt skipped while paused still uses
	 /// up its slot.
	 /// </summary>
	 float enemyGenerateTime = 7f;
	
	public Material skb1;
	public Material skb2;
	public Material skb3;
	public Material skb4;
	public Material skb5;
	
	[System.Serializable]
	public class PatrolPoints // class to hold a list of transforms that will be used as patrol points
	{			
		public Transform[] points;		
	}		
	
	
	void Awake()
	{		
		selectedLevel = PlayerPrefs.GetInt ("selectedLevel",1);
		 // Reset here so the spawn quota counts only this scene's spawns.
		 Global.enemyCounter = 0;
		
		if(selectedLevel == 1){			
			InvokeRepeating("WalkOnAtATime",0,enemyGenerateTime);
			RenderSettings.skybox = skb1;
		}
		else if(selectedLevel == 2){
			print ("level2");
			InvokeRepeating("WalkOnAtATime",0,enemyGenerateTime);
			RenderSettings.skybox = skb2;
		}
		else if(selectedLevel == 3){
			print ("level3");
			InvokeRepeating("WalkOnAtATime",0, enemyGenerateTime);
			RenderSettings.skybox = skb3;
		}
		else if(selectedLevel == 4){
			print ("level4");
			InvokeRepeating("WalkOnAtATime",0,enemyGenerateTime);
		}
		else if(selectedLevel == 5){
			InvokeRepeating("WalkOnAtATime",0,enemyGenerateTime);
			RenderSettings.skybox = skb4;
		}
		else if(selectedLevel == 6){
			InvokeRepeating("WalkOnAtATime",0,enemyGenerateTime);
		}
		else if(selectedLevel == 7){
			InvokeRepeating("WalkOnAtATime",0,enemyGenerateTime);
		}
		else if(selectedLevel ==8){
			InvokeRepeating("WalkOnAtATime",0,enemyGenerateTime);
		}
		else if(selectedLevel == 9){
			print ("9");
			// Level 9 turns on a second object before spawning starts; it also has five spawn
			// points and a quota of 18.
			secondGenerateObject.SetActive(true);
			InvokeRepeating("WalkOnAtATime",0,enemyGenerateTime);
		}else if(selectedLevel == 10){
			InvokeRepeating("WalkOnAtATime",0,enemyGenerateTime);
		}
	}
	
	void Start()
	{	
	}
	private int totalGenPoints;
	
	/// <summary>
	/// Levels without their own case use 2, so they spawn only at generatingPoints[0] and [1].
	/// </summary>
	void Update()
	{		
		if(selectedLevel == 3){
			totalGenPoints = 3;
		}
		else if(selectedLevel == 5){
			totalGenPoints = 4;
		}
		else if(selectedLevel == 7){
			totalGenPoints = 4;
		}else if(selectedLevel == 9){
			totalGenPoints = 5;
		}else{
			totalGenPoints = 2;
		}
	}

	/// <summary>
	/// Returns without counting while any Global pause, defeat, success or gun-selection flag is
	/// set.
	/// </summary>
	void WalkOnAtATime()
	{
		if(Global.isPause || Global.attack || Global.isSucess || Global.selectGuns) return;
		  
		Global.enemyCounter++;
		// Random.Range with ints excludes the upper bound, so on level 3 (totalGenPoints 3) the
		// index is 0, 1 or 2; generatingPoints needs at least totalGenPoints entries.
		GameObject patroller = (GameObject)Instantiate(generateObject, generatingPoints[Random.Range (0,totalGenPoints)].transform.position, Quaternion.identity);		
		
		PatrolBehavior patrolbehavior = patroller.GetComponent<PatrolBehavior>();//PatrolBehavior for terrorist
		patrolbehavior.patrolPoints = patrolPoints[Random.Range(0, patrolPoints.Length)].points;		
	
		patrolbehavior.patrolWalkAnimationList = walkAnimationList;
		patrolbehavior.patrolWalkSpeed = walkSpeed;
		GameObject[] enemies = GameObject.FindGameObjectsWithTag ("stag");
	  	if(selectedLevel == 1){      


			// Quotas per level are 6, 8, 10, then 12 for levels 4 to 6, 14, 16, 18 and 20; e.g.
			// the sixth spawn on level 1 stops the repeat. A win is set here only if no "stag"
			// object remains at that tick, otherwise MainGame's per-frame check declares it later.
			if(Global.enemyCounter >=6){
				CancelInvoke("WalkOnAtATime");
				print("cleared level");
				if(enemies.Length == 0)
				{
					Global.isSucess = true;
					print ("won");
				}
			}
			
		}else if(selectedLevel == 2){
			if(Global.enemyCounter >=8){					
				CancelInvoke("WalkOnAtATime");
			
		   	if(enemies.Length == 0)
		 	{
				 Global.isSucess = true;
					print ("won");
		 	}
			}
		}else if(selectedLevel == 3){
			if(Global.enemyCounter >=10){   
				CancelInvoke("WalkOnAtATime");
				if(enemies.Length == 0)
				{
					Global.isSucess = true;
					print ("won");
				}
			}
		}else if(selectedLevel == 4){
			if(Global.enemyCounter >=12){
				CancelInvoke("WalkOnAtATime");
				if(enemies.Length == 0)
				{
					Global.isSucess = true;
					print ("won");
				}
			}
		}else if(selectedLevel == 5){
			if(Global.enemyCounter >=12){
				CancelInvoke("WalkOnAtATime");
				if(enemies.Length == 0)
				{
					Global.isSucess = true;
					print ("won");
				}
			}
		}else if(selectedLevel == 6){
			if(Global.enemyCounter >=12){
				CancelInvoke("WalkOnAtATime");
				if(enemies.Length == 0)
				{
					Global.isSucess = true;
					print ("won");
				}
			}
		}else if(selectedLevel == 7){
			if(Global.enemyCounter >=14){
				CancelInvoke("WalkOnAtATime");
				if(enemies.Length == 0)
				{
					Global.isSucess = true;
					print ("won");
				}
			}
		}else if(selectedLevel == 8){
			if(Global.enemyCounter >= 16){
				CancelInvoke("WalkOnAtATime");
				if(enemies.Length == 0)
				{
					Global.isSucess = true;
					print ("won");
				}
			}
		}else if(selectedLevel ==9){
			if(Global.enemyCounter >= 18){
				CancelInvoke("WalkOnAtATime");
				if(enemies.Length == 0)
				{
					Global.isSucess = true;
					print ("won");
				}
		}
	}else if(selectedLevel ==10){
			if(Global.enemyCounter >= 20){
				CancelInvoke("WalkOnAtATime");
				if(enemies.Length == 0)
				{
					Global.isSucess = true;
					print ("won");
				}
		}
	}
	}
	
	/// <summary>
	/// Alternative spawner that picks from all generatingPoints and gives each patroller, with even
	/// odds, either the run animations and runSpeed or the walk ones.
	/// </summary>
	void WalkAndRun()
	{		
		GameObject patroller = (GameObject)Instantiate(generateObject, generatingPoints[Random.Range(0,generatingPoints.Length)].transform.position, Quaternion.identity);		
		
		PatrolBehavior patrolbehavior = patroller.GetComponent<PatrolBehavior>();
		patrolbehavior.patrolPoints = patrolPoints[Random.Range(0, patrolPoints.Length)].points;	

		// Random.Range(0, 2) returns 0 or 1, so about half the spawns run.
		if (Random.Range (0, 2) == 1) {	
			patrolbehavior.patrolWalkAnimationList = runAnimationList;
			patrolbehavior.patrolWalkSpeed = runSpeed;
		}else {
			patrolbehavior.patrolWalkAnimationList = walkAnimationList;
			patrolbehavior.patrolWalkSpeed = walkSpeed;
		}
		GameObject[] enemies = GameObject.FindGameObjectsWithTag ("stag");
		// With 9 or more "stag" objects it restarts its own repeat with a 13 second delay and a 15
		// second interval.
		if(enemies.Length >= 9){
			CancelInvoke("WalkAndRun");
			InvokeRepeating("WalkAndRun",13, 15f);				
		}
	}
}
