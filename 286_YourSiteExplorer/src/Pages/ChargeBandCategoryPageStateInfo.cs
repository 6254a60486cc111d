/*
 * Holds per-page view state: a basic-view flag that starts true and that ResetState sets back to
 * true.
 */
using System;
using jaltaRen.Framework.Common.Interfaces;

namespace YourSiteExplorer.Pages
{
    public class ChargeBandCategoryPageStateInfo : IPageStateInfo, IUniqueID
    {
        public ChargeBandCategoryPageStateInfo()
        {
            IsBasicViewChecked = true;
        }

        public bool IsBasicViewChecked { get; set; }

        public void ResetState()
        {
            IsBasicViewChecked = true;
        }

        /// <summary>
        /// Every instance reports Guid.Empty, so all instances share one ID.
        /// </summary>
        public Guid ID { get { return Guid.Empty; } }
    }
}
