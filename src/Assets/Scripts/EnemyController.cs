using UnityEngine;


/// <summary>
/// Enemy controller.
/// </summary>
public class EnemyController : MonoBehaviour
{
	/// <summary>
	/// The idle animation.
	/// </summary>
	public AnimationClip idleAnim;
	
	/// <summary>
	/// The attack animation.
	/// </summary>
	public AnimationClip attackAnim;
	
	/// <summary>
	/// The reload animation.
	/// </summary>
	public AnimationClip reloadAnim;
	
	/// <summary>
	/// The run animation.
	/// </summary>
	public AnimationClip runAnim;
	
	/// <summary>
	/// The local speed.
	/// </summary>
	private float localSpeed = 5f;
	
	/// <summary>
	/// The activation distance.
	/// </summary>
	public int activationDistance = 40;
	
	/// <summary>
	/// The attack dist.
	/// </summary>
	public float attackDist = 30f;
	
	/// <summary>
	/// The run speed.
	/// </summary>
	public float runSpeed = 2f;
	
	/// <summary>
	/// The bullet speed.
	/// </summary>
	public float bulletSpeed = 100f;
	
	/// <summary>
	/// The bullet.
	/// </summary>
	public Transform bullet;
	
	/// <summary>
	/// The bullet position.
	/// </summary>
	public Transform bulletPosition;
	
	/// <summary>
	/// The flame position.
	/// </summary>
	public Transform flamePos;
	
	/// <summary>
	/// The player.
	/// </summary>
	public Transform player;
	
	/// <summary>
	/// The see player from.
	/// </summary>
	public Transform seePlayerFrom;
	
	/// <summary>
	/// The status.
	/// </summary>
	public Status status;
	
	/// <summary>
	/// The temp speed.
	/// </summary>
	float tempspeed;
	
	/// <summary>
	/// The total bullets fire in single shoot.
	/// </summary>
	public int totalBulletsFireInSingleShoot = 1;
	
	/// <summary>
	/// The current bullets in magazine.
	/// </summary>
	public int currentBulletsInMagazine = 30;
	
	/// <summary>
	/// The maximum bullets in magazine.
	/// </summary>
	public int maximumBulletsInMagazine = 30;
	
	/// <summary>
	/// The total bullets.
	/// </summary>
	public int totalBullets = 900000;
	
	/// <summary>
	/// The fire rate.
	/// </summary>
	public float fireRate = 0.2f;
	
	/// <summary>
	/// The reload time.
	/// </summary>
	public float reloadTime = 2f;
	
	/// <summary>
	/// The run towards player.
	/// </summary>
	public bool runTowrdsPlayer;
	
	/// <summary>
	/// The temp reload time.
	/// </summary>
	float tempReloadTime = 2;
	
	/// <summary>
	/// The time.
	/// </summary>
	float time;
	
	/// <summary>
	/// The next fire.
	/// </summary>
	float nextFire;
	
	/// <summary>
	/// The stop firing for some time.
	/// </summary>
	float stopFiringForSomeTime;
	
	/// <summary>
	/// The count bullets.
	/// </summary>
	int countBullets;

	/// <summary>
	/// The flame.
	/// </summary>
	public GameObject flame;	
	/// <summary>
	/// The is reloading.
	/// </summary>
	bool isReloading;
	
	/// <summary>
	/// The mask.
	/// </summary>
	public LayerMask mask;	
	
	/// <summary>
	/// Start this instance.
	/// </summary>
	void Start ()
	{
		// Needs an active object named "Player" in the scene whenever player is left unassigned in
		// the Inspector.
		if (player == null) {
			
			player = GameObject.Find ("Player").transform;
		}
		
		// Keeps the starting speed so it can be restored after Attack sets localSpeed to zero.
		tempspeed = localSpeed;
		
	}
	
	/// <summary>
	/// Update this instance.
	/// </summary>
	void Update ()
	{
		// An enemy at zero hp or below is left as it is: no animation change, turning or firing.
		if (status.hp <= 0) {			
			return;			
		}
		
		// While the game is paused or the player is dead, the enemy only idles.
		if (Global.isPause || HealthBar.curHealth <= 0) {			
			animation.Play (idleAnim.name, PlayMode.StopAll);			
			return;			
		}
		
		if (Vector3.Distance (player.position, transform.position) <= activationDistance) {
			
			float distance = Vector3.Distance (transform.position, player.position);
			
			if (distance > attackDist) {
				
				if (runTowrdsPlayer)
					RunTowardsPlayer ();
				
				localSpeed = tempspeed;
				// Turns part of the way each frame; at 30 fps t is 9/30 = 0.3, so it covers 30% of
				// the remaining angle per frame.
				transform.rotation = Quaternion.Slerp (transform.rotation, Quaternion.LookRotation (player.position - transform.position), Time.deltaTime * 9);
				// Drops pitch and roll so the enemy stays upright, including after
				// RunTowardsPlayer aimed it up or down.
				transform.eulerAngles = new Vector3 (0, transform.eulerAngles.y, 0);
				
			} else if (distance <= attackDist) {
				
				localSpeed = 0;
				Attack ();
				
			} else {
				
				animation.Play (idleAnim.name, PlayMode.StopAll);
				
			}
			
		} else {
			animation.Play (idleAnim.name, PlayMode.StopAll);
			
		}
		
	}	
	
