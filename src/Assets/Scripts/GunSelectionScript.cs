using UnityEngine;


public class GunSelectionScript : MonoBehaviour
{
	public Texture bg;
	public GameObject gun;

	float SW;
	float SH;
	// Use this for initialization
	void Start()
	{
	}

	// Update is called once per frame
	void Update()
	{

	}

	/// <summary>
	/// Sizes are read every GUI pass, so the backdrop follows resolution changes.
	/// </summary>
	void OnGUI()
	{
		SW = Screen.width;
		SH = Screen.height;
		GUI.DrawTexture(new Rect(0, 0, SW, SH), bg);
	}
}
