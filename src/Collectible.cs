/*
 * Animates a collectible being picked up. PickedUp disables its collider, moves it onto the
 * HandCamera layer under the main camera, and starts a coroutine. The coroutine moves it, raises
 * OnAnimationOver, then destroys it. CollidedWithPlayer only forwards to OnCollidedWithPlayer.
 */
using System;
using UnityEngine;
using System.Collections;

public class Collectible : MonoBehaviour {
	public Action OnCollidedWithPlayer;
	public Action OnAnimationOver;


	public void PickedUp(){
		GetComponent<Collider>().enabled = false;
		gameObject.SetLayerOfChildren(LayerMask.NameToLayer("HandCamera"));
		transform.parent = Camera.main.transform;
		StartCoroutine(PickUpAnimationRoutine());
	}

	IEnumerator PickUpAnimationRoutine()
	{
		var target = new Vector3(0, -0.2f, 0.8f);
		var timer = 0.0f;
		var duration = 0.1f;
		while (timer < duration)
		{
			timer += Time.deltaTime;
			var t = Mathf.Clamp01(timer / duration);
			// Lerping from the current position eases in, and t reaches 1 on the last frame,
			// snapping onto target.
			transform.localPosition = Vector3.Lerp(transform.localPosition, target, t);
			yield return null;
		}
		timer = 0;
		duration = 0.3f;
		while (timer < duration)
		{
			timer += Time.deltaTime;
			transform.localPosition += Vector3.up * Time.deltaTime * 0.04f;
			yield return null;
		}
		// Jump
		var jumpSpeed = 3.0f;
		while(transform.localPosition.y > -1)
		{
			// Speed 3 hits zero after 0.1 s, rising about 0.15 units before falling until local y
			// drops below -1.
			jumpSpeed -= Time.deltaTime * 30.0f;
			transform.localPosition += Vector3.up * jumpSpeed * Time.deltaTime;
			yield return null;
		}
		if (OnAnimationOver != null) OnAnimationOver();
		Destroy(gameObject);
	}

	public void CollidedWithPlayer(){
		if (OnCollidedWithPlayer != null)
			OnCollidedWithPlayer();
	}
}
