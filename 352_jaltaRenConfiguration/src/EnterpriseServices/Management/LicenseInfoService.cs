/*
 * Exposes the current license as a WCF service of name/value pairs. It fetches the license through
 * LicenseService, throws if the response reports errors, and flattens the result with
 * LicenseInfoFactory.ConvertLicenseInfoToDictionaryEntries.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.ServiceModel;
using System.Xml.Serialization;
using jaltaRen.Configuration.EnterpriseServices.Management.Messages;

namespace jaltaRen.Configuration.EnterpriseServices.Management
{
    /// <summary>
    /// AddressFilterMode.Any makes WCF accept messages whatever their To address.
    /// </summary>
    [ServiceBehaviorAttribute(AddressFilterMode = AddressFilterMode.Any)]
    public class LicenseInfoService : ILicenseInfoService
    {
        public List<DictionaryEntry> GetAllProperties()
        {
            // make service call to get license information
            LicenseService lServ = new LicenseService();

            GetLicenseInformationResponse lGetLicInfoResponse = lServ.GetLicenseInformation(new GetLicenseInformationRequest());
            lGetLicInfoResponse.CheckErrorsAndThrow();

            // convert license information to dictionary entries
            return LicenseInfoFactory.ConvertLicenseInfoToDictionaryEntries(lGetLicInfoResponse.License);
        }

        public string GetPropertyValue(string name)
        {
            // get all properties.
            List<DictionaryEntry> lEntries = GetAllProperties();
            object dicValue = null;
            // Every call rebuilds the full property list. ToDictionary throws on a duplicate key,
            // and the lookup compares the name exactly, with case significant.
            if (!lEntries.ToDictionary(de => de.Key, de => de.Value).TryGetValue(name, out dicValue))
            {
                throw new ArgumentException(string.Format("Invalid Property name: {0}", name), "name");
            }
            return dicValue == null ? "NULL" : dicValue.ToString();
        }
    }
}
