/*
 * A character record plus a cause as text and an array of ping values.
 */
namespace Moon.Telemetria
{
    public class DisconnectData : CharacterData
    {
        public string Cause;
        public int[] PingBuffer;
    }
}
