/*
 * A record of a log message, its stack trace and a count; ErrorData extends it.
 */
namespace Moon.Telemetria
{
    public class ExceptionData : BaseData
    {
        public string LogString;
        public string StackTrace;
        public int Count;
    }
}
