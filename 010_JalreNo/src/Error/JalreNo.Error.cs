/*
 * Exception for timeouts, its optional message passed to Exception.
 */
using System;

namespace JalreNo.Error {
    public class TimeoutError : Exception {
        public TimeoutError(string message = null) : base(message) {}
    }
}
