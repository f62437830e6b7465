/*
 * A record of a scene timing: a duration and the Scene-or-Prefab Type.
 */
namespace Moon.Telemetria
{
    public class SceneTimingData : BaseData
    {
        public float Duration;
        public Type Type;
    }
}
