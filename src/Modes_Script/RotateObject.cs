/*
 * Spins about x at 500 degrees per second, because Start overwrites any inspector speed.
 */
using UnityEngine;

public class RotateObject : MonoBehaviour
{
	public float speed;

	private void Start()
	{
		this.speed = 500f;
	}

	private void Update()
	{
		base.transform.Rotate(Time.deltaTime * this.speed, 0f, 0f);
	}
}
