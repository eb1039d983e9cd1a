// Stand-in for the standard assets' cross-platform input: virtual axes over the engine's Input.
using System.Collections.Generic;
using UnityEngine;

namespace UnityStandardAssets.CrossPlatformInput
{
	public static class CrossPlatformInputManager
	{
		internal static Dictionary<string, VirtualAxis> axes = new Dictionary<string, VirtualAxis>();

		public static bool AxisExists(string name) => axes.ContainsKey(name);

		public static void RegisterVirtualAxis(VirtualAxis axis) => axes.TryAdd(axis.name, axis);

		public static VirtualAxis VirtualAxisReference(string name) => axes[name];

		public static void SetAxis(string name, float value)
		{
			if (!AxisExists(name)) RegisterVirtualAxis(new VirtualAxis(name));
			axes[name].Update(value);
		}

		// An axis or button that no virtual one holds reads the engine's Input.
		public static float GetAxis(string name) => axes.TryGetValue(name, out VirtualAxis axis) ? axis.value : Input.GetAxis(name);

		public static bool GetButtonDown(string name) => Input.GetButtonDown(name);

		public class VirtualAxis
		{
			internal string name;
			internal float value;

			public VirtualAxis(string name) { this.name = name; }

			public void Update(float value) { this.value = value; }
		}
	}
}
