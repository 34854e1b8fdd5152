/*
 * Kicks the head's local rotation and the camera's field of view, then eases both back toward rest
 * each frame. Kicks add up, while the latest call's speed replaces the earlier one.
 */
using UnityEngine;

public class HeadRecoil : MonoBehaviour
{
	public Camera cam;

	private Vector3 rotation;
	private float fovKick;
	private float speed;
	private float baseFieldOfView;

	void Start ()
	{
		baseFieldOfView = cam.fieldOfView;
	}

	public void Recoil (Vector3 rotation, float speed, float fovKick)
	{
		this.rotation += rotation;
		this.fovKick += fovKick;
		this.speed = speed;
	}

	void Update ()
	{
		// keep is the share that survives this frame: with speed 10 at 60 fps it is 1 - 10/60 ≈
		// 0.83, so a 6° kick is 5° after one frame; Clamp01 keeps very high speeds from flipping
		// the sign.
		float keep = Mathf.Clamp01(1 - speed * Time.deltaTime);
		rotation *= keep;
		fovKick *= keep;
		transform.localRotation = Quaternion.Euler(rotation);
		cam.fieldOfView = baseFieldOfView + fovKick;
	}
}
