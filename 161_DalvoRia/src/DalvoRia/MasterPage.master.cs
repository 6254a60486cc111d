/*
 * Code-behind for the shared page layout: it exposes the layout's controls and lets content pages
 * set header text through write-only properties. Each setter passes its value on to the pageheader
 * control, so that control must already be assigned when a setter runs.
 */
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;

namespace DalvoRia
{
    public class MasterPage : System.Web.UI.MasterPage
    {
        protected virtual System.Web.UI.HtmlControls.HtmlTitle titlePage { get; set; }

        protected virtual System.Web.UI.WebControls.ContentPlaceHolder head { get; set; }

        protected virtual System.Web.UI.ScriptManager ScriptManager1 { get; set; }

        protected virtual pageheader pageheader { get; set; }

        protected virtual System.Web.UI.WebControls.ContentPlaceHolder bodyContent { get; set; }

        protected virtual System.Web.UI.HtmlControls.HtmlGenericControl spnCopyright { get; set; }

        protected virtual System.Web.UI.HtmlControls.HtmlForm form1 { get; set; }

        protected virtual System.Web.UI.WebControls.ContentPlaceHolder extraScriptsPlaceholder { get; set; }

        /// <summary>
        /// Casts the context profile to DefaultProfile; a different profile type would make this
        /// cast throw InvalidCastException.
        /// </summary>
        protected global::System.Web.Profile.DefaultProfile Profile
        {
            get
            {
                return ((global::System.Web.Profile.DefaultProfile)(this.Context.Profile));
            }
        }

        protected global::ASP.global_asax ApplicationInstance
        {
            get
            {
                return ((global::ASP.global_asax)(this.Context.ApplicationInstance));
            }
        }

        public string PageheaderControlTitle
        {
            set
            {
                pageheader.PageTitleResourceKey = value;
            }
        }

        public string PageheaderControlSectionName
        {
            set
            {
                pageheader.SectionTitleResourceKey = value;
            }
        }

        /// <summary>
        /// RightHandText and SetScheduleNameToUI write the same header property, so whichever is
        /// set last wins.
        /// </summary>
        public string RightHandText
        {
            set
            {
                pageheader.RightHandHeadingText = value;
            }
        }

        public string SetScheduleNameToUI
        {
            set
            {
                // For a value "Week 1", the heading becomes the bold resource-381 text, then
                // "&nbsp;", then "Week 1".
                this.pageheader.RightHandHeadingText = ClientCodeHelper.HTMLBold(ResourceHelper.getResString(381)) + "&nbsp;" + value;
            }
        }
    }
}
