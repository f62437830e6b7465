/*
 * A telemetry record holding a realm id and a backup area as text.
 */
namespace Moon.Telemetria
{
    public class BackupData : BaseData
    {
        public string RealmId;
        public string BackupArea;
    }
}
