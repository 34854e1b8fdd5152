/*
 * Each frame, shows each direct child listed at Start only while it is nearer than cullDistance to
 * the main camera (30 units by default); children added after Start are never culled, and
 * RemoveFromList takes one out of this control, optionally showing it.
 */
using System.Collections.Generic;
using UnityEngine;

public class Cullable : MonoBehaviour
{
	public float cullDistance = 30;

	private List<Transform> list = new List<Transform>();

	void Start ()
	{
		foreach (Transform child in transform)
		{
			list.Add(child);
		}
	}

	void Update ()
	{
		Vector3 cameraPosition = Camera.main.transform.position;
		foreach (Transform t in list)
		{
			t.gameObject.SetActive(Vector3.Distance(t.position, cameraPosition) < cullDistance);
		}
	}

	public void RemoveFromList (Transform t, bool show)
	{
		list.Remove(t);
		if (show)
		{
			t.gameObject.SetActive(true);
		}
	}
}
