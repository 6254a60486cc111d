namespace Ccmwa.Common
{
    /// <summary>
    /// The outcome of a service call: whether it worked, a message for the caller, and a value
    /// (1 on success, 0 on failure for the email checks).
    /// </summary>
    public class ResultInfo
    {
        public ResultInfo(bool success, string message, double value)
        {
            Success = success;
            Message = message;
            Value = value;
        }

        public bool Success { get; private set; }
        public string Message { get; private set; }
        public double Value { get; private set; }
    }
}
