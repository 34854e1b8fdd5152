/*
 * Draws a full-screen coloured overlay whose alpha ramps over a set time on a new GameObject made
 * by StartAlphaFade. Update advances the timer, which OnGUI reads to draw.
 */
using System;
using UnityEngine;

public class CameraFade : MonoBehaviour
{
	private Color color;
	private bool isFadeIn;
	private float duration;
	private float timer;
	private Action onFinish;

	public static void StartAlphaFade (Color color, bool isFadeIn, float duration, float delay, Action onFinish)
	{
		CameraFade fade = new GameObject("CameraFade").AddComponent<CameraFade>();
		fade.color = color;
		fade.isFadeIn = isFadeIn;
		fade.duration = duration;
		// Counting up from -delay holds the start alpha through the delay.
		fade.timer = -delay;
		fade.onFinish = onFinish;
	}

	void Update ()
	{
		timer += Time.deltaTime;
		if (timer >= duration && onFinish != null)
		{
			onFinish();
			// Cleared so the callback runs only once, while the overlay keeps drawing at its final
			// alpha.
			onFinish = null;
		}
	}

	void OnGUI ()
	{
		// Fading in goes from opaque to clear.
		float alpha = Mathf.Clamp01(timer / duration);
		// With duration 2 and timer 0.5, alpha is 0.25, so a fade-in draws at 0.75.
		GUI.color = new Color(color.r, color.g, color.b, isFadeIn ? 1 - alpha : alpha);
		GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), Texture2D.whiteTexture);
	}
}
