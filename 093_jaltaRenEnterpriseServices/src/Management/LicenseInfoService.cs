namespace jaltaRen.EnterpriseServices.Management
{
    #region Usings

    using System.Collections;
    using System.Linq;
    using System.ServiceModel;
    using System.Collections.Generic;
    using System;
    using jaltaRen.EnterpriseServices.Management.Messages;

    #endregion


    /// <summary>
    /// AddressFilterMode.Any lets the service accept messages whatever the To address, for example
    /// behind a forwarder.
    /// </summary>
    [ServiceBehavior(AddressFilterMode = AddressFilterMode.Any)]
    public class LicenseInfoService : ILicenseInfoService
    {
        /// <summary>
        /// Each call fetches the licence afresh; an error response is turned into an exception
        /// rather than an empty list.
        /// </summary>
        public List<DictionaryEntry> GetAllProperties()
        {
            // Get the License Information
            //
            LicenseService licenseService = new LicenseService();
            GetLicenseInformationRequest licenseRequest = new GetLicenseInformationRequest();
            GetLicenseInformationResponse licenseResponse = licenseService.GetLicenseInformation(licenseRequest);

            // Throws any errors, if indicated in the response
            //
            licenseResponse.CheckErrorsAndThrow();

            // Convert the license info into dictionary entries
            //
            return LicenseInfoFactory.ConvertLicenseInfoToDictionaryEntries(licenseResponse.License);
        }

        
        /// <summary>
        /// Throws ArgumentException for an unknown name. A known property whose value is null
        /// returns the literal string "NULL", not a null reference.
        /// </summary>
        public string GetPropertyValue(string name)
        {
            List<DictionaryEntry> propList = GetAllProperties();

            //Get the value of the searched key
            object objKeyValue;
            // ToDictionary throws if two entries share a key, and the lookup is case-sensitive and
            // depends on the key type.
            if (!propList.ToDictionary(de => de.Key, de => de.Value).TryGetValue(name, out objKeyValue))
            {
                // Invalid key
                //
                throw new ArgumentException(
                    string.Format("Invalid Property name: {0}", name),
                    "name");
            }

            // If we have a valid value -> return it.
            //
            if (objKeyValue != null)
            {
                return objKeyValue.ToString();
            }

            // If we don't have a value, we simply return NULL.
            //
            return "NULL";
        }
    }
}
