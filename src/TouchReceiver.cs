/*
 * Default touch target: it handles touches itself and ignores movement and release, and all three
 * members are virtual.
 */
using UnityEngine;

public class TouchReceiver : MonoBehaviour
{
	public virtual TouchReceiver GetReceiver ()
	{
		return this;
	}

	public virtual void FingerMoved (Vector2 toScreenPosition)
	{
	}

	public virtual void FingerUp ()
	{
	}
}
