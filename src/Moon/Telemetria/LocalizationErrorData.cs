/*
 * A record of a localization error: the text id and the language.
 */
namespace Moon.Telemetria
{
    public class LocalizationErrorData : BaseData
    {
        public string Id;
        public string Language;
    }
}
