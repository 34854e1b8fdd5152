/*
 * Passes a button press through only while the manager's current mediator name equals this one's,
 * so mediators with another name see no presses.
 */
using UnityEngine;

public class InputMediator : MonoBehaviour
{
	public string mediatorName = "player";

	public bool GetButtonDown (string button)
	{
		return InputMediationManager.instance.currentMediator == mediatorName && Input.GetButtonDown(button);
	}
}
