/*
 * A telemetry record naming a command, written as one JSON line.
 */
namespace Moon.Telemetria
{
    public class AsyncWatchdogCommandData : BaseData
    {
        public string CommandName;
    }
}
