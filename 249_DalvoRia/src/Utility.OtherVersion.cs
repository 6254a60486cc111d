using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Diagnostics;
using System.Text;
using System.Web;

using System.Web.UI.WebControls;

using System.Data;

using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using System.Net;
using System.Xml;
using System.IO;
using jaltaRen.Lookup;


namespace DalvoRia
{
    // Moved from Utility.cs: these members read other-version enum members (ExtensionTypes.ACDMaster,
    // Supervisor, PbxMask) or 009's ChangeManager.
    public partial class Utility
    {
        public static void FireNotifyEntityChangedEvent(jaltaRen.Lookup.ConfigurationElement eConfigElement)
        {
            ChangeManager.NotifyEntityChanged();
        }

        public static void FireConfigurationChangeEvent(jaltaRen.Lookup.ConfigurationElement eConfigElement)
        {
            ChangeManager.NotifyEntityChanged();
        }


        public static void BindExtensionReportOn(ref DropDownList ddl, Guid nodeID)
        {
            bool addItem;
            jaltaRen.Lookup.Translation.ExtensionTypes extensionText = new jaltaRen.Lookup.Translation.ExtensionTypes(GetLookupLanguageEnumForSessionLangCode());
            jaltaRen.Configuration.Business.Extension extensions = new jaltaRen.Configuration.Business.Extension(SiteConfig.getConnectionString(), LoginHelper.GetSessionSecurityRolePropertiesFromSession().Key);
            DataTable allData = extensions.getAll();
            // The view lists only ACDMaster extensions on this node. A non-zero count means the
            // node already has one.
            allData.DefaultView.RowFilter = "FKExtensionType = " + ((int)ExtensionTypes.ACDMaster).ToString() + " AND FKNode = '" + nodeID.ToString() + "'";

            ddl.Items.Clear();
            addItem = true;
            // Each extension type is filtered on its own. Supervisor and PbxMask are never
            // offered. ACDMaster is left out once the node already has an ACD master extension.
            foreach (object extensionValue in Enum.GetValues(typeof(ExtensionTypes)))
            {
                string currentExtensionType = Conversions.ToString(extensionValue);
                ExtensionTypes extensionType = (ExtensionTypes)int.Parse(currentExtensionType);
                if ((extensionType == ExtensionTypes.Supervisor || extensionType == ExtensionTypes.PbxMask))
                {
                    addItem = false;
                }

                if ((allData.DefaultView.Count > 0) & (extensionType == ExtensionTypes.ACDMaster))
                {
                    addItem = false;
                }

                if (addItem)
                {
                    ddl.Items.Add(new ListItem(extensionText.getSingleStringValueForKey(int.Parse(currentExtensionType)), currentExtensionType));
                }

                // Resets the flag so that one type being left out does not affect the next type.
                addItem = true;
            }
            SortDropDown(ddl);
        }
    }
}
