/*
 * A telemetry record holding a realm id and an area as text.
 */
namespace Moon.Telemetria
{
    public class WhisperData : BaseData
    {
        public string RealmId;
        public string Area;
    }
}
