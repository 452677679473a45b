/*
 * Each frame casts a ray downward; once it hits terrain-tagged ground in range, the parachot
 * object and this component are destroyed.
 */
using UnityEngine;

public class RemoveParachot : MonoBehaviour
{
	public GameObject parachot;
	private RemoveParachot removeParachot;
	private float distToGround;
	public string terrainTag = "scene";
	public float distanceFromGround = 0.4f; 
	// Use this for initialization
	void Start () {		
		removeParachot = this;
	}
	
	// Update is called once per frame
	void Update () {
		if(IsGrounded() && parachot != null)
		{
			Destroy(parachot);
			// Removing this component stops further Update calls once parachot is gone.
			Destroy(removeParachot);
		}
	}
	
	bool IsGrounded(){
		RaycastHit hit;
		// Uses the object's local down, so the ray tilts with the object.
		Vector3 fwd = transform.TransformDirection (-Vector3.up);
		// Ray length is distToGround plus distanceFromGround: 0 + 0.4 by default.
		bool isGround=Physics.Raycast(transform.position, fwd, out hit, distToGround + distanceFromGround);	
		
		if(isGround && hit.collider.tag == terrainTag)		
			return true;		
		else		
			return false;		
	}
	
}
