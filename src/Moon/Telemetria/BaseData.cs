/*
 * The root of every telemetry record; Telemetria queues, writes and pools these by type.
 */
namespace Moon.Telemetria
{
    public abstract class BaseData
    {
    }
}
