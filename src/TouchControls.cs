/*
 * Routes a mouse-button-0 drag to a TouchReceiver. On a press it takes the 2D collider at the
 * pointer's world point and asks its receiver which receiver handles the touch; while the button
 * is held that receiver gets each pointer position, and on release it gets FingerUp and is
 * dropped. While disabled, presses pick nothing.
 */
using UnityEngine;

public class TouchControls : SingletonMonoBehaviour<TouchControls>
{
	private TouchReceiver receiver;
	private bool disabled;

	void Update ()
	{
		Vector2 position = Input.mousePosition;
		if (Input.GetMouseButtonDown(0) && !disabled)
		{
			Collider2D touched = Physics2D.OverlapPoint(Camera.main.ScreenToWorldPoint(position));
			TouchReceiver touchedReceiver = touched ? touched.GetComponent<TouchReceiver>() : null;
			receiver = touchedReceiver ? touchedReceiver.GetReceiver() : null;
		}
		if (!receiver)
		{
			return;
		}
		if (Input.GetMouseButton(0))
		{
			receiver.FingerMoved(position);
		}
		else
		{
			receiver.FingerUp();
			receiver = null;
		}
	}

	// Drops the touches in progress without lifting the finger, so nothing is clicked.
	public void CancelAllTouches (bool disable)
	{
		receiver = null;
		disabled = disable;
	}
}
