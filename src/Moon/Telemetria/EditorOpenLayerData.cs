/*
 * A record of a layer opening, with a Duration shared through IDurationMeasurement.
 */
namespace Moon.Telemetria
{
    public class EditorOpenLayerData : BaseData, IDurationMeasurement
    {
        public string Layer;
        public float Duration { get; set; }
    }
}
