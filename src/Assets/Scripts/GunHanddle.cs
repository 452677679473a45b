/*
 * SwitchGun stores the index, hides every gun, then shows that one; an index outside guns throws.
 */
using UnityEngine;

public class GunHanddle : MonoBehaviour
{
	public GameObject[] guns;
	int currentGun;

	public void SwitchGun(int index)
	{
		currentGun = index;
		HideAllGuns();
		showGuns();
	}

	public void HideAllGuns()
	{
		foreach (GameObject gun in guns)
			gun.SetActive(false);
	}

	public void showGuns()
	{
		guns[currentGun].SetActive(true);
	}
}
