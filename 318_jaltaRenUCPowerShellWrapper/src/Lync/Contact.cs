/*
 * Holds one Lync contact and compares it field by field with another, recording which fields
 * differ. Each Equals call clears and refills FieldsChanged, so the list describes only the most
 * recent comparison. Each read of IsValid reruns Validate.
 */
using System;
using System.Collections.Generic;

namespace jaltaRen.UC.PowerShellWrapper.Lync
{
    public class Contact
    {
        List<string> fieldsChanged;
        
        public Contact()
        {
            fieldsChanged = new List<string>();
        }

        public Guid ID { get; set; }
        public string ContactUri { get; set; }
        public string DisplayName { get; set; }
        public string PhoneUri { get; set; }
        public string OCSPoolFQDN { get; set; }
        public bool EnabledForFederation { get; set; }
        public bool EnabledForPublicIM { get; set; }
        public bool IsValid
        {
            get
            {
                return Validate();
            }
        }
        /// <summary>
        /// Returns the internal list itself, which the next Equals call rewrites.
        /// </summary>
        public List<string> FieldsChanged
        {
            get
            {
                return fieldsChanged;
            }
        }
        /// <summary>
        /// Unlike ApplicationPool.Equals, this does not stop at the first difference: it checks all
        /// six fields, comparing strings case-insensitively. A contact that differs in DisplayName
        /// and EnabledForPublicIM therefore puts both names in FieldsChanged. ID is not compared.
        /// </summary>
        public bool Equals(Contact contact)
        {
            fieldsChanged.Clear();
            bool isEqual = true;
            if (String.Compare(this.ContactUri, contact.ContactUri, StringComparison.InvariantCultureIgnoreCase) != 0)
            {
                fieldsChanged.Add("ContactUri");
                isEqual = false;
            }
            if (String.Compare(this.DisplayName, contact.DisplayName, StringComparison.InvariantCultureIgnoreCase) != 0)
            {
                fieldsChanged.Add("DisplayName");
                isEqual = false;
            }
            if (String.Compare(this.PhoneUri, contact.PhoneUri, StringComparison.InvariantCultureIgnoreCase) != 0)
            {
                fieldsChanged.Add("PhoneUri");
                isEqual = false;
            }
            if (String.Compare(this.OCSPoolFQDN, contact.OCSPoolFQDN, StringComparison.InvariantCultureIgnoreCase) != 0)
            {
                fieldsChanged.Add("OCSPoolFQDN");
                isEqual = false;
            }
            if (this.EnabledForFederation != contact.EnabledForFederation)
            {
                fieldsChanged.Add("EnabledForFederation");
                isEqual = false;
            }
            if (this.EnabledForPublicIM != contact.EnabledForPublicIM)
            {
                fieldsChanged.Add("EnabledForPublicIM");
                isEqual = false;
            }
            return isEqual;
        }
        /// <summary>
        /// Requires ContactUri, DisplayName and OCSPoolFQDN to be non-empty; PhoneUri may be empty.
        /// Only the result is returned, with no messages.
        /// </summary>
        private bool Validate()
        {
            bool isValid = true;

            if (String.IsNullOrEmpty(this.ContactUri))
            {
                isValid = false;
            }
            if (String.IsNullOrEmpty(this.DisplayName))
            {
                isValid = false;
            }
            if (String.IsNullOrEmpty(this.OCSPoolFQDN))
            {
                isValid = false;
            }
            return isValid;
        }
    }
}
