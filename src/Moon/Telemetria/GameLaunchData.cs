/*
 * A launch record holding a SystemInformation with the processor type and memory size.
 */
namespace Moon.Telemetria
{
    public class GameLaunchData : BaseData
    {
        public SystemInformation SystemInformation;
    }
}
