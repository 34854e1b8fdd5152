using UnityEngine;

public class Fader : SpriteFadeToScene
{
	/// <summary>
	/// Touches are cancelled before the base fade begins.
	/// </summary>
	public override void FadeTo (string levelName, bool fadeInNextScene = true)
	{
		// Cancel any touches for the duration of the transition.
		if (TouchControls.instance)
		{
			TouchControls.instance.CancelAllTouches(true);
		}
		
		base.FadeTo(levelName, fadeInNextScene);
	}
}
