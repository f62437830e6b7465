/*
 * A character record plus the player count and a local-win flag.
 */
namespace Moon.Telemetria
{
    public class MatchResultData : CharacterData
    {
        public int PlayerCount;
        public bool LocalWin;
    }
}
