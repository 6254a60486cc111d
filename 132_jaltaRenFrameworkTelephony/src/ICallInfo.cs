/*
 * Declares settable caller and call attributes: ANI, DNIS, redirection, caller name and language.
 */
namespace jaltaRen.Framework.Telephony
{
    public interface ICallInfo
    {
        string ANI { get; set; }
        string DNIS { get; set; }
        string Redirection { get; set; }
        string CallerName { get; set; }
        string CallLanguage { get; set; }
    }
}
