/*
 * Switches the Camera on this object off and starts a coroutine that switches it back on after the
 * given seconds; with overlapping pauses, the first one to end turns it back on.
 */
using System.Collections;
using UnityEngine;

public class CameraRenderPause : SingletonMonoBehaviour<CameraRenderPause>
{
	public void Pause (float seconds)
	{
		StartCoroutine(PauseRoutine(seconds));
	}

	IEnumerator PauseRoutine (float seconds)
	{
		Camera cam = GetComponent<Camera>();
		cam.enabled = false;
		yield return new WaitForSeconds(seconds);
		cam.enabled = true;
	}
}
