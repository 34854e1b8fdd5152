using UnityEngine;

/// <summary>
/// Touch receiver that, when touched, creates a new Draggable instance and returns it's touch receiver.
/// </summary>
public class DragCreatorButton : TouchReceiver
{
	public Draggable _createThis;

	public override TouchReceiver GetReceiver ()
	{
		Pressed();

		// The new copy, not this button, receives the rest of this touch.
		return Instantiate(_createThis);
	}

	protected virtual void Pressed ()
	{

	}
}
