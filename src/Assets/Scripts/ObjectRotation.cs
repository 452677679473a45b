/*
 * Spins a target object every frame about one local axis, chosen by rotationDirection, at
 * rotateAmount degrees per second.
 */
using UnityEngine;

public class ObjectRotation : MonoBehaviour
{
	public GameObject objectToRotate;
	public float rotateAmount = 10;
	
	public enum RotationDirection
	{
		X,Y,Z
	}

	public RotationDirection rotationDirection = RotationDirection.Y;
	
	void Start()
	{
		// With no target assigned, the component rotates its own object.
		if (objectToRotate == null)
		{
			objectToRotate = gameObject;
		}
	}

	void Update()
	{
		switch (rotationDirection)
		{
		case RotationDirection.X:
			// Scaling by Time.deltaTime keeps the speed frame-rate independent: 10 gives 10
			// degrees per second.
			objectToRotate.transform.Rotate(rotateAmount * Time.deltaTime,0,0);
			break;
		case RotationDirection.Y:
			objectToRotate.transform.Rotate(0,rotateAmount * Time.deltaTime,0);
			break;
		case RotationDirection.Z:
			objectToRotate.transform.Rotate(0,0,rotateAmount * Time.deltaTime);
			break;
		}
	}
}
