using UnityEngine;

public class SetFrameRate : MonoBehaviour
{
	public int targetFrameRate = 60;

	// Use this for initialization
	void Start ()
	{
		// Applied once at start. Later changes to the field have no effect.
		Application.targetFrameRate = targetFrameRate;
	}
}
