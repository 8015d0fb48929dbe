// Stand-in for the engine's UnityEngine.Handheld on this device: Vibrate counts the vibrations.
namespace UnityEngine
{
    public static class Handheld
    {
        /// <summary>How often the device vibrated (read by tests).</summary>
        public static int VibrateCount;

        public static void Vibrate() { VibrateCount++; }
    }
}
