/*
 * Moves the object by input in its own facing, plus an outside force that fades;
 * PauseMovementInputFor blocks the input part for a while.
 */
using UnityEngine;

public class PlayerMovement : MonoBehaviour
{
	public float speed = 4;
	public float speedModifier = 1;
	public Vector3 outsideForce;

	private float pausedUntil;

	public void PauseMovementInputFor (float seconds)
	{
		pausedUntil = Time.time + seconds;
	}

	void Update ()
	{
		Vector3 move = Vector3.zero;
		if (Time.time >= pausedUntil)
		{
			// The axes map to local x and z and are turned by the object's rotation, so Vertical
			// moves along its facing.
			move = transform.rotation * new Vector3(Input.GetAxis("Horizontal"), 0, Input.GetAxis("Vertical")) * speed * speedModifier;
		}
		// The force acts on a unit mass for this frame.
		transform.position += (move + outsideForce * Time.deltaTime) * Time.deltaTime;
		// The force keeps 1 - 10 × deltaTime of itself per frame: at 60 fps that is about 0.83,
		// leaving about 0.16 after ten frames.
		outsideForce *= Mathf.Clamp01(1 - 10 * Time.deltaTime);
	}
}
