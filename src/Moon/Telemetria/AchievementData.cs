/*
 * A telemetry record with only the character and account fields it inherits.
 */
namespace Moon.Telemetria
{
    public class AchievementData : CharacterData
    {
    }
}
