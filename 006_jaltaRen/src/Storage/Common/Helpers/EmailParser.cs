using System;
using System.Collections.Generic;
using System.Linq;
using Rebex.Mime.Headers;

namespace jaltaRen.Storage.Common.Helpers
{
    /// <summary>
    /// EmailParse Helper Class.
    /// </summary>
    public class EmailParser
    {
        /// <summary>
        /// Holds parsed addresses in input order. When parsing fails this is empty.
        /// </summary>
        private readonly List<MailAddress> mMailAddressList;

        private readonly string mEmailWithDisplayName;

        /// <summary>
        /// Returns the EmailAddress.
        /// </summary>
        public string EmailAddress
        {
            get
            {
                // If nothing was parsed, the raw input string is returned instead.
                if (!this.mMailAddressList.Any())
                {
                    return this.mEmailWithDisplayName;
                }

                return this.mMailAddressList[0].Address;
            }
        }

        /// <summary>
        /// Returns the DisplayName.
        /// </summary>
        public string DisplayName
        {
            get
            {
                if (!this.mMailAddressList.Any())
                {
                    return this.mEmailWithDisplayName;
                }

                return this.mMailAddressList[0].DisplayName;
            }
        }

        /// <summary>
        /// Returns list of Email Addresses.
        /// </summary>
        public string EmailAddressList
        {
            get
            {
                if (!this.mMailAddressList.Any())
                {
                    return this.mEmailWithDisplayName;
                }

                return string.Join("; ", this.mMailAddressList.Select(m => m.Address));
            }
        }

        /// <summary>
        /// Returns list of Email Addresses
        /// </summary>
        public List<string> EmailAddresses
        {
            get
            {
                return this.mMailAddressList.Select(m => m.Address).ToList();
            }
        }


        /// <summary>
        /// Returns list of Display Names.
        /// </summary>
        public string DisplayNameList
        {
            get
            {
                if (!this.mMailAddressList.Any())
                {
                    return this.mEmailWithDisplayName;
                }

                return string.Join("; ", this.mMailAddressList.Select(m => m.DisplayName));
            }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="EmailParser" /> class.
        /// </summary>
        /// <param name="semicolonSeparatedListOfEmailsWithDisplayNames">semi-colon separated list of email address. Ex: email1; email2;</param>
        public EmailParser(string semicolonSeparatedListOfEmailsWithDisplayNames)
        {
            try
            {
                this.mEmailWithDisplayName = semicolonSeparatedListOfEmailsWithDisplayNames;
                this.mMailAddressList = new List<MailAddress>();

                // Splits on every semicolon. A trailing ';', as in the example input, leaves an
                // empty last entry, which is skipped.
                foreach (var email in this.mEmailWithDisplayName.Split(';'))
                {
                    if (string.IsNullOrWhiteSpace(email))
                    {
                        continue;
                    }

                    this.mMailAddressList.Add(new MailAddress(email));
                }
            }
            catch (Exception e)
            {
                this.mMailAddressList?.Clear();
                jaltaRen.Framework.Common.Logging.Logger.Log(this, jaltaRen.Framework.Common.Logging.Level.Error, "There was a problem parsing the email address [{0}] Error is [{1}]. All calls will return this string.", semicolonSeparatedListOfEmailsWithDisplayNames, e.Message);
            }
        }
    }
}
