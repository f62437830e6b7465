namespace Moon.Telemetria
{
    /// <summary>
    /// A logged error, recorded as an exception is.
    /// </summary>
    public class ErrorData : ExceptionData
    {
    }
}
