/*
 * Moves the object after a finger in world space. On the first move of a touch it stores the gap
 * between finger and object, and keeps that gap until FingerUp clears it.
 */
using UnityEngine;

/// <summary>
/// Touch receiver that can be dragged around the scene.
/// </summary>
public class Draggable : TouchReceiver
{
	#region Private Data Members
	private Vector3 _currentDragOffset;
	private bool _dragOffsetSet;
	#endregion

	public override void FingerMoved (Vector2 toScreenPosition)
	{
		Drag(toScreenPosition);
	}

	/// <summary>
	/// Drags this object to the screen position.
	/// </summary>
	/// <param name="toScreenPosition">To screen position.</param>
	protected virtual void Drag (Vector2 toScreenPosition)
	{
		Vector3 dragToPoint = Camera.main.ScreenToWorldPoint(toScreenPosition);
		dragToPoint.z = transform.position.z;

		// The offset is taken only on the first move, so the object does not jump under the
		// finger.
		if (!_dragOffsetSet)
		{
			_currentDragOffset = dragToPoint - transform.position;
			_dragOffsetSet = true;
		}

		transform.position = DragPositionModifier(dragToPoint);
	}

	protected virtual Vector3 DragPositionModifier (Vector3 dragToPoint)
	{
		// For example, a finger at (3,2) over an object at (1,1) gives an offset of (2,1), so a
		// later finger at (5,2) places the object at (3,1).
		dragToPoint -= _currentDragOffset;

		return dragToPoint;
	}

	public override void FingerUp ()
	{
		base.FingerUp();
		_dragOffsetSet = false;

		_currentDragOffset = Vector3.zero;
	}

	private void OnDrawGizmos ()
	{
		if (_dragOffsetSet)
		{
			Gizmos.color = Color.cyan;
			Gizmos.DrawLine(transform.position, transform.position + _currentDragOffset);
			Gizmos.DrawSphere(transform.position + _currentDragOffset, 0.2f);
		}
	}
}
