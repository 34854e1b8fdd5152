/*
 * Cross-fades two sprites forever, one fading in as the other fades out, with each fade taking
 * fadeDuration seconds.
 */
using UnityEngine;

public class FadeBetweenSprites : MonoBehaviour
{
	public SpriteRenderer spriteRenderer1;
	public SpriteRenderer spriteRenderer2;

	public float fadeDuration;

	private Color color1;
	private Color color2;

	private float timer;

	void Start()
	{
		color1 = spriteRenderer1.color;
		color2 = spriteRenderer2.color;
	}

	void Update ()
	{
		timer += Time.deltaTime;
		float alpha = Mathf.PingPong(timer, fadeDuration) / fadeDuration;
		// After scaling by 2 and shifting by -0.5, the clamp holds each end fully on or off. For
		// example, 0.2 gives 0, 0.5 gives 0.5 and 0.8 gives 1.
		alpha *= 2;
		alpha -= 0.5f;
		alpha = Mathf.Clamp01(alpha);

		color1.a = alpha;
		color2.a = 1 - alpha;

		spriteRenderer1.color = color1;
		spriteRenderer2.color = color2;
	}
}
