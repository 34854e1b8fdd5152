/*
 * Shows the end screen: Activate sets the "gameover" input mediator, activates the pause menu with
 * the win flag, and enables this object.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class GameOver : SingletonMonoBehaviour<GameOver>
{

	public void Activate(bool win=false)
	{
		InputMediationManager.instance.SetCurrentMediator("gameover");
		PauseMenu.instance.Activate(win);
		gameObject.SetActive(true);
	}

	void Start()
	{
		// Starts hidden, so Update only reloads scene 0 after Activate re-enables it.
		gameObject.SetActive(false);
	}

	void Update()
	{
		if (Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.Escape) || Input.GetMouseButtonDown(1))
		{
			SceneManager.LoadScene(0);
		}
	}

}
