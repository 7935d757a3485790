// A plain stand-in for the Unity engine, written from what the scripts call: keys, held as the host part says.
using System.Collections.Generic;

namespace UnityEngine
{
    public enum KeyCode { Tab, Alpha0, A, D, E, Q, S, W, Mouse0 }

    public static class Input
    {
        static HashSet<KeyCode> now = new HashSet<KeyCode>(), before = new HashSet<KeyCode>();

        // Down and up come from the change since the last frame.
        internal static void Hold(IEnumerable<KeyCode> held)
        {
            before = now;
            now = new HashSet<KeyCode>(held);
        }

        public static bool GetKey(KeyCode key) => now.Contains(key);
        public static bool GetKeyDown(KeyCode key) => now.Contains(key) && !before.Contains(key);
        public static bool GetKeyUp(KeyCode key) => !now.Contains(key) && before.Contains(key);
    }
}
