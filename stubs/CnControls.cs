// Stand-in for the CnControls touch-joystick asset, written from its caller here
// (GeneralInputController): the axes report what the on-screen stick is dragged to.
using System.Collections.Generic;

namespace CnControls
{
    public static class CnInputManager
    {
        private static readonly Dictionary<string, float> axes = new Dictionary<string, float>();

        public static float GetAxis(string axisName)
        {
            return axes.TryGetValue(axisName, out float value) ? value : 0;
        }

        /// <summary>
        /// The host's side: what a stick dragged along this axis reports, from -1 to 1.
        /// </summary>
        public static void SetAxis(string axisName, float value)
        {
            axes[axisName] = value;
        }
    }
}
