/*
 * A script component that holds one health value, starting at 100.
 */
using UnityEngine;

public class Status : MonoBehaviour
{
	public float hp = 100;
}
