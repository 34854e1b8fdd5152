using UnityEngine;

public class Hitable : MonoBehaviour
{
	public enum HitResult
	{
		Hit,
		Stagger
	}

	public float health = 1;
	// Set on what the attacker's weapon bounces off.
	public bool staggersAttacker;

	public HitResult Hit (HitData hitData)
	{
		if (staggersAttacker)
		{
			return HitResult.Stagger;
		}
		health -= hitData.strength;
		if (health <= 0)
		{
			Destroy(gameObject);
		}
		return HitResult.Hit;
	}
}
