// Plain stand-in for the Standard Assets' cross-platform input (UnityStandardAssets.CrossPlatformInput):
// an axis holds the value last set on it, as a touch joystick would set it.
using System.Collections.Generic;

namespace UnityStandardAssets.CrossPlatformInput
{
    public static class CrossPlatformInputManager
    {
        static readonly Dictionary<string, float> axes = new Dictionary<string, float>();

        public static float GetAxis(string name) => axes.TryGetValue(name, out var value) ? value : 0f;

        public static void SetAxis(string name, float value) => axes[name] = value;
    }
}
