using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Caching;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using jaltaRen.Configuration.EnterpriseServices;
using jaltaRen.Lookup.Translation;
using jaltaRen.Security;
using jaltaRen.Security.Business;
using Resources;
using jaltaRen.Configuration;
using jaltaRen.Common;
namespace DalvoRia
{
    // Moved from SecurityHelper.cs: these members read RealTimeMonitorTypes.RealTimeMonitorValue, an
    // other-version enum whose monitor numbers this tree does not hold.
    public partial class SecurityHelper
    {
        public static DataTable LoadRealtimeMonitors(RealTimeMonitorList securityList)
        {
            DataTable myDisplayItems = securityList.AllPossibleItems.DataTable_Items;
            RealTimeMonitorTypes myTranslator;
            myTranslator  = new RealTimeMonitorTypes(Utility.GetLookupLanguageEnumForSessionLangCode());
            
            myDisplayItems = myTranslator.replaceDataTableColumnValue("Pkey", "MonitorName", myDisplayItems);
            FilterMonitorsByLicense(ref myDisplayItems);
            return myDisplayItems;
        }

        public static void FilterMonitorsByLicense(ref DataTable myDataTable)
        {
            var myLicenseManager = LicenseHelperCS.GetLicenseManager();
            var remove = new List<int>();

            //Filter the view by the license.
            if (!myLicenseManager.IsLicensedForElderixCC)
            {
                remove.Add((int)RealTimeMonitorTypes.RealTimeMonitorValue.ElderixSeatMonitor);
                remove.Add((int)RealTimeMonitorTypes.RealTimeMonitorValue.ElderixTrunkMonitor);
            }

            if(!myLicenseManager.IsLicensedForWorkforceScheduling)
            {
                remove.Add((int)RealTimeMonitorTypes.RealTimeMonitorValue.WorkForceDashboardInboundWork);
                remove.Add((int)RealTimeMonitorTypes.RealTimeMonitorValue.WorkForceDashboardExpandedFilteringAndSupervisor);
            }

            if (myLicenseManager.IsLicensedForIVR && !myLicenseManager.IsLicensedForSIPCC)
            {
                remove.Add((int)RealTimeMonitorTypes.RealTimeMonitorValue.BackOfficeOperator);
            }

            if (!myLicenseManager.HasPremiumIvrLicense)
            {
                remove.Add((int)RealTimeMonitorTypes.RealTimeMonitorValue.IVRStatusBoard);
            }

            DataRow[] removeRows = myDataTable.AsEnumerable().Where(r => remove.Contains(Conversions.ToInteger(r["Pkey"]))).ToArray();
            foreach(DataRow r in removeRows)
            {
                r.Delete();
            }

            myDataTable.AcceptChanges();

            //Rename Endpoint Monitor based on license.
            //This is a special case so not done via the translator.
            if (myLicenseManager.IsLicensedForSIPCC)
            {
            
                DataRow row = myDataTable.AsEnumerable().Where(r => Conversions.ToInteger(r["Pkey"]) == (int)RealTimeMonitorTypes.RealTimeMonitorValue.EndpointMonitor).FirstOrDefault();
                if (row != null)
                {
                    row["MonitorName"] = Resources.ZENVAFENWebstrings.EndpointMonitorName;
                }
        }
        }
    }
}
