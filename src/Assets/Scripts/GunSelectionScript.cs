using UnityEngine;


public class GunSelectionScript : MonoBehaviour
{
	public Texture bg;
	public GameObject gun;

	float SW = Screen.width;
	float SH = Screen.height;
	// Use this for initialization
	void Start()
	{
	}

	// Update is called once per frame
	void Update()
	{

	}

	void OnGUI()
	{
		GUI.DrawTexture(new Rect(0, 0, SW, SH), bg);
	}
}
