/*
 * A record of a layer closing, with a Duration shared through IDurationMeasurement.
 */
namespace Moon.Telemetria
{
    public class EditorCloseLayerData : BaseData, IDurationMeasurement
    {
        public string Layer;
        public float Duration { get; set; }
    }
}
