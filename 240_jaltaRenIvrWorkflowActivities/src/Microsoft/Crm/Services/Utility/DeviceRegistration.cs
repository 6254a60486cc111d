/*
 * Defines the XML shape of a device registration reply rooted at DeviceAddResponse: a success
 * flag, a puid string, an optional Error element and an ErrorSubcode string. Setting the Error
 * element's Code attribute also tries to convert it into a DeviceRegistrationErrorCode value,
 * which stays out of the XML.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using System.Xml;
using System.Xml.Serialization;

using Microsoft.Crm.Services.Utility;

namespace Microsoft.Crm.Services.Utility
{
    [XmlRoot("DeviceAddResponse")]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public sealed class DeviceRegistrationResponse
    {
        [XmlElement("success")]
        public bool IsSuccess { get; set; }

        [XmlElement("puid")]
        public string Puid { get; set; }

        [XmlElement("Error")]
        public DeviceRegistrationResponseError Error { get; set; }

        [XmlElement("ErrorSubcode")]
        public string ErrorSubCode { get; set; }
    }

    [XmlRoot("Error")]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public sealed class DeviceRegistrationResponseError
    {
        /// <summary>
        /// Holds the raw code exactly as received, whether or not it converts to an enum value.
        /// </summary>
        private string _code;

        [XmlAttribute("Code")]
        public string Code
        {
            get { return _code; }
            set
            {
                _code = value;

                int errorCode;
                // A code like "dc3" yields 3, which is stored only if 3 is a defined
                // DeviceRegistrationErrorCode member. The prefix match is case-sensitive, so "DC3"
                // fails. A null, empty or unmatched code leaves RegistrationErrorCode at its
                // previous value.
                if (!string.IsNullOrEmpty(value) &&
                    value.StartsWith("dc", StringComparison.Ordinal) &&
                    int.TryParse(
                        value.Substring(2),
                        NumberStyles.Integer,
                        CultureInfo.InvariantCulture,
                        out errorCode) &&
                    Enum.IsDefined(typeof(DeviceRegistrationErrorCode), errorCode))
                {
                    RegistrationErrorCode = (DeviceRegistrationErrorCode)Enum.ToObject(
                        typeof(DeviceRegistrationErrorCode), errorCode);
                }
            }
        }

        /// <summary>
        /// Set only through Code, so it keeps the enum's default until a matching code is assigned.
        /// </summary>
        [XmlIgnore]
        public DeviceRegistrationErrorCode RegistrationErrorCode { get; private set; }
    }
}
