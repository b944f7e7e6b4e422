// Replacement of the on-screen steering wheel package; the host turns the wheel.
using System;
using UnityEngine;

public class Steering : MonoBehaviour
{
	float maximumSteeringAngle = 200f;
	public float wheelAngle;

	public float GetClampedValue()
	{
		return Math.Clamp(wheelAngle / maximumSteeringAngle, -1f, 1f);
	}
}
