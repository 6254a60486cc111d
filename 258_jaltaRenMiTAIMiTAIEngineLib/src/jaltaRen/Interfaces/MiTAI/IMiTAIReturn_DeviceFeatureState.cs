/*
 * Result that also reports whether the device has do-not-disturb set.
 */
using System;
namespace jaltaRen.Interfaces.MiTAI
{
    public interface IMiTAIReturn_DeviceFeatureState : IMiTAIReturn
    {
        Boolean IsDND { get; }

    }
}
