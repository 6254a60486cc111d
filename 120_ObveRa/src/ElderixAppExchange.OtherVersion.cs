using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using System.Diagnostics;
using System.Xml.XPath;
using System.Linq;

using CTIAdapterSharpLib;
using jaltaRen.Framework.Common.Logging;
using RalriDex;

namespace ObveRa
{
    /// <summary>
    /// Adapter-side application exchange. Builds the phone-number search and the attached-data
    /// queries for a call, and keeps the cached session and user state in step with the SID.
    /// </summary>
    class ElderixAppExchange : CTIAdapterSharpLib.CTIAppExchange
    {
        /// <summary>
        /// Layout value that marks an off-hook (outbound) event; only this layout applies the
        /// minimum-length check on the number.
        /// </summary>
        private const int LayoutOffHook = 20;

        public ElderixAppExchange(CTIAdapterSharpLib.CTIUserInterface UI) : base(UI) 
        { 
        }

        ~ElderixAppExchange()
        {
        }
        
        /// <summary>
        /// Builds every query for one call and starts the search on a background task, so this
        /// returns before any results arrive.
        /// </summary>
        public void AsyncSearch(string sCallObjectId, int nLayout, string sANI, string sDNIS, 
            Dictionary<string, string> mapAttachedData,
            bool bFallBackOnANISearch = true,
            bool bFallBackOnDNISSearch = true,
            bool openANIRecordsWhenANIandDNISRecordsAreFound = true,
            bool openDNISRecordsWhenANIandDNISRecordsAreFound = true,
            bool openANIDNISRecordsWhenANIDNISandAdvQueryRecordsAreFound = true,
            bool openAdvQueryRecordsWhenANIDNISandAdvQueryRecordsAreFound = true)
        {
            Logger.Log(Level.Debug, new Token("CTIConnector"),
                String.Format("ElderixAppExchange::AsyncSearch: CallId {0} ANI {1} DNIS {2}", sCallObjectId, sANI, sDNIS));

            // Who/what call-log queries are optional attached data; when a key is absent the empty
            // string is passed on.
            string sCallLogQueryWho = String.Empty;
            if (mapAttachedData.ContainsKey(Key.LOG_WHO))
            {
                sCallLogQueryWho = mapAttachedData[Key.LOG_WHO];
            }

            string sCallLogQueryWhat = String.Empty;
            if (mapAttachedData.ContainsKey(Key.LOG_WHAT))
            {
                sCallLogQueryWhat = mapAttachedData[Key.LOG_WHAT];
            }

            // Get the list of queries derived from the phone attached data that are designed for the adapter's current layout.
            List<string> listIVRQueries = new List<string>();
            GenerateSOQLQueries(nLayout, mapAttachedData, listIVRQueries);

            // A disabled fallback yields an empty query, the same as a number that cannot be
            // searched.
            string sANIQuery = bFallBackOnANISearch ? GeneratePhoneFieldsQuery(nLayout, sANI) : string.Empty;

            string sDNISQuery = bFallBackOnDNISSearch ? GeneratePhoneFieldsQuery(nLayout, sDNIS) : string.Empty;

            // The search starts only if at least one phone query is non-empty. Attached-data
            // queries alone never start it, and comments are not attached in that case either.
            if ((!CTIUtils.StringIsEqual(sANIQuery, string.Empty)) || (!CTIUtils.StringIsEqual(sDNISQuery, string.Empty)))
            {
                // The party is the ANI whenever ANI fallback is enabled, even if only the DNIS
                // query turned out non-empty.
                string sPartyId = bFallBackOnANISearch ? sANI : sDNIS;
                ElderixAppExchangeSearchThread.Search(this, nLayout, sCallObjectId, sPartyId, sCallLogQueryWho, sCallLogQueryWhat, listIVRQueries,
                                            sANIQuery, sDNISQuery,
                                            openANIRecordsWhenANIandDNISRecordsAreFound,
                                            openDNISRecordsWhenANIandDNISRecordsAreFound,
                                            openANIDNISRecordsWhenANIDNISandAdvQueryRecordsAreFound,
                                            openAdvQueryRecordsWhenANIDNISandAdvQueryRecordsAreFound);

                // Comments are copied only onto a call log that already exists for this call id;
                // if there is none they are dropped.
                if (mapAttachedData.ContainsKey(Key.COMMENTS))
                {
                    var cl = m_UI.GetCallLogForCallId(sCallObjectId);
                    if (cl != null)
                    {
                        cl.Comments = mapAttachedData[Key.COMMENTS];
                    }
                }
            }
        }

