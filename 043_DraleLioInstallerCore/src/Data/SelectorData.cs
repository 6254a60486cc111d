/*
 * Holds a titled list of selectable items, together with a summary, for a selection page.
 */
using DraleLio.Installer.Core.Utilities;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace DraleLio.Installer.Core.Data
{
    public class SelectorData: BaseData
    {
        public List<SelectorItemDetail> ItemDetails { get; set; }
        public string Title { get; set; }
        public string Summary { get; set; }

        /// <summary>
        /// Lists only items whose Selected is true, each written as SelectorName (Identifier), for
        /// example "Reports (rep)". ItemDetails must not be null here, because Where on a null
        /// source throws ArgumentNullException.
        /// </summary>
        public override string ToString()
        {
            StringBuilder retVal = new StringBuilder();
            retVal.AppendLine("The following Selector data has been fetched:");
            retVal.AppendLine("ItemDetails:");
            foreach (var item in ItemDetails.Where(item => item.Selected))
            {
                retVal.AppendLine(string.Format("{0} ({1})", item.SelectorName, item.Identifier));
            }
            retVal.AppendLine(string.Format("Title: {0}", this.Title));
            retVal.AppendLine(string.Format("Summary: {0}", this.Summary));
            return retVal.ToString();
        }
    }
}
