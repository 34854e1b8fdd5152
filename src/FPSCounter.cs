using UnityEngine;
using System.Collections;      

public class FPSCounter : MonoBehaviour
{
	public Rect startRect = new Rect(10f, 10f, 75f, 10f); // The rect the labels are displayed at.
	public bool updateColor = true; // Do you want the color to change if the FPS gets low
	public bool allowDrag = true;
	public float frequency = 0.5F; // The update frequency of the fps
	public int nbDecimal = 1; // How many decimal do you want to display

	private float accum = 0.0f; // FPS accumulated over the interval
	private float fixedAccum = 0.0f;
	private int frames = 0; // Frames drawn over the interval
	private int fixedFrames = 0;
	private Color color = Color.white; // The color of the GUI, depending of the FPS ( R <= 10, Y < 30, G >= 30 )
	private GUIStyle style; // The style the text will be displayed at.
	private string sFPS = string.Empty;
	private string sFFPS;
	private Color fixedColor;
	private string sMS;

	void Start()
	{
		StartCoroutine(FPS());
	}

	void Update()
	{
		// Each frame adds its instant rate, scaled by timeScale. A deltaTime of 0.02 at timeScale
		// 1 adds 50.
		accum += Time.timeScale / Time.deltaTime;
		++frames;
	}

	void FixedUpdate()
	{
		// fixedDeltaTime is constant, so this reflects the configured physics rate, e.g. 0.02
		// gives 50.
		fixedAccum += Time.timeScale / Time.fixedDeltaTime;
		++fixedFrames;
	}

	IEnumerator FPS()
	{
		// Infinite loop executed every "frequency" secondes.
		while (true)
		{
			// Update the FPS
			float fps = accum / frames;
			// The inverse of the average rate, in milliseconds: 50 fps gives 20.0 ms.
			sMS = (frames / accum * 1000).ToString("f1");
			// The clamp keeps the format between f0 and f10.
			sFPS = fps.ToString("f" + Mathf.Clamp(nbDecimal, 0, 10));

			float ffps = fixedAccum / fixedFrames;
			sFFPS = ffps.ToString("f" + Mathf.Clamp(nbDecimal, 0, 10));

			color = (fps >= 30) ? Color.green : ((fps > 10) ? Color.yellow : Color.red);
			accum = 0.0f;
			frames = 0;

			fixedColor = (ffps >= 30) ? Color.green : ((ffps > 10) ? Color.yellow : Color.red);
			fixedAccum = 0f;
			fixedFrames = 0;

			// Counters were reset above, so each reading covers only the last interval.
			yield return new WaitForSeconds(frequency);
		}
	}

	void OnGUI()
	{
		// Create the label style, set the color and the alignement
		if (style == null)
		{
			style = new GUIStyle();
			style.normal.textColor = Color.white;
			style.alignment = TextAnchor.UpperLeft;
		}

		GUI.color = updateColor ? color : Color.white;
		GUI.Label(startRect, sFPS + " FPS " + sMS + " ms", style);

		GUI.color = updateColor ? fixedColor : Color.white;
		// The fixed-rate label is drawn 20 pixels below the first.
		GUI.Label(new Rect(startRect.x, startRect.y + 20, startRect.width, startRect.height), sFFPS + " Fixed Q: " + QualitySettings.GetQualityLevel(), style);
	}
}
