/*
 * Lets records of different types expose one settable float Duration.
 */
namespace Moon.Telemetria
{
    public interface IDurationMeasurement
    {
        float Duration { get; set; }
    }
}
