/*
 * Holds a settable config provider and sets a preferred agent on a new mail for a given case
 * number.
 */
using jaltaRen.Storage.Common.Models;

namespace jaltaRen.MCC.Server.Common.Models
{
    public interface IStore
    {
        IConfigProvider ConfigProvider { get; set; }

        void SetPreferredAgent(INewMail newMailMessage, string caseNumber);
    }
}
