/*
 * Sets a layer on an object and, recursively, on every descendant.
 */
using UnityEngine;

public static class GameObjectExtensions
{
	public static void SetLayerOfChildren (this GameObject gameObject, int layer)
	{
		gameObject.layer = layer;
		foreach (Transform child in gameObject.transform)
		{
			child.gameObject.SetLayerOfChildren(layer);
		}
	}
}
