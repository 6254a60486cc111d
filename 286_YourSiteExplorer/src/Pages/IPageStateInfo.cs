/*
 * Uniquely identified page state that can be reset.
 */
using jaltaRen.Framework.Common.Interfaces;
using System.Xml.Serialization;

namespace YourSiteExplorer.Pages
{
    public interface IPageStateInfo : IUniqueID
    {
        void ResetState();
    }
}
