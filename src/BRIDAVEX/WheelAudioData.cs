/*
 * Plain mutable holder of two public floats, both starting at zero.
 */
using UnityEngine;

namespace BRIDAVEX
{
	public class WheelAudioData
	{
		public WheelAudioData()
		{
		}

		public float lastDownforce;

		public float lastWheelBumpTime;
	}
}
