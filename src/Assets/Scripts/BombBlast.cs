/*
 * Every five seconds, spawns the blast prefab at a random generate point and plays the AudioSource
 * on other, unless Global already reports success or pause when Start runs.
 */
using UnityEngine;

public class BombBlast : MonoBehaviour {
	
	public Transform prefeb;
	public GameObject[] bombGeneratePoint;

	private int totalGenPoints;

	public GameObject other;
	// Use this for initialization
	void Start () {
		
		if (Global.isSucess || Global.isPause)
				{
						
						print ("paused !!!!");
						return;
				}
		else
		{
		InvokeRepeating("generateBlast" , 0.0f , 5.0f);
		}

	}
	
	// Update is called once per frame
	void Update () {

	}

	void generateBlast()
	{
      // The int overload of Random.Range excludes 3, so only points 0, 1 and 2 are ever used.
      Instantiate(prefeb , bombGeneratePoint[Random.Range(0,3)].transform.position, Quaternion.identity);
		other.GetComponent<AudioSource>().Play();

	}
}
