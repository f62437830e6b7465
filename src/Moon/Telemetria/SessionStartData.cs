/*
 * A character record plus session flags, where a null OnlineRealm leaves that flag unknown.
 */
namespace Moon.Telemetria
{
    public class SessionStartData : CharacterData
    {
        public bool? OnlineRealm;
        public bool OnlineSession;
        public bool IsOwner;
    }
}
