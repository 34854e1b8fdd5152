/*
 * After a delay, drops the object under gravity to its scene position and bounces it there.
 * Activate moves it to fallFromY and restarts the timer.
 */
using UnityEngine;

public class FallLand : MonoBehaviour
{
	public float gravity = 9.8f;
	public float fallFromY;
	public float delay = 1f;
	public float bounceScale = 0.4f;
	
	private float fallSpeed;
	private float timer;
	
	private Vector3 startFallPosition;
	private Vector3 landPosition;

	public void Activate ()
	{
		fallSpeed = 0;
		timer = 0;
		transform.position = startFallPosition;
	}

	void Awake ()
	{
		landPosition = transform.position;
		startFallPosition = landPosition;
		startFallPosition.y = fallFromY;
	}
	
	void Update ()
	{
		timer += Time.deltaTime;

		if (timer > delay)
		{
			fallSpeed += Time.deltaTime * gravity;
			transform.position += Vector3.down * fallSpeed * Time.deltaTime;

			if (transform.position.y < landPosition.y)
			{
				transform.position = landPosition;
				// Reversing and scaling the speed gives the bounce, so a speed of 5 becomes -2 and
				// the object rises until gravity turns it back.
				fallSpeed *= -bounceScale;
			}
		}
	}
}
