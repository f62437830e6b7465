/*
 * A startup or loading duration; inside this class, the nested Type hides Moon.Telemetria.Type.
 */
namespace Moon.Telemetria
{
    public class TimingData : BaseData
    {
        public enum Type
        {
            Startup,
            Loading
        }

        public Type TimingType;
        public float Duration;
    }
}
