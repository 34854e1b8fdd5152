/*
 * Fades the SpriteRenderer's alpha up over duration, loads a scene, then fades it back down and
 * destroys the object. With fadeInNextScene the object survives the load, so the fade-out runs in
 * the new scene; otherwise the load ends the object and its routine.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;

public class SpriteFadeToScene : MonoBehaviour
{
	public float duration = 0.5f;

	public virtual void FadeTo (string levelName, bool fadeInNextScene = true)
	{
		if (fadeInNextScene)
		{
			DontDestroyOnLoad(gameObject);
		}
		StartCoroutine(FadeRoutine(levelName));
	}

	IEnumerator FadeRoutine (string levelName)
	{
		SpriteRenderer sprite = GetComponent<SpriteRenderer>();
		Color color = sprite.color;
		// Alpha rises in frame-sized steps: duration 0.5 at 60 fps takes 30 frames, the last at
		// about 29/30, so it doesn't quite reach 1.
		for (float timer = 0; timer < duration; timer += Time.deltaTime)
		{
			color.a = timer / duration;
			sprite.color = color;
			yield return null;
		}
		SceneManager.LoadScene(levelName);
		// Waits one frame so the new scene is in place before the fade-out.
		yield return null;
		for (float timer = duration; timer > 0; timer -= Time.deltaTime)
		{
			color.a = timer / duration;
			sprite.color = color;
			yield return null;
		}
		Destroy(gameObject);
	}
}
