using System;
using UnityEngine;

/// <summary>
/// Drives the car from the controls: the drive buttons' moveCar, handbrake and maxtorque, and the
/// on-screen wheel's x.
/// </summary>
[Serializable]
public class Car_Controller : MonoBehaviour
{
	[NonSerialized]
	public static int maxtorque;

	[NonSerialized]
	public static float currentspeed;

	public SteeringControl steering;

	public virtual void Update()
	{
		if (TouchControl.handbrake)
		{
			this.rigidbody.velocity = new Vector3();
		}
		else
		{
			this.rigidbody.AddRelativeForce(new Vector3(0f, 0f, TouchControl.moveCar * Car_Controller.maxtorque));
			this.transform.Rotate(0f, this.steering.x * 30f * Car_Controller.currentspeed * Time.deltaTime, 0f);
		}
		Car_Controller.currentspeed = this.rigidbody.velocity.magnitude;
	}
}
