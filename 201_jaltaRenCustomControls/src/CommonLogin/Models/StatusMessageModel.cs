/*
 * Holds one status message and whether it reports an error.
 */
namespace jaltaRen.CustomControls.CommonLogin.Models
{
    public class StatusMessageModel
    {
        public bool HasError {get;set;}
        public string Message {get;set;}
    }
}
