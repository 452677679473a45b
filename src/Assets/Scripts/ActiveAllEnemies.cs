using UnityEngine;

public class ActiveAllEnemies : MonoBehaviour {
		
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

	}

	
	/// <summary>
	/// Raises the trigger enter event.
	/// </summary>
	/// <param name='other'>
	/// Other.
	/// </param>
	void OnTriggerEnter(Collider other){		
		// A collider tagged "attack" sets the shared flag that EnemyFireControl reads to turn
		// enemy fire on.
		if(other.gameObject.tag == "attack"){			
			Global.attackOnPlayer = true;
		}		
	}	
}
