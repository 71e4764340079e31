// Stand-in for the ControlFreak2 touch-input asset: reads the input state that the host sets.
using System.Collections.Generic;
using UnityEngine;

namespace ControlFreak2
{
    public static class CF2Input
    {
        private static readonly Dictionary<string, int> buttons = new Dictionary<string, int>();
        private static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
        private static readonly Dictionary<KeyCode, bool> keys = new Dictionary<KeyCode, bool>();

        public static void PressButton(string name)
        {
            // Unlike touch-driven ControlFreak2, a press here is set by the host and reads as down
            // for one frame only, the next one: pressed at frame 10, GetButtonDown holds only at
            // frame 11.
            buttons[name] = Time.frameCount + 1;
        }

        public static bool GetButtonDown(string name)
        {
            int frame;
            return buttons.TryGetValue(name, out frame) && frame == Time.frameCount;
        }

        public static void SetAxis(string name, float value)
        {
            axes[name] = value;
        }

        public static float GetAxis(string name)
        {
            float value;
            return axes.TryGetValue(name, out value) ? value : 0f;
        }

        public static void SetKey(KeyCode key, bool down)
        {
            keys[key] = down;
        }

        public static bool GetKey(KeyCode key)
        {
            bool down;
            return keys.TryGetValue(key, out down) && down;
        }
    }
}

// Imported by the game's scripts; nothing used.
namespace ControlFreak2.Internal
{
    public static class Unused
    {
    }
}
