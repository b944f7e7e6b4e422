/*
 * Plain field holder for tire effect state; lastMarksIndex and lastParticleTime start at -1.
 */
using UnityEngine;
namespace BRIDAVEX
{
	public class TireFxData
	{
		public TireMarksRenderer lastRenderer;

		public int lastMarksIndex = -1;

		public float marksDelta;

		public TireParticleEmitter lastEmitter;

		public float lastParticleTime = -1f;

		public float slipTime;
	}
}
