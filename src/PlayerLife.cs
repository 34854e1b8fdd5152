/*
 * Keeps life between 0 and 1 and calls GameOver.instance.Activate whenever an Add leaves it at 0.
 */
using UnityEngine;

public class PlayerLife : MonoBehaviour
{
	public float life = 1;

	public void Add (float amount)
	{
		life = Mathf.Clamp01(life + amount);
		if (life <= 0)
		{
			GameOver.instance.Activate();
		}
	}
}
