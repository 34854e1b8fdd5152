using UnityEngine;

public class DragArea : Draggable
{
	public Transform moveThis;

	private Vector3 lastDragPosition;

	private bool hasDragged;
	
	/// <summary>
	/// Moves the target by the change in finger position, so the first call of a touch only records
	/// where the finger is.
	/// </summary>
	protected override void Drag (Vector2 toScreenPosition)
	{
		Vector3 dragToPoint = Camera.main.ScreenToWorldPoint(toScreenPosition);
		dragToPoint.z = moveThis.position.z;
		
		if (hasDragged)
		{
			Vector3 offset = dragToPoint - lastDragPosition;

			//Move this object by that amount.
			moveThis.position += offset;
		}
		else
		{
			hasDragged = true;
		}

		lastDragPosition = dragToPoint;
	}

	public override void FingerUp ()
	{
		base.FingerUp();
		// The next drag starts where its finger lands.
		hasDragged = false;
	}
}
