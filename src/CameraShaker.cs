/*
 * Jitters the local position at random in x and y around a rest point until the shake time runs
 * out, then puts it back; a shake started during another keeps the first rest point and only
 * replaces amount and time.
 */
using UnityEngine;

public class CameraShaker : MonoBehaviour
{
	private Vector3 restPosition;
	private float amount;
	private float timeLeft;

	public void Shake (float amount, float duration)
	{
		if (timeLeft <= 0)
		{
			restPosition = transform.localPosition;
		}
		this.amount = amount;
		timeLeft = duration;
	}

	void Update ()
	{
		if (timeLeft <= 0)
		{
			return;
		}
		timeLeft -= Time.deltaTime;
		transform.localPosition = timeLeft <= 0 ? restPosition : restPosition + new Vector3(Random.Range(-amount, amount), Random.Range(-amount, amount), 0);
	}
}
