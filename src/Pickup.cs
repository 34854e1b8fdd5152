/*
 * Interact runs the virtual OnInteraction, which by default destroys the pickup's object.
 */
using UnityEngine;

public class Pickup : MonoBehaviour
{
	protected virtual void Start ()
	{
	}

	public void Interact ()
	{
		OnInteraction();
	}

	protected virtual void OnInteraction ()
	{
		Destroy(gameObject);
	}
}
