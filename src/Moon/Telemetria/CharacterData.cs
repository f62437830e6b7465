/*
 * The base record for data about a player: character, account, realm and platform names and ids,
 * all kept as strings.
 */
namespace Moon.Telemetria
{
    public class CharacterData : BaseData
    {
        public string CharacterName;
        public string AccountName;
        public string AccountId;
        public string CharacterId;
        public string RealmId;
        public string SteamId;
        public string Platform;
    }
}
