using UnityEngine;

public class EnemyFireControl : MonoBehaviour {

	public GameObject enemyFire;
	
	/// <summary>
	/// The status.
	/// </summary>
	public Status status;
	
	/// <summary>
	/// Start this instance.
	/// </summary>
	void Start () {
	}
	
	/// <summary>
	/// Update this instance.
	/// </summary>
	void Update () {
		
		// Dead enemies leave fire in its last state.
		if (status.hp <= 0) {			
			return;			
		}

		// Pause, attack or success forces fire off regardless of attackOnPlayer.
		if (Global.isPause || Global.attack || Global.isSucess) {				
				enemyFire.SetActive(false);
				return;			
			}
        		
		if(Global.attackOnPlayer){
			            
			enemyFire.SetActive(true);
			
		}	
		else if(!Global.attackOnPlayer)
		{
		
			enemyFire.SetActive(false);
	
		}  

	}
}
