/*
 * A telemetry record that carries one event name as text.
 */
namespace Moon.Telemetria
{
    public class EditorEventData : BaseData
    {
        public string EventName;
    }
}
