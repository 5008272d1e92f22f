/*
 * Turns touches on 3D button colliders into drive commands. Each touch is raycast from cam1. A
 * Began hit on "FWD", "RVE" or "stop" latches one of three flags. From that latch it writes
 * TouchControl.moveCar, TouchControl.handbrake and Car_Controller.maxtorque. It also sets
 * controle_active from what the touch hit, and turns the Arrow needle from
 * Car_Controller.currentspeed.
 */
using System;
using UnityEngine;

[Serializable]
public class RayCastController : MonoBehaviour
{
	public bool FWD_buttn;

	public bool stop_buttn;

	public bool RVE_buttn;

	public Camera cam1;

	public Transform Arrow;

	public Rigidbody boat;

	public virtual void Awake()
	{
		Input.multiTouchEnabled = true;
	}

	public virtual void Start()
	{
		this.stop_buttn = true;
		this.FWD_buttn = false;
		this.RVE_buttn = false;
		TouchControl.controle_active = false;
	}

	public virtual void Update()
	{
		Ray ray;
		RaycastHit raycastHit;
		Touch[] touches = Input.touches;
		// Only touches whose ray hits a collider within 100 units are handled. A touch on empty
		// space changes nothing, not even controle_active.
		for (int num = 0; num < touches.Length; num++)
		{
			ray = this.cam1.camera.ScreenPointToRay(touches[num].position);
			if (Physics.Raycast(ray, out raycastHit, 100f))
			{
				// Only a Began touch changes the flags, and exactly one stays set. The chosen gear
				// holds after the finger lifts.
				if (touches[num].phase == TouchPhase.Began)
				{
					if (raycastHit.collider.name == "FWD")
					{
						this.FWD_buttn = true;
						this.RVE_buttn = false;
						this.stop_buttn = false;
					}
					if (raycastHit.collider.name == "RVE")
					{
						this.RVE_buttn = true;
						this.stop_buttn = false;
						this.FWD_buttn = false;
					}
					if (raycastHit.collider.name == "stop")
					{
						this.RVE_buttn = false;
						this.stop_buttn = true;
						this.FWD_buttn = false;
					}
				}
				// A held finger (Moved or Stationary) gets more torque than other phases: forward
				// 60 against 45, reverse 62 against 48. This runs for any touch that hits any
				// collider, not only the button.
				if (this.FWD_buttn)
				{
					TouchControl.handbrake = false;
					TouchControl.moveCar = 1;
					if (touches[num].phase == TouchPhase.Moved || touches[num].phase == TouchPhase.Stationary)
					{
						Car_Controller.maxtorque = 60;
					}
					else
					{
						Car_Controller.maxtorque = 45;
					}
				}
				if (this.RVE_buttn)
				{
					TouchControl.handbrake = false;
					TouchControl.moveCar = -1;
					if (touches[num].phase == TouchPhase.Moved || touches[num].phase == TouchPhase.Stationary)
					{
						Car_Controller.maxtorque = 62;
					}
					else
					{
						Car_Controller.maxtorque = 48;
					}
				}
				if (this.stop_buttn)
				{
					TouchControl.moveCar = 0;
					TouchControl.handbrake = true;
				}
				// All five touch phases are listed, so this holds for every hit. With several
				// touches, the last hitting touch in the array decides controle_active.
				if (touches[num].phase == TouchPhase.Began || touches[num].phase == TouchPhase.Moved || touches[num].phase == TouchPhase.Stationary || touches[num].phase == TouchPhase.Ended || touches[num].phase == TouchPhase.Canceled)
				{
					if (raycastHit.collider.name == "FWD" || raycastHit.collider.name == "RVE" || raycastHit.collider.name == "stop" || raycastHit.collider.name == "wheel_controller")
					{
						TouchControl.controle_active = true;
					}
					else
					{
						TouchControl.controle_active = false;
					}
				}
			}
		}
		// The needle is at 180 degrees at speed 0 and turns 118 degrees per 2.5 units of speed.
		// Speed 2.5 gives 62 degrees.
		float needleAngle = 180f - Car_Controller.currentspeed / 2.5f * 118f;
		Vector3 vector = this.Arrow.localEulerAngles;
		vector.y = needleAngle;
		this.Arrow.localEulerAngles = vector;
	}
}
