/*
 * Shows or hides its own object.
 */
using UnityEngine;

public class SettingsMenu : MonoBehaviour
{
	public void SetActive (bool active)
	{
		gameObject.SetActive(active);
	}
}
