using System;
using Microsoft.Crm.SdkTypeProxy;
using System.Collections.Generic;

namespace Microsoft.Crm.Services.Utility
{
    /// <summary>
    /// Container methods for MSCRM
    /// </summary>
	public class CrmHelper
	{
        /// <summary>
        /// Get a list of Microsoft CRM Entity names.
        /// </summary>
        public static Array GetEntityNames()
        {
            Array enmVals = Enum.GetValues(typeof(EntityName));
            List<string> EnumStr = new List<string>();
            foreach (Enum enm in enmVals)
            {
                EnumStr.Add(enm.ToString());
            }
            return EnumStr.ToArray();
        }

	}
}
