using UnityEngine;

/// <summary>
/// Attack on player.
/// </summary>
public class AttackOnPlayer : MonoBehaviour
{
	/// <summary>
	/// The patrol behavior.
	/// </summary>
	public PatrolBehavior patrolBehavior;
	
	/// <summary>
	/// The status.
	/// </summary>
	public Status status;
	
	/// <summary>
	/// The attack animation.
	/// </summary>
	public AnimationClip[] attackAnimation;
	
	/// <summary>
	/// The kill screen effect.
	/// </summary>
	static Texture killScreenEffect = null;
	
	/// <summary>
	/// The gun handddler.
	/// </summary>
	GunHanddle gunHanddler;
	
	/// <summary>
	/// The script attack on player.
	/// </summary>
	AttackOnPlayer scriptAttackOnPlayer;
	
	/// <summary>
	/// The show kill screen effect.
	/// </summary>
	bool showKillScreenEffect = false;
	
	/// <summary>
	/// The attack.
	/// </summary>
	public static bool attack;
	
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
		scriptAttackOnPlayer = this;		
		// killScreenEffect is static, so all instances share the texture loaded here.
		killScreenEffect = Resources.Load ("kill-screen-effect") as Texture;		
		gunHanddler = GameObject.Find ("Player").GetComponent<GunHanddle> ();
	}	
	
	/// <summary>
	/// Raises the trigger enter event.
	/// </summary>
	/// <param name='other'>
	/// Other.
	/// </param>
	void OnTriggerEnter (Collider other)
	{
		print (other.tag);		
		// Enemies at zero hp or below ignore the trigger and never start an attack.
		if (status.hp > 0) {			
			if (other.tag == "attack") {
				
				// Patrol is switched off so it stops driving this enemy once the attack begins.
				patrolBehavior.enabled = false;
				// Turns the enemy toward the triggering collider before the attack animation
				// plays.
				transform.forward = other.transform.position - transform.position;
				animation.CrossFade (attackAnimation [Random.Range (0, attackAnimation.GetLength (0) - 1)].name, 0.2f, PlayMode.StopAll);
				showKillScreenEffect = true;
				gunHanddler.HideAllGuns ();
				// Static flag shared by all instances; nothing here clears it.
				attack = true;
			}
		}
	}
	
	/// <summary>
	/// OnGUIs this instance.
	/// </summary>
	void OnGUI ()
	{		
		if (showKillScreenEffect) {			
			// Stretched over the whole screen, and drawn every frame after the first attack
			// because the flag is never reset.
			GUI.DrawTexture (new Rect (0, 0, Screen.width, Screen.height), killScreenEffect);
		}
	}
}
