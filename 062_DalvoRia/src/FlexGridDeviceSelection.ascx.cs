/*
 * A partial ASP.NET user control that holds server-side references to a set of paired anchor and
 * tab elements, iframe and div containers, and two GridViews for agent and extension rows. The
 * gridAgent and gridExtension setters move their row, sorting and, for extensions, init handlers
 * from any grid they held before to the newly assigned one. The constructor hooks the control's
 * Load and PreRender events before any lifecycle step runs. It also fills mGridDeviceTypeLinks
 * with thirty anchor IDs and sets m_index to zero.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Collections.Generic;


namespace DalvoRia
{
    public partial class usercontrols_FlexGridDeviceSelection : System.Web.UI.UserControl
    {
        /// <summary>
        /// Each anchor property is paired with the HtmlGenericControl declared right after it,
        /// named with a "tab" prefix; aemployeeBusObj pairs with tabemployee_BusObject.
        /// </summary>
        protected virtual HtmlAnchor ana { get; set; }
        protected virtual HtmlGenericControl naTab { get; set; }
        protected virtual HtmlAnchor aagent { get; set; }
        protected virtual HtmlGenericControl tabagent { get; set; }
        protected virtual HtmlAnchor aextension { get; set; }
        protected virtual HtmlGenericControl tabextension { get; set; }
        protected virtual HtmlAnchor aemployee { get; set; }
        protected virtual HtmlGenericControl tabemployee { get; set; }
        protected virtual HtmlAnchor aqueue { get; set; }
        protected virtual HtmlGenericControl tabqueue { get; set; }
        protected virtual HtmlAnchor atrunk { get; set; }
        protected virtual HtmlGenericControl tabtrunk { get; set; }
        protected virtual HtmlAnchor adnis { get; set; }
        protected virtual HtmlGenericControl tabdnis { get; set; }
        protected virtual HtmlAnchor aagentGroup { get; set; }
        protected virtual HtmlGenericControl tabagentGroup { get; set; }
        protected virtual HtmlAnchor aextensionGroup { get; set; }
        protected virtual HtmlGenericControl tabextensionGroup { get; set; }
        protected virtual HtmlAnchor aemployeeGroup { get; set; }
        protected virtual HtmlGenericControl tabemployeeGroup { get; set; }
        protected virtual HtmlAnchor aqueueGroup { get; set; }
        protected virtual HtmlGenericControl tabqueueGroup { get; set; }
        protected virtual HtmlAnchor atrunkGroup { get; set; }
        protected virtual HtmlGenericControl tabtrunkGroup { get; set; }
        protected virtual HtmlAnchor adnisGroup { get; set; }
        protected virtual HtmlGenericControl tabdnisGroup { get; set; }
        protected virtual HtmlAnchor amakeBusy { get; set; }
        protected virtual HtmlGenericControl tabmakeBusy { get; set; }
        protected virtual HtmlAnchor aaccountCodes { get; set; }
        protected virtual HtmlGenericControl tabaccountCodes { get; set; }
        protected virtual HtmlAnchor aani { get; set; }
        protected virtual HtmlGenericControl tabani { get; set; }
        protected virtual HtmlAnchor aphoneNumber { get; set; }
        protected virtual HtmlGenericControl tabphoneNumber { get; set; }
        protected virtual HtmlAnchor aphoneNumberGroup { get; set; }
        protected virtual HtmlGenericControl tabphoneNumberGroup { get; set; }
        protected virtual HtmlAnchor adivision { get; set; }
        protected virtual HtmlGenericControl tabdivision { get; set; }
        protected virtual HtmlAnchor anode { get; set; }
        protected virtual HtmlGenericControl tabnode { get; set; }
        protected virtual HtmlAnchor asite { get; set; }
        protected virtual HtmlGenericControl tabsite { get; set; }
        protected virtual HtmlAnchor asubscriber { get; set; }
        protected virtual HtmlGenericControl tabsubscriber { get; set; }
        protected virtual HtmlAnchor asubscriberGroup { get; set; }
        protected virtual HtmlGenericControl tabsubscriberGroup { get; set; }
        protected virtual HtmlAnchor asupervisor { get; set; }
        protected virtual HtmlGenericControl tabsupervisor { get; set; }
        protected virtual HtmlAnchor aemployeeBusObj { get; set; }
        protected virtual HtmlGenericControl tabemployee_BusObject { get; set; }
        protected virtual HtmlAnchor aextnDivision { get; set; }
        protected virtual HtmlGenericControl tabextnDivision { get; set; }
        protected virtual HtmlAnchor aschedules { get; set; }
        protected virtual HtmlGenericControl tabschedules { get; set; }
        protected virtual HtmlAnchor aport { get; set; }
        protected virtual HtmlGenericControl tabport { get; set; }
        protected virtual HtmlAnchor ahuntGroup { get; set; }
        protected virtual HtmlGenericControl tabhuntGroup { get; set; }
        protected virtual HtmlAnchor acallflow { get; set; }
        protected virtual HtmlGenericControl tabcallflow { get; set; }
        protected virtual HtmlAnchor ateam { get; set; }
        protected virtual HtmlGenericControl tabteam { get; set; }

        /// <summary>
        /// The iframe, div and inner container for the "na" entry come first, then matching groups
        /// for agent, extension and employee; only agent and extension also get a GridView.
        /// </summary>
        protected virtual HtmlIframe iframena { get; set; }
        protected virtual HtmlGenericControl divna { get; set; }
        protected virtual HtmlGenericControl na { get; set; }
        protected virtual HtmlIframe iframeAgent { get; set; }
        protected virtual HtmlGenericControl divAgent { get; set; }
        /// <summary>
        /// Setting this property detaches gridAgent_RowDataBound and gridAgent_Sorting from the old
        /// grid, stores the new value in _gridAgent, and attaches both handlers to the new grid, so
        /// a handler never stays wired to a grid that was replaced.
        /// </summary>
        protected virtual GridView gridAgent
        {
            get
            {
                return _gridAgent;
            }

            set
            {
                // New delegate instances are built on each set, but -= still removes the earlier
                // subscriptions because C# delegates compare equal when their target and method
                // match.
                GridViewRowEventHandler _GridAgent_RowDataBound = new GridViewRowEventHandler(gridAgent_RowDataBound);
                GridViewSortEventHandler _GridAgent_Sorting = new GridViewSortEventHandler(gridAgent_Sorting);
                // The null check skips detaching on the first assignment, when no grid has been
                // stored yet.
                if (_gridAgent != null)
                {
                    _gridAgent.RowDataBound -= _GridAgent_RowDataBound;
                    _gridAgent.Sorting -= _GridAgent_Sorting;
                }

                _gridAgent = value;
                // Assigning null clears the grid without wiring anything, so handlers are only
                // attached to a real instance.
                if (_gridAgent != null)
                {
                    _gridAgent.RowDataBound += _GridAgent_RowDataBound;
                    _gridAgent.Sorting += _GridAgent_Sorting;
                }
            }
        }

        protected virtual HtmlGenericControl agent { get; set; }
        protected virtual HtmlIframe iframeExtension { get; set; }
        protected virtual HtmlGenericControl divExtension { get; set; }
        /// <summary>
        /// This follows the same detach, store and reattach steps as gridAgent, with a third
        /// handler for the grid's Init event.
        /// </summary>
        protected virtual GridView gridExtension
        {
            get
            {
                return _gridExtension;
            }

            set
            {
                // Init is an early lifecycle event, so gridExtension_Init only runs for this grid
                // if the grid is assigned before its Init fires.
                EventHandler _GridExtension_Init = new EventHandler(gridExtension_Init);
                GridViewSortEventHandler _GridExtension_Sorting = new GridViewSortEventHandler(gridExtension_Sorting);
                GridViewRowEventHandler _GridExtension_RowDataBound = new GridViewRowEventHandler(gridExtension_RowDataBound);
                // All three handlers are removed from the previous grid before the field is
                // overwritten, so events from it no longer reach this control.
                if (_gridExtension != null)
                {
                    _gridExtension.Init -= _GridExtension_Init;
                    _gridExtension.Sorting -= _GridExtension_Sorting;
                    _gridExtension.RowDataBound -= _GridExtension_RowDataBound;
                }

                _gridExtension = value;
                if (_gridExtension != null)
                {
                    _gridExtension.Init += _GridExtension_Init;
                    _gridExtension.Sorting += _GridExtension_Sorting;
                    _gridExtension.RowDataBound += _GridExtension_RowDataBound;
                }
            }
        }

        protected virtual HtmlGenericControl extension { get; set; }
        protected virtual HtmlIframe iframeEmployee { get; set; }
        protected virtual HtmlGenericControl divEmployee { get; set; }

        /// <summary>
        /// Subscribing in the constructor ensures Page_Load and Page_PreRender are attached before
        /// the control takes part in the page lifecycle, whatever the page does later.
        /// </summary>
        public usercontrols_FlexGridDeviceSelection()
        {
            // The handler names say Page, but they are attached to this control's own PreRender
            // and Load events, not to the hosting page's.
            this.PreRender += new EventHandler(Page_PreRender);
            this.Load += new EventHandler(Page_Load);
            // The array holds exactly thirty slots, one per entry filled below, and lists the
            // anchor IDs in the same order the anchor properties are declared, leaving out ana.
            var d = new string[30];
            d[0] = "aagent";
            d[1] = "aextension";
            d[2] = "aemployee";
            d[3] = "aqueue";
            d[4] = "atrunk";
            d[5] = "adnis";
            d[6] = "aagentGroup";
            d[7] = "aextensionGroup";
            d[8] = "aemployeeGroup";
            d[9] = "aqueueGroup";
            d[10] = "atrunkGroup";
            d[11] = "adnisGroup";
            d[12] = "amakeBusy";
            d[13] = "aaccountCodes";
            d[14] = "aani";
            d[15] = "aphoneNumber";
            d[16] = "aphoneNumberGroup";
            d[17] = "adivision";
            d[18] = "anode";
            d[19] = "asite";
            d[20] = "asubscriber";
            d[21] = "asubscriberGroup";
            d[22] = "asupervisor";
            d[23] = "aemployeeBusObj";
            d[24] = "aextnDivision";
            d[25] = "aschedules";
            d[26] = "aport";
            d[27] = "ahuntGroup";
            d[28] = "acallflow";
            d[29] = "ateam";
            // Building the list from the filled array means every index from 0 to 29 holds an ID;
            // for example, index 6 gives "aagentGroup" and index 29 gives "ateam".
            mGridDeviceTypeLinks = new List<string>(d);
            // m_index is set to 0 when the control is constructed.
            m_index = 0;
        }
    }
}
