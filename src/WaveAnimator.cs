using UnityEngine;

public class WaveAnimator : MonoBehaviour
{
	public Vector3 waveAmount;
	public float speed;
	public float timeOffset;

	private Vector3 orgPosition;
	private Transform trans;
	private float timer;

	// Use this for initialization
	void Start ()
	{
		trans = transform;
		orgPosition = trans.localPosition;
	}
	
	// Update is called once per frame
	void Update ()
	{
		timer += Time.deltaTime;
		// Each axis stays within plus or minus waveAmount of the start position. timeOffset shifts
		// the phase.
		trans.localPosition = orgPosition + waveAmount * Mathf.Sin((timer + timeOffset) * speed);
	}
}
