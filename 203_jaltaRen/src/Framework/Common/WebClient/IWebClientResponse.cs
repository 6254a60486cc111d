/*
 * Outcome of an upload: error flag, message text and result string.
 */
namespace jaltaRen.Framework.Common.WebClient
{
    public interface IWebClientResponse
    {
        bool HasErrors { get; set; }
        string ResponseMessage { get; set; }
        string Result { get; set; }
         
    }
}
