// Replacement of the BRIDAVEX vehicle package: a plain kinematic car; no sound or particles here.
using System;
using UnityEngine;

namespace BRIDAVEX
{
	public class VehicleController : MonoBehaviour
	{
		public float steerInput;
		public float throttleInput;
		public float brakeInput;
		float acceleration = 8f;
		float maxSpeed = 20f;
		float brakeForce = 20f;
		float turnRate = 60f;
		float speed;

		/// <summary>
		/// Speeds up by throttle, slows by brake, and turns by steer while it moves.
		/// </summary>
		void FixedUpdate()
		{
			var dt = Time.deltaTime;
			speed = Math.Clamp(speed + throttleInput * acceleration * dt, -maxSpeed / 2, maxSpeed);
			var slow = brakeInput * brakeForce * dt;
			speed = Math.Abs(speed) <= slow ? 0 : speed - Math.Sign(speed) * slow;
			if (speed != 0)
			{
				transform.Rotate(0, steerInput * turnRate * dt * Math.Sign(speed), 0);
				transform.position = transform.position + transform.TransformDirection(Vector3.forward) * speed * dt;
			}
		}
	}

	public class VehicleAudio : MonoBehaviour
	{
	}

	public class TireMarksRenderer : MonoBehaviour
	{
	}

	public class TireParticleEmitter : MonoBehaviour
	{
	}
}
