/*
 * Stream kinds in which None is 0, the enum's default value.
 */
namespace jaltaRen.RDL
{
    public enum StreamType
    {
        None, ACD, SMDR
    }
}
