/*
 * Exception that carries a numeric error code and an optional error payload. Http.Deserialize
 * raises it with code 500 when a response body cannot be converted.
 */
using System;
namespace JalreNo {
    public class ApiException : Exception {
        public int ErrorCode { get; set; }
        public object ErrorContent { get; private set; }

        public ApiException() { }

        public ApiException(int errorCode, string message) : base(message) {
            this.ErrorCode = errorCode;
        }

        public ApiException(int errorCode, string message, object errorContent = null)
            : base(message) {
            this.ErrorCode = errorCode;
            this.ErrorContent = errorContent;
        }
    }
}
