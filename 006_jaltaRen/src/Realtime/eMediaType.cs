/*
 * Byte-sized media kinds; here Voice is 0, but in MediaType it is 4.
 */
namespace jaltaRen.Realtime
{
    public enum eMediaType : byte
    {
        Voice = 0,
        Email = 1,
        Chat = 2,
        OpenMedia = 3,
        Sms = 4,
    }
}
