/*
 * Rocks the object about its z axis on a sine wave, where speed sets the rate and bopAmount the
 * peak angle in degrees.
 */
using UnityEngine;

public class BopAnimation : MonoBehaviour
{
	public float speed = 5;
	public float bopAmount = 10;

	private float timer;
	private Transform trans;
	private float startRotation;

	void Start ()
	{
		trans = transform;
		// A random phase between 0 and π starts each copy at a different point of its swing.
		timer = Random.Range(0, Mathf.PI);
	}

	void Update ()
	{
		timer += Time.deltaTime * speed;
		Vector3 rotation = trans.rotation.eulerAngles;

		rotation.z = Mathf.Sin(timer) * bopAmount;

		trans.rotation = Quaternion.Euler(rotation);
	}
}
