/*
 * Statistic categories numbered 0 to 6, ACD through Spectrum.
 */
namespace jaltaRen.RDL
{
    public enum StatType
    {
        ACD, NonACD, Out, AgentEvent, QueueEvent, Misc, Spectrum
    }
}
