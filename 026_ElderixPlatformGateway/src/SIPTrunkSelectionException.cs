/*
 * Exception for trunk selection failures; it carries only a message.
 */
using System;

namespace Elderix.PlatformGateway
{
    class SIPTrunkSelectionException : Exception
    {
        public SIPTrunkSelectionException(String message)
            : base(message)
        {
        }

    }
}
