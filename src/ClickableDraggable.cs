using System.Linq;
using UnityEngine;

public class ClickableDraggable : Draggable
{
	/// <summary>
	/// Set to true when the mouse is down without being dragged away from its start position
	/// </summary>
	protected bool isPressed
	{
		get;
		private set;
	}

	/// <summary>
	/// Set to true when the drag threshold has been reached, false when the finger is lifted.
	/// </summary>
	protected bool isBeingDragged
	{
		get;
		private set;
	}

	private Vector2 _startPressPosition;
	public float dragDeadZone = 0.02f; //As a fraction of screen height.

	public override void FingerMoved (Vector2 toScreenPosition)
	{
		//check to see if we are allowed to drag from the raycast object.
		if (DragCheck(toScreenPosition))
		{
			Drag(toScreenPosition);
		}
	}

	/// <summary>
	/// Returns false until the finger has moved past the dead zone, so small jitter still counts as
	/// a click.
	/// </summary>
	protected bool DragCheck (Vector2 toScreenPosition)
	{
		if (!isBeingDragged)
		{
			if (!isPressed)
			{
				//Start presssing.
				_startPressPosition = toScreenPosition;
				isPressed = true;
			}

			float distance = Vector2.Distance(_startPressPosition, toScreenPosition);
			// Dividing by screen height keeps the threshold the same across resolutions: 0.02 on a
			// 1080-pixel screen is about 22 pixels.
			distance /= Screen.height;

			if (distance > dragDeadZone)
			{
				isBeingDragged = true;
			}

			//Don't drag this tick until deadzone is reached.
			return false;
		}
			
		//Drag like normal
		return true;
	}

	public override void FingerUp ()
	{
		base.FingerUp();

		//Do click if the drag distance is not met.
		if (!isBeingDragged)
		{
			Clicked();
		}
		
		//Reset pressed/dragged states.
		isPressed = false;
		isBeingDragged = false;
	}

	/// <summary>
	/// Marking the touch as dragged makes FingerUp skip Clicked for this touch.
	/// </summary>
	public void OverrideThisClick ()
	{
		isBeingDragged = true;
	}

	/// <summary>
	/// Raised when this object has been clicked, but not dragged.
	/// </summary>
	protected virtual void Clicked ()
	{
	}
}
