/*
 * Exception subclass that adds no state; both constructors forward the message, and optionally an
 * inner exception, to Exception.
 */
using System;

namespace jaltaRen.Routing.Multimedia.MediaProviders
{
    public class MissingMediaServerException : Exception
    {
        public MissingMediaServerException(string message) : base(message) { }
        public MissingMediaServerException(string message, Exception exception) : base(message, exception) {}
    }
}