	/// <summary>
	/// Runs the towards player.
	/// </summary>
	void RunTowardsPlayer(){
		
		animation.Play(runAnim.name , PlayMode.StopAll);
		// Faces the player exactly, so Translate below moves straight at the player along the
		// local forward axis.
		transform.forward = player.position - transform.position;
		transform.Translate(Vector3.forward * runSpeed * Time.deltaTime);
		
	}// RunTowardsPlayer
	
	
	/// <summary>
	/// This method handles the bullet firing
	/// at player, upon the enemies
	/// </summary>
	void Attack(){		
		// Fires only once the pause window has passed and the line to the player is clear.
		if (Time.time > stopFiringForSomeTime && IsPlayerInFront()) {
			BulletFire();	
		}else if(!isReloading){
			// While reloading, the reload clip keeps playing instead of idle.
			animation.Play(idleAnim.name , PlayMode.StopAll);				
		}
		

		transform.rotation = Quaternion.Slerp (transform.rotation, Quaternion.LookRotation (player.position - transform.position), Time.deltaTime * 9);
		transform.eulerAngles = new Vector3 (0, transform.eulerAngles.y, 0);
		 
	}// Attack
	
	void Spark(){
		
		GameObject go =	Instantiate(flame,flamePos.transform.position,flamePos.transform.rotation) as GameObject;
		
		Destroy(go , 0.00000007f);	
	
		print("Spark");
		
		// Schedules itself again, so once started it repeats every 25 seconds until cancelled.
		Invoke("Spark", 25);	
		
	}
	/// <summary>
	/// Bullets the fire.
	/// </summary>
	void BulletFire() {
				
		// The reload ends only here, so it is cleared only while the enemy is in attack range and
		// sees the player.
		if(isReloading && tempReloadTime < Time.time){			
			isReloading = false;	
		}

		if (Time.time > nextFire && !isReloading) {			
			if(currentBulletsInMagazine > 0){
				
				animation.Play(attackAnim.name , PlayMode.StopAll);

				for (int i = 1; i <= totalBulletsFireInSingleShoot; i++) {

					Transform bulletClone = Instantiate (bullet, bulletPosition.position, player.rotation) as Transform;
					
					// Aimed at where the player is at the moment of firing, with no lead.
					Vector3	vel = (player.position - bulletPosition.position).normalized * bulletSpeed;
					
					bulletClone.rigidbody.velocity = vel;
										
					// At the default bulletSpeed of 100 a bullet travels 250 units before removal.
					Destroy (bulletClone.gameObject, 2.5f);
							
					currentBulletsInMagazine --;
					
					
				}
				
				// With fireRate 0.2 there are at most 5 shots per second.
				nextFire = Time.time + fireRate;			
				
				countBullets ++;
				
				// countBullets counts shots, not bullets; after the 15th shot firing pauses for 2
				// to 5 seconds.
				if(countBullets > 14){
					
					countBullets = 0;					
					stopFiringForSomeTime = Random.Range(2f,5f) + Time.time;					
				}
				
						 
			}else{

				ReloadGun();
			}// if
				
		}

	}//Bullet_Fire
	
	/// <summary>
	/// Reloads the gun.
	/// </summary>
	void ReloadGun(){		

		// Set even when no reserve is left, in which case the magazine stays empty.
		isReloading = true;
		
		if(totalBullets > 0){
			
			animation.Play(reloadAnim.name , PlayMode.StopAll);	

			tempReloadTime = Time.time + reloadTime;
			
			// With the defaults, 900000 in reserve becomes 899970 and the magazine 30; a reserve
			// of 12 gives a magazine of 12 and a reserve of 0.
			if(totalBullets >= maximumBulletsInMagazine){				
				
				totalBullets -= maximumBulletsInMagazine;
				
				currentBulletsInMagazine = maximumBulletsInMagazine;
				
			}else{
				currentBulletsInMagazine = totalBullets;
				totalBullets = 0;
			}// else
		}// if		
	}
	
	/// <summary>
	/// Determines whether this instance is player in front.
	/// </summary>
	/// <returns>
	/// <c>true</c> if this instance is player in front; otherwise, <c>false</c>.
	/// </returns>
	bool IsPlayerInFront () {
				
		RaycastHit hit;
		// Only layers in mask are tested; true here means something was hit, not that it was the
		// player.
		bool rayCast = Physics.Linecast(seePlayerFrom.position , player.position , out hit , mask.value);
				
		if(rayCast){			
			
			// The player counts as in front only if the first collider hit is tagged "Player"; any
			// nearer collider blocks the shot.
			if(hit.collider.tag == "Player"){
				
				Debug.DrawLine(seePlayerFrom.position,player.position,Color.green , 0.5f);
				
				return true;
			}			
		}else {			
			Debug.DrawLine(seePlayerFrom.position,player.position,Color.red , 0.5f);			
		}// else

		return false;		
	} //IsPlayerInFront
			
	/// <summary>
	/// Shows the activation radius in blue and the attack radius in red in the editor when
	/// selected.
	/// </summary>
	void OnDrawGizmosSelected () {		
			
		Gizmos.color = Color.blue;		
		Gizmos.DrawWireSphere (transform.position, activationDistance);		
		Gizmos.color = Color.red;		
		Gizmos.DrawWireSphere (transform.position, attackDist);

	}
}// #ENEMY_ANIMATION_CONTROLLER   
