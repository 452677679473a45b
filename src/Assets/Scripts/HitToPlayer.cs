/*
 * Attaches to a game object but defines no behaviour; both Unity callbacks are empty.
 */
using UnityEngine;

public class HitToPlayer : MonoBehaviour
{	
	
	void Start()
	{

	}

	void Update()
	{

	}
}