        /// <summary>
        /// Returns a SOSL FIND over phone fields for every object of the layout, or an empty string
        /// when no search should run.
        /// </summary>
        public override string GeneratePhoneFieldsQuery(int nLayout, string sANI)
        {
            Logger.Log(Level.Debug, new Token("CTIConnector"),
                String.Format("ElderixAppExchange::GeneratePhoneFieldsQuery: Number {0}", sANI));

            if (sANI == null)
            {
                sANI = string.Empty;
            }
            else
            {
                // Trimming first means a number made only of spaces counts as empty below.
                sANI = sANI.Trim();
            }

            // If the string is empty, return an empty string, as we cannot have an empty query.
            if (CTIUtils.StringIsEqual(sANI, string.Empty))
            {
                return string.Empty;
            }

            // If this is an off-hook event, don't do a phone search on internal outbound calls, as this will give 100% false hits for the search.
            if (nLayout == LayoutOffHook)
            {
                // Short numbers on an outbound call are taken as internal extensions. Searching
                // them would match unrelated records, so no query is built.
                if (sANI.Length < m_UI.MinimumLengthLocalPhoneDigits)
                {
                    Logger.Log(Level.Debug, new Token("CTIConnector"),
                        String.Format("ElderixAppExchange::GeneratePhoneFieldsQuery: No search for internal outbound call phone number {0}", sANI));
                    return string.Empty;
                }
            }

            List<string> listNumbersToSearch = new List<string>();
            // Every term is escaped before it goes between the FIND braces. Otherwise a brace or
            // quote in the number would end or break the search clause.
            string sAniTerm = EscapeSoslTerm(sANI);
            listNumbersToSearch.Add(sAniTerm);

            // Trim any '+' sign from the phone number we were passed.
            if (sANI.StartsWith("+"))
            {
                string sAniStrippedPlus = EscapeSoslTerm(sANI.Substring(1, sANI.Length - 1));
                listNumbersToSearch.Add(sAniStrippedPlus);
            }

            // We are the only one who can check all the '+' sign or not problem...
            if (m_UI.IsE164SearchEnabled && !string.IsNullOrEmpty(m_UI.E164LocalCountryCode))
            {
                // Local prefix used to build full E.164 forms, e.g. replacement prefix "+" and
                // country code "1" give "+1".
                var prefix = m_UI.E164ReplacmentPrefix + m_UI.E164LocalCountryCode;

                // Numbers dialled with a long-distance or international prefix already carry their
                // own country, so the local country code is not added to them.
                var startsWithLongDistance = false;
                if (!string.IsNullOrEmpty(m_UI.E164LongDistanceCallPrefix))
                {
                    startsWithLongDistance |= sANI.StartsWith(m_UI.E164LongDistanceCallPrefix, true, System.Globalization.CultureInfo.InvariantCulture);
                }

                if (!string.IsNullOrEmpty(m_UI.E164InternationalCallPrefix))
                {
                    startsWithLongDistance |= sANI.StartsWith(m_UI.E164InternationalCallPrefix, true, System.Globalization.CultureInfo.InvariantCulture);
                }

                // A changed string means the number had leading zeros, as in a trunk-prefixed
                // number such as "0416..."; variants are then built from the form without the
                // zeros.
                var noZeroes = sANI.TrimStart('0');
                if (!CTIUtils.StringIsEqual(noZeroes, sANI))
                {
                    var noZeroesTerm = EscapeSoslTerm(noZeroes);

                    if (!listNumbersToSearch.Contains(noZeroesTerm))
                    {
                        listNumbersToSearch.Add(noZeroesTerm);
                    }

                    // The duplicate checks compare against escaped terms, because every entry in
                    // the list was escaped when it was added.
                    if (!listNumbersToSearch.Contains(m_UI.E164ReplacmentPrefix + noZeroesTerm))
                    {
                        listNumbersToSearch.Add(m_UI.E164ReplacmentPrefix + noZeroesTerm);
                    }

                    if (!startsWithLongDistance)
                    {
                        if (!listNumbersToSearch.Contains(prefix + noZeroesTerm))
                        {
                            listNumbersToSearch.Add(prefix + noZeroesTerm);
                        }

                        if (!listNumbersToSearch.Contains(prefix + sAniTerm))
                        {
                            listNumbersToSearch.Add(prefix + sAniTerm);
                        }
                    }
                }
                else
                {// no trim happened, so we assume there is no replacment or local country code prefix...
                    // Backslashes are removed so the replacement prefix can be compared with the
                    // raw number rather than its escaped form.
                    var noPlus = m_UI.E164ReplacmentPrefix.Replace(@"\", "");
                    if (!sANI.StartsWith(noPlus, true, System.Globalization.CultureInfo.InvariantCulture))
                    {
                        // A number that already starts with the country code only needs the
                        // replacement prefix. Any other number gets both prefix and country code.
                        if (sANI.StartsWith(m_UI.E164LocalCountryCode, true, System.Globalization.CultureInfo.InvariantCulture))
                        {
                            if (!listNumbersToSearch.Contains(m_UI.E164ReplacmentPrefix+ sAniTerm))
                            {
                                listNumbersToSearch.Add(m_UI.E164ReplacmentPrefix + sAniTerm);
                            }
                        }
                        else
                        {
                            if (!listNumbersToSearch.Contains(prefix + sAniTerm))
                            {
                                listNumbersToSearch.Add(prefix + sAniTerm);
                            }
                        }
                    }
                }
            }

            // Example terms "+4165551234" OR "4165551234" OR "+14165551234".
            string sNumbers = string.Join(" OR ", listNumbersToSearch.ToArray());

            // Create the main query (FIND and field list)
            string sQuery = "FIND {" + sNumbers + "} IN PHONE FIELDS RETURNING ";

            // Loop through all objects of interest for this layout and add any information about their phone fields to the overall query information.
            string sObjectQuery = string.Empty;
            // The RETURNING clause lists each object of the layout with its field list, such as
            // "Contact(Id,Name),Account(Id,Name)". The last object gets no trailing comma.
            Dictionary<string, List<string>> mapLayout = GetMapForLayout(nLayout);
            IEnumerator<KeyValuePair<string, List<string>>> enumerator = mapLayout.GetEnumerator();

            enumerator.Reset();

            bool bMoreObjects = enumerator.MoveNext();
            while (bMoreObjects == true)
            {
                if (bMoreObjects == true)
                {
                    KeyValuePair<string, List<string>> kvp = enumerator.Current;
                    string sObject = kvp.Key;
                    List<string> listFields = kvp.Value;

                    sObjectQuery = sObjectQuery + sObject + "(";

                    // Loop through the list of valid fields for the object and tack them onto the query.
                    sObjectQuery += CTIAppExchange.GetFieldListForObject(mapLayout, sObject);

                    // MoveNext runs before the closing parenthesis is written so the code knows
                    // whether a separating comma is needed.
                    bMoreObjects = enumerator.MoveNext();
                    sObjectQuery += bMoreObjects == true ? ")," : ")";     // If more objects are left, append a "," else append ")"
                }
            }

            sQuery += sObjectQuery;

            Logger.Log(Level.Debug, new Token("CTIConnector"), String.Format("Generated query {0}.", sQuery));

            return sQuery;
        }

        /// <summary>
        /// Builds one SOQL query per layout object from attached data keyed "Object.Field". Several
        /// fields on the same object are joined with "and". Any exception is logged and whatever
        /// was already added to the output list stays there.
        /// </summary>
        public override void GenerateSOQLQueries(int nLayout, Dictionary<string, string> mapAttachedData, List<string> listOutputQueries)
        {
            Logger.Log(Level.Debug, new Token("CTIConnector"), "ElderixAppExchange::GenerateSOQLQueries");

            try
            {
                Dictionary<string, List<string>> mapLayout = GetMapForLayout(nLayout);
                Dictionary<string, string> mapObjectQueries = new Dictionary<string, string>();

                // Go through each peice of attached data, and see if it is valid and search-able for this layouts' supported objects.
                foreach (KeyValuePair<string, string> kvp in mapAttachedData)
                {
                    // Check for valid attached data by looking for '.' in the Value parameter, because it signifies there is an object name followed by a field name.
                    // It's a ghetto way of doing it, but it works.
                    int nPeriodIndex = kvp.Key.IndexOf(".");
                    if (nPeriodIndex != -1)
                    {
                        // Object names are upper-cased to match the layout map keys. Field names
                        // keep their case for the Contains check.
                        String sObjectName = kvp.Key.Substring(0, nPeriodIndex).ToUpper();
                        String sFieldName = kvp.Key.Substring(nPeriodIndex + 1, kvp.Key.Length - nPeriodIndex - 1);
                        List<string> listFields = null;

                        // Check whether this object is supported by this layout.
                        if (mapLayout.ContainsKey(sObjectName))
                        {
                            listFields = mapLayout[sObjectName];
                        }

                        // If the object is valid for this layout, then look up the fields it supports for searching.
                        if (listFields != null)
                        {
                            // A field is used only if it is both supported by the layout object
                            // and queryable for the current session.
                            List<string> listQueryFields = CTIAppExchange.QueryObjectInfo(m_Session, sObjectName);

                            // Make sure the field in our mapAttachedData is allowed to be searched on, by comparing against the object's query information and what is supported for this layout.
                            if ((listQueryFields != null) && (listQueryFields.Contains(sFieldName) == true))
                            {
                                bool bQuotesFields = true;

                                List<string> listNonquotedFields = null;
                                // This indexer throws if the object has no entry. The outer catch
                                // then ends query generation for all remaining attached data.
                                listNonquotedFields = CTIAppExchange.m_mapNonquotedFields[sObjectName];
                                
                                if ((listNonquotedFields != null) && (listNonquotedFields.Contains(sFieldName)))
                                {
                                    bQuotesFields = false;
                                }

                                // Non-quoted values must form a single literal token (number, boolean, date, ...).
                                if (!bQuotesFields && !IsUnquotedSoqlLiteral(kvp.Value))
                                {
                                    Logger.Log(Level.Debug, new Token("CTIConnector"),
                                        String.Format("ElderixAppExchange::GenerateSOQLQueries: The value of field {0} of object {1} is not a valid literal; could not create query with that field in the where clause.",
                                                        sFieldName, sObjectName));
                                    continue;
                                }

                                string sObjectQuery = string.Empty;

                                // Have we already processed this object for another field?  If yes, then we need to tack our
                                // SOQL query onto it via an "and" statement.
                                if (mapObjectQueries.ContainsKey(sObjectName))
                                {
                                    sObjectQuery = mapObjectQueries[sObjectName];
                                }

                                // An empty string means this is the object's first field: the
                                // Select and From part is written once and stored, and later
                                // fields add " and ".
                                if (sObjectQuery.Length == 0)
                                {
                                    sObjectQuery += "Select ";

                                    // Loop through the list of valid fields for the object and tack them onto the query.
                                    sObjectQuery += CTIAppExchange.GetFieldListForObject(mapLayout, sObjectName);

                                    sObjectQuery = sObjectQuery + " From " + sObjectName;
                                    sObjectQuery += " Where ";

                                    // Add this object's query to our object queries map
                                    mapObjectQueries.Add(sObjectName, sObjectQuery);
                                }
                                else// We are processing more than 1 field for this object, so we need to chain the queries together with an "and" statement.
                                {
                                    sObjectQuery += " and ";
                                }

                                sObjectQuery = sObjectQuery + sFieldName + "=";

                                // Backslashes are escaped before quotes. Escaping quotes first
                                // would double the backslash that was just added before each
                                // quote.
                                string sValue = bQuotesFields ? (kvp.Value ?? string.Empty).Replace("\\", "\\\\").Replace("'", "\\'") : kvp.Value;

                                sObjectQuery += bQuotesFields ? "'" + sValue + "'" : sValue;
                                 
                                // Make sure the field has 'Phone' in it, because if it is, we need to add variations of this phone number to the search statement.
                                if (sFieldName.Contains("Phone") && CTIUtils.StringIsEqual(sValue, kvp.Value))
                                {
                                    // The quoted form is passed in, so a ten-digit value arrives
                                    // as 12 characters including both quotes.
                                    string sCleanedPhoneNumber = FormatPhoneNumber((bQuotesFields == true) ? "'" + sValue + "'" : sValue);

                                    // Check that the phone number is valid
                                    if (!CTIUtils.StringIsEqual(sCleanedPhoneNumber, string.Empty))
                                    {
                                        sObjectQuery += " or " + sFieldName + "=" + sCleanedPhoneNumber;
                                    }
                                }///end check for special phone numbers

                                // Replace the query to add this fields' search criteria to the query.
                                if (mapObjectQueries.ContainsKey(sObjectName))
                                {
                                    // Written back on every field because sObjectQuery is a new
                                    // string each time, not a reference to the stored query.
                                    mapObjectQueries[sObjectName] = sObjectQuery;
                                }
                                else// We didn't find the object key, which is very strange, because we haven't called .Remove() on it, so log an invalid message.
                                {
                                    Logger.Log(Level.Debug, new Token("CTIConnector"),
                                        String.Format("ElderixAppExchange::GenerateSOQLQueries: mapObjectQueries does not contain key '{0}' and thus cannot set its query '{1}'",
                                                        sObjectName, sObjectQuery));
                                }
                            }
                            else// Query contains an invalid field for this object, so we simply won't search on it.
                            {
                                Logger.Log(Level.Debug, new Token("CTIConnector"),
                                    String.Format("ElderixAppExchange::GenerateSOQLQueries: The field {0} of object {1} is not valid for this user; could not create query with that field in the where clause.", 
                                                    sFieldName, sObjectName));
                            }
                        }// end if we support this object for this layout
                    }// end if we got attached data with '.' in it.
                }// end for each attached data

                // Finally, put all the object queries into our out parameter.
                foreach (KeyValuePair<string, string> kvp in mapObjectQueries)
                {
                    Logger.Log(Level.Debug, new Token("CTIConnector"), String.Format("Generated query {0}.", kvp.Value));
                    listOutputQueries.Add(kvp.Value);
                }
            }
            catch (Exception e)
            {
                Logger.Log(Level.Debug, new Token("CTIConnector"),
                    String.Format("ElderixAppExchange::GenerateSOQLQueries: Exception {0}", e.Message));
                Logger.Log(Level.Debug, new Token("CTIConnector"), e.ToString());
            }

            return;
        }

        /// <summary>
        /// This method will fix the Phone number to the correct format expected from Salesforce
        /// </summary>
        /// <param name="sPhone">The current phone number to fix up</param>
        /// <returns>The formatted phone number needed for the Salesforce SOQL string</returns>
        public string FormatPhoneNumber(string sPhone)
        {
            Logger.Log(Level.Debug, new Token("CTIConnector"),
                String.Format("ElderixAppExchange::FormatPhoneNumber-[{0}]", sPhone));

            // Template positions: 2-4 area code, 7-9 exchange, 11-14 line number, with the quotes
            // kept at 0 and 15.
            StringBuilder sb = new StringBuilder("'(   )    -    '");

            if (sPhone.Length == 12 || (sPhone.Length == 13 && sPhone[1] == '1')) // if 12 we have (416)+1 else we assume it is (416)1+
            {
                if (sPhone.Length == 12)
                {
                    sb[2]  = sPhone[1]; 
                    sb[3]  = sPhone[2]; 
                    sb[4]  = sPhone[3];
                    sb[7]  = sPhone[4]; 
                    sb[8]  = sPhone[5]; 
                    sb[9]  = sPhone[6];
                    sb[11] = sPhone[7]; 
                    sb[12] = sPhone[8]; 
                    sb[13] = sPhone[9]; 
                    sb[14] = sPhone[10];
                }
                else
                {
                    sb[2]  = sPhone[2]; 
                    sb[3]  = sPhone[3]; 
                    sb[4]  = sPhone[4];
                    sb[7]  = sPhone[5]; 
                    sb[8]  = sPhone[6]; 
                    sb[9]  = sPhone[7];
                    sb[11] = sPhone[8]; 
                    sb[12] = sPhone[9]; 
                    sb[13] = sPhone[10]; 
                    sb[14] = sPhone[11];
                }

                return sb.ToString();
            }

            return string.Empty;
        }

        /// <summary>
        /// Reloads everything that depends on the user: layout maps, stored parameters, auto-login
        /// and the softphone layout. The order matters because the layout maps are reset before the
        /// layout is described again.
        /// </summary>
        public override void UpdateCachedInformation()
        {
            Logger.Log(Level.Debug, new Token("CTIConnector"),
                String.Format("ElderixAppExchange::UpdateCachedInformation"));

            ResetObjectMap(m_mapInternalLayout);
            ResetObjectMap(m_mapInboundLayout);
            ResetObjectMap(m_mapOutboundLayout);

            LoadUserParamsFromCustomSetup();

            UpdateAutoLogin();
            
            DescribeSoftphoneLayout();

            // A failure here disables call logs for this user.
            try
            {
                ISObject4 taskObject = ((ISForceSession4)m_Session).CreateObject("Task");
                m_bCanCreateCallLogs = taskObject.Createable;
            }
            catch (Exception e)
            {
                Logger.Log(Level.Debug, new Token("CTIConnector"),
                    String.Format("ElderixAppExchange::UpdateCachedInformation: The user cannot create Task objects, so his is unable to create call logs.  Exception: {0}",
                        e.Message));
                m_bCanCreateCallLogs = false;
            }
        }

        /// <summary>
        /// Updates the SID, Instance and user info
        /// </summary>
        /// <param name="sInstance">Instance provided by CTI Adapter</param>
        /// <param name="sSid">Sid provided by CTI Adapter</param>
        public override void UpdateSid(string sInstance, string sSid)
        {
            // Does nothing unless the SID or the instance changed, so repeated calls with the same
            // values cost nothing.
            if ((!CTIUtils.StringIsEqual(sSid, Sid)) || (!CTIUtils.StringIsEqual(sInstance, Instance)))
            {
                // Update OfficeToolkit object.
                Sid = sSid;
                Instance = sInstance;

                // An empty SID means the session ended: the user is cleared and call logs are
                // disabled.
                if (CTIUtils.StringIsEqual(sSid, string.Empty))
                {
                    UserId = string.Empty;
                    m_bCanCreateCallLogs = false;
                }
                else
                {
                    // The toolkit session is created once and then only re-pointed at the new
                    // instance and SID.
                    if (m_Session == null)
                    {
                        m_Session = CTIAppExchange.CreateOfficeToolkit(sInstance, sSid);
                    }
                    else
                    {
                        CTIAppExchange.SetSessionInstanceAndSid(m_Session, sInstance, sSid);
                    }

                    try
                    {
                        // Cached information is rebuilt only when the user id changes. A refreshed
                        // SID for the same user keeps the existing caches.
                        if (!CTIUtils.StringIsEqual(((ISForceSession4)m_Session).UserId, m_UserId))
                        {
                            // Update user ID.
                            Logger.Log(Level.Debug, new Token("CTIConnector"),
                                String.Format("ElderixAppExchange::UpdateSid: New user detected! Updating cached information"));

                            UserId = ((ISForceSession4)m_Session).UserId;

                            string sUserFullName = ((ISForceSession4)m_Session).UserFullName;
                            m_UI.CurrentUserName = sUserFullName;

                            Logger.Log(Level.Debug, new Token("CTIConnector"),
                                String.Format("ElderixAppExchange::UpdateSid: User {0} authenticated", sUserFullName));

                            UpdateCachedInformation();                  // ... Update everything we need that is specific to the user.
                        }
                    }
                    catch (Exception e)
                    {
                        Logger.Log(Level.Warning, new Token("CTIConnector"),
                            String.Format("ElderixAppExchange::UpdateSid: Unable to get userId. Error Message: {0}.  Exception: {1}", ((ISForceSession4)m_Session).ErrorMessage, e.Message));
                        // Clearing the user id makes the next SID change compare as a new user and
                        // retry the refresh.
                        UserId = string.Empty;
                    }
                }
            }
        }

        //----------------------------------------------------------------
        // Miscellaneous Interface Methods
        //----------------------------------------------------------------

        #region UserParameters

        /// <summary>
        /// Stores User Parameters onto the Appliances Custom Setup
        /// </summary>
        /// <param name="parameters">Parameters to be saved</param>
        public override void SaveUserParams(Dictionary<string, string> parameters)
        {
            ((ElderixUserInterface)m_UI).SaveUserParamsToRegistry(parameters);
        }

        /// <summary>
        /// This Method loads the Users Parameters from the Appliance Right Click
        /// "Custom" menu
        /// </summary>
        public override void LoadUserParamsFromCustomSetup()
        {
            ((ElderixUserInterface)m_UI).LoadUserParamsFromRegistry();
        }
        #endregion

        #region Password

        /// <summary>
        /// This method decrypts the users password
        /// </summary>
        /// <param name="sPassword">Users password as a string</param>
        /// <returns>The decrypted password</returns>
        public string DecryptPassword(string sPassword)
        {
            // Null or empty input returns an empty string without calling the toolkit.
            // EncryptPassword follows the same rule.
            if (!String.IsNullOrEmpty(sPassword))
            {
                return CTIAdapterSharpLib.CTIAppExchange.DecryptString(sPassword, string.Empty);
            }

            return string.Empty;
        }

        /// <summary>
        /// This method encrypts the user password
        /// </summary>
        /// <param name="sPassword">The password to be parsed</param>
        /// <returns>The encrypted password in a string</returns>
        public string EncryptPassword(string sPassword)
        {
            if (!String.IsNullOrEmpty(sPassword))
            {
                return CTIAdapterSharpLib.CTIAppExchange.EncryptString(sPassword, string.Empty);
            }

            return string.Empty;
        }
        #endregion

        /// <summary>
        /// Used to reverse a phone number to be searched on for xxxx.ContactPhone searches. Helps with formatting, etc.
        /// </summary>
        /// <param name="value">The string to reverse</param>
        /// <returns></returns>
        private string ReverseText(string value)
        {
            char[] charArray = new char[value.Length];

            int len = value.Length - 1;
            for (int i = 0; i <= len; i++)
            {
                charArray[i] = value[len - i];
            }

            return new string(charArray);
        }

        /// <summary>
        /// Puts a backslash before \ { } " and ', so "a{b" becomes "a\{b".
        /// </summary>
        private static string EscapeSoslTerm(string value)
        {
            StringBuilder sb = new StringBuilder(value.Length);
            foreach (char c in value)
            {
                if (c == '\\' || c == '{' || c == '}' || c == '"' || c == '\'')
                {
                    sb.Append('\\');
                }
                sb.Append(c);
            }
            return sb.ToString();
        }

        /// <summary>
        /// Accepts only letters, digits and . - + : _, which covers numbers, booleans and date or
        /// datetime literals. Spaces, quotes and parentheses are rejected, so the value cannot add
        /// clauses.
        /// </summary>
        private static bool IsUnquotedSoqlLiteral(string value)
        {
            if (string.IsNullOrEmpty(value))
            {
                return false;
            }

            foreach (char c in value)
            {
                if (!char.IsLetterOrDigit(c) && c != '.' && c != '-' && c != '+' && c != ':' && c != '_')
                {
                    return false;
                }
            }
            return true;
        }
    }
}
