/*
 * Spins about x at the inspector speed, in degrees per second.
 */
using UnityEngine;

public class RotateObjectMenu : MonoBehaviour
{
	public float speed;

	private void Start()
	{
	}

	private void Update()
	{
		base.transform.Rotate(Time.deltaTime * this.speed, 0f, 0f);
	}
}
