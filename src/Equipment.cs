/*
 * Singleton holding the prefab transform used for pickup particles.
 */
using UnityEngine;

public class Equipment : SingletonMonoBehaviour<Equipment>
{
	public Transform pickupParticlesPrefab;
}
