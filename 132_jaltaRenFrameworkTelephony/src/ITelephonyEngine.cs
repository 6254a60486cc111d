using System.ServiceModel;
using System.ServiceModel.Channels;

namespace jaltaRen.Framework.Telephony
{
    /// <summary>
    /// An interface for defining Telephony engines
    /// </summary>
    public interface ITelephonyEngine : IDeviceContainer
    {
        /// <summary>
        /// Whether the engine is initialized
        /// </summary>
        bool IsInitialized { get; }

        /// <summary>
        /// Initializes the engine
        /// </summary>
        void Initialize();

        /// <summary>
        /// Shutsdown the telephony engine
        /// </summary>
        void Shutdown();
    }
}
