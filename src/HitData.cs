/*
 * Carries what a hit needs: what hit, where, and how hard.
 */
using UnityEngine;

public class HitData
{
	public Transform hitBy;
	public Vector3 hitPos;
	public float strength;
}
