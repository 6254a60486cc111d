/*
 * Static helpers for reporting pages: building a report list query string, saving and restoring
 * the start and end interval drop-down selections through the Cookies class, and choosing an icon
 * URL for a node family. WriteCookieValuesForStartAndEndIntervals stores the chosen values and
 * SetCookieValuesForStartAndEndIntervals later reselects them, so the lists must contain the same
 * values on both requests.
 */
using System;
using System.Linq;
using System.Web;
using System.Text;
using System.Web.UI.WebControls;
using Microsoft.VisualBasic.CompilerServices;
using jaltaRen.Lookup;

namespace DalvoRia
{
    public class ReportHelper
    {
        public ReportHelper()
        {
        }

        public static string MakeQueryString(int TitleResString, jaltaRen.Lookup.ReportGroupClassifier ReportGroupType, jaltaRen.Lookup.NodeFamilies MediaServerFamilyTypeForReports, jaltaRen.Lookup.NodeFamilies MediaServerFamilyTypeForDevices)
        {
            // sSB and argsb are the same builder. Example: title 316 with enums whose underlying
            // values are 2, 1 and 1 gives
            // ?titleres=316&reportgrouptype=2&mediaserverfamilyreports=1&mediaserverfamilydevices=1,
            // with the leading ? so it can be appended straight to a page path.
            StringBuilder sSB = new StringBuilder();
            StringBuilder argsb = sSB;
            argsb.Append("?");
            argsb.Append("titleres");
            argsb.Append("=");
            argsb.Append(TitleResString.ToString());
            argsb.Append("&");
            argsb.Append("reportgrouptype");
            argsb.Append("=");
            argsb.Append(Convert.ToInt32(ReportGroupType).ToString());
            argsb.Append("&");
            argsb.Append("mediaserverfamilyreports");
            argsb.Append("=");
            argsb.Append(Convert.ToInt32(MediaServerFamilyTypeForReports).ToString());
            argsb.Append("&");
            argsb.Append("mediaserverfamilydevices");
            argsb.Append("=");
            argsb.Append(Convert.ToInt32(MediaServerFamilyTypeForDevices).ToString());
            return sSB.ToString();
        }

        public static void WriteCookieValuesForStartAndEndIntervals(DropDownList MyStartCombo, DropDownList MyEndCombo)
        {
            // Conversions.ToInteger throws InvalidCastException if the selected value is not
            // numeric, and an empty list has no SelectedItem, which gives NullReferenceException.
            Cookies.setCookieReportingStartInterval(Conversions.ToInteger(MyStartCombo.SelectedItem.Value));
            Cookies.setCookieReportingEndInterval(Conversions.ToInteger(MyEndCombo.SelectedItem.Value));
        }

        public static void SetCookieValuesForStartAndEndIntervals(DropDownList MyStartCombo, DropDownList MyEndCombo)
        {
            // The current selection is cleared first because a DropDownList with two selected
            // items throws at render time. If FindByValue finds no item for the stored value it
            // returns null and the next Selected assignment throws, after the old selection has
            // already been cleared.
            MyStartCombo.SelectedItem.Selected = false;
            MyStartCombo.Items.FindByValue(Cookies.GetCookieReportingStartInterval().ToString()).Selected = true;
            MyEndCombo.SelectedItem.Selected = false;
            MyEndCombo.Items.FindByValue(Cookies.GetCookieReportingEndInterval().ToString()).Selected = true;
        }

        public static string GetImageForNodeFamily(int iNodeFamily)
        {
            string sURL;

            // The integer is cast without a range check; values not named below, such as
            // SYSTEMNODEFAMILY, CHATNODEFAMILY or unknown numbers, fall to the default icon.
            NodeFamilies nf = (NodeFamilies)iNodeFamily;

            switch (nf)
            {
                case jaltaRen.Lookup.NodeFamilies.CALLBACKNODEFAMILY:
                    sURL = "/ZENVAFENWeb/images/chatreport.gif";
                    break;
                case jaltaRen.Lookup.NodeFamilies.EMAILNODEFAMILY:
                    sURL = "/ZENVAFENWeb/images/emailreport.gif";
                    break;
                case jaltaRen.Lookup.NodeFamilies.VOICENODEFAMILY:
                    sURL = "/ZENVAFENWeb/images/voicereport.gif";
                    break;
                case jaltaRen.Lookup.NodeFamilies.CVPNODEFAMILY:
                // Both CVP families share one icon.
                case jaltaRen.Lookup.NodeFamilies.LEGACYCVPNODEFAMILY:
                    sURL = "/ZENVAFENWeb/images/6120report.gif";
                    break;
                case jaltaRen.Lookup.NodeFamilies.SIPNODEFAMILY:
                    sURL = "/ZENVAFENWeb/images/adminreport.gif";
                    break;
                case jaltaRen.Lookup.NodeFamilies.MULTIMEDIAFAMILY:
                    sURL = "/ZENVAFENWeb/images/multimediareport.gif";
                    break;
                case jaltaRen.Lookup.NodeFamilies.CUSTOMFAMILY:
                    sURL = "/ZENVAFENWeb/images/customreport.gif";
                    break;
                case jaltaRen.Lookup.NodeFamilies.SOCIALMEDIIA_NODE_FAMILY:
                    sURL = "/ZENVAFENWeb/images/6200report.gif";
                    break;
                case jaltaRen.Lookup.NodeFamilies.WORKFLOWNODEFAMILY:
                    sURL = "/ZENVAFENWeb/images/trafficreport.gif";
                    break;
                case jaltaRen.Lookup.NodeFamilies.VWMNODEFAMILY:
                    sURL = "/ZENVAFENWeb/images/VWM_16x16.png";
                    break;

                default:
                    sURL = "/ZENVAFENWeb/images/flexiblereports.png";
                    break;
            }

            return sURL;
        }

    }
}
