/*
 * Exception type with only a parameterless constructor, thrown by ServiceBusResolver when the
 * runtime service lookup fails.
 */
using System;

namespace jaltaRen.Server.Messaging.Configuration
{
    public class NoMassTransitRuntimeServicesException : Exception
    {
        public NoMassTransitRuntimeServicesException()
        {
        }


    }
}
