/*
 * Shows a text for showFor seconds. ShowMessage sets and shows it and moves the hide time forward,
 * so a new message restarts the timer; Update hides it once Time.time reaches that time.
 */
using UnityEngine;
using UnityEngine.UI;

public class MessageUI : SingletonMonoBehaviour<MessageUI>
{
	public Text text;
	public float showFor = 3;

	private float hideTime;

	public void ShowMessage (string message)
	{
		text.text = message;
		text.gameObject.SetActive(true);
		hideTime = Time.time + showFor;
	}

	void Update ()
	{
		if (Time.time >= hideTime)
		{
			text.gameObject.SetActive(false);
		}
	}
}
