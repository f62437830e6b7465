/*
 * A character record plus a menu type given as text.
 */
namespace Moon.Telemetria
{
    public class MenuData : CharacterData
    {
        public string Type;
    }
}
