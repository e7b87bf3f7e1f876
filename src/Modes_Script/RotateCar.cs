/*
 * Rotates the object every frame by xSpeed, ySpeed and zSpeed degrees per second about its local
 * axes.
 */
using UnityEngine;

public class RotateCar : MonoBehaviour
{
	public float xSpeed;

	public float ySpeed;

	public float zSpeed;

	private void Start()
	{
	}

	private void Update()
	{
		base.transform.Rotate(Time.deltaTime * this.xSpeed, Time.deltaTime * this.ySpeed, Time.deltaTime * this.zSpeed);
	}
}
