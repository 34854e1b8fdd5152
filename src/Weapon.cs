/*
 * Holds a weapon's stats and toggles its Collider: off when picked up, and on again when dropped
 * only if asked; a drop always unparents it.
 */
using UnityEngine;

public class Weapon : MonoBehaviour
{
	public float speed = 1;
	public float reach = 2;
	public float strength = 0.5f;
	public float weight = 2;

	public void PickedUp ()
	{
		GetComponent<Collider>().enabled = false;
	}

	public void Drop (bool enableCollider)
	{
		transform.parent = null;
		if (enableCollider)
		{
			GetComponent<Collider>().enabled = true;
		}
	}
}
