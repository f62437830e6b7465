/*
 * The processor type and system memory size, as GameLaunchData carries them.
 */
namespace Moon.Telemetria
{
    public class SystemInformation
    {
        public string ProcessorType;
        public int SystemMemorySize;
    }
}
