/*
 * A telemetry record of a bake: guid, path, duration and the Scene-or-Prefab Type.
 */
namespace Moon.Telemetria
{
    public class BakeData : BaseData
    {
        public long Guid;
        public string Path;
        public float Duration;
        public Type Type;
    }
}
