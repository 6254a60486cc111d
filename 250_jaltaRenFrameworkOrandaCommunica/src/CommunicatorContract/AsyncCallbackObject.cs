/*
 * Carries an asynchronous call's outcome: a success flag, an untyped result object and an error
 * message, set one by one or together through the three-argument constructor.
 */
namespace jaltaRen.Framework.Oranda.Communications.CommunicatorContract
{
    public class AsyncCallbackObject
    {
        public bool isSuccess { get; set; }

        public object Data { get; set; }

        public string ErrorMessage { get; set; }

        public AsyncCallbackObject() { }

        public AsyncCallbackObject(bool isSuccess, object Data, string ErrorMessage)
        {
            this.isSuccess = isSuccess;
            this.Data = Data;
            this.ErrorMessage = ErrorMessage;
        }
    }
}
