/*
 * A character record plus a world position and the real time since startup.
 */
namespace Moon.Telemetria
{
    public class CrashData : CharacterData
    {
        public UnityEngine.Vector3 Position;
        public float RealtimeSinceStartup;
    }
}
