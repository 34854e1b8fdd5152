/*
 * Hides itself on Awake and, when activated, shows with a win or loss title.
 */
using UnityEngine.UI;

public class PauseMenu : SingletonMonoBehaviour<PauseMenu>
{
	public Text title;

	protected override void Awake ()
	{
		// Runs first, so instance is set before the object is hidden.
		base.Awake();
		gameObject.SetActive(false);
	}

	public void Activate (bool win)
	{
		title.text = win ? "You won" : "You lost";
		gameObject.SetActive(true);
	}
}
