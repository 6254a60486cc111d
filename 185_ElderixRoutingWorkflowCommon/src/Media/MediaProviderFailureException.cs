using System;
using Elderix.PlatformGateway.Messaging;

namespace Elderix.Routing.Workflow.Common.Media
{
    /// <summary>
    /// A run-time exception thrown when a call is being processed that is caused by some issue brought on by
    /// <see cref="DeviceType.MEDIA_PROVIDER"/>.
    /// </summary>
    /// <remarks>
    /// Media provider exceptions are failures whose root cause appears to be within the Media Provider causing operational issues.
    /// Note the animal this design was modeled after is the <see cref="MediaProviderCallAbandonedException">MediaProviderCallAbandonedException</see>
    /// </remarks>
    public class MediaProviderFailureException : System.ApplicationException
    {

        /// <summary>
        /// This is the base for media-provider failures. Catching this type also catches
        /// MediaProviderAudioFailureException.
        /// </summary>
        public MediaProviderFailureException() :
            base()
        {
        }

        public MediaProviderFailureException(string message) :
            base(message)
        {
        }

        public MediaProviderFailureException(string message, System.Exception innerException) :
            base(message, innerException)
        {
        }

    }
}
