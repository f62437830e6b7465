/*
 * A telemetry record that carries one window name as text.
 */
namespace Moon.Telemetria
{
    public class EditorWindowData : BaseData
    {
        public string WindowName;
    }
}
