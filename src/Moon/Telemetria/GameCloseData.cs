/*
 * A record of the game closing, carrying the session duration as a float.
 */
namespace Moon.Telemetria
{
    public class GameCloseData : BaseData
    {
        public float SessionDuration;
    }
}
