/*
 * Common shape of engine results: a return type, a settable integer result code and a Guid tag.
 */
using System;

namespace jaltaRen.Interfaces.MiTAI
{
    public interface IMiTAIReturn
    {
        MitaiReturnType ReturnType { get; }
        int ReturnCode { get; set; }
        Guid Tag { get; }
    }
}
