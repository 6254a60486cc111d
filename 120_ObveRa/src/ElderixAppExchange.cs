/*
 * Turns call data into record search queries and keeps the session and user state those queries
 * rely on. AsyncSearch is the entry point for a call: it builds one SOQL query per object from
 * "Object.Field" keys in the attached data (GenerateSOQLQueries) and one SOSL phone search each
 * for ANI and DNIS (GeneratePhoneFieldsQuery), then hands them to ElderixAppExchangeSearchThread,
 * which runs them on a background task. UpdateSid has to run with a valid session id before
 * searches can work: it creates or retargets m_Session and, when the user changes, calls
 * UpdateCachedInformation to refresh layout maps, registry parameters, auto-login and the call-log
 * permission. The rest are escaping, formatting and password helpers.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Text;

using jaltaRen.Framework.Common.Logging;

using CTIAdapterSharpLib;
using RalriDex;

namespace ObveRa {
    /// <summary>
    /// Layout-aware query builder and session holder; m_UI must be an ElderixUserInterface, because
    /// the parameter methods cast it to that type.
    /// </summary>
    class ElderixAppExchange : CTIAppExchange{
        
        public ElderixAppExchange (CTIUserInterface UI) : base( UI ){
        }

        ~ElderixAppExchange () {
            }

        /// <summary>
        /// Nothing is searched unless at least one of the ANI or DNIS phone queries is non-empty,
        /// even when the attached data produced SOQL queries. The four open… flags are passed
        /// through unchanged and only decide which result sets the search thread keeps.
        /// </summary>
        public void AsyncSearch(string sCallObjectId, int nLayout, string sANI, string sDNIS, Dictionary<string, string> mapAttachedData, bool bFallBackOnANISearch = true, bool bFallBackOnDNISSearch = true, bool openANIRecordsWhenANIandDNISRecordsAreFound = true, bool openDNISRecordsWhenANIandDNISRecordsAreFound = true, bool openANIDNISRecordsWhenANIDNISandAdvQueryRecordsAreFound = true, bool openAdvQueryRecordsWhenANIDNISandAdvQueryRecordsAreFound = true)
        {
            Logger.Log(Level.TRACE, new Token("CTIConnector"), String.Format("ElderixAppExchange::AsyncSearch: CallId {0} ANI {1} DNIS {2}", sCallObjectId, sANI, sDNIS));
            string sCallLogQueryWho = string.Empty;
            // Who/What log queries are optional; a missing key leaves them empty.
            if (mapAttachedData.ContainsKey(Key.LOG_WHO))
                sCallLogQueryWho = mapAttachedData[Key.LOG_WHO];
            string sCallLogQueryWhat = string.Empty;
            if(mapAttachedData.ContainsKey(Key.LOG_WHAT))
                sCallLogQueryWhat = mapAttachedData[Key.LOG_WHAT];

            List<string> listIVRQueries = new List<string>();

            // Fills listIVRQueries in place with one SOQL query per object that has valid
            // "Object.Field" keys in the attached data.
            GenerateSOQLQueries(nLayout, mapAttachedData, listIVRQueries);

            // Disabling a fallback, or giving an empty or too-short number, yields an empty query,
            // which the search thread skips.
            string sANIQuery = bFallBackOnANISearch ? GeneratePhoneFieldsQuery(nLayout, sANI) : string.Empty;
            string sDNISQuery = bFallBackOnDNISSearch ? GeneratePhoneFieldsQuery(nLayout, sDNIS) : string.Empty;
            if (!CTIUtils.StringIsEqual(sANIQuery, string.Empty) || !CTIUtils.StringIsEqual(sDNISQuery, string.Empty))
            {
                // The party later matched by ANI is the ANI when ANI fallback is on, otherwise the
                // DNIS, even if the ANI query itself came out empty.
                string sPartyId = bFallBackOnANISearch ? sANI : sDNIS;

                // Returns at once; the search runs on its own task and session, so the comment
                // copy below can happen before any results arrive.
                ElderixAppExchangeSearchThread.Search(this, nLayout, sCallObjectId, sPartyId, sCallLogQueryWho, sCallLogQueryWhat, listIVRQueries, sANIQuery, sDNISQuery, openANIRecordsWhenANIandDNISRecordsAreFound, openDNISRecordsWhenANIandDNISRecordsAreFound, openANIDNISRecordsWhenANIDNISandAdvQueryRecordsAreFound, openAdvQueryRecordsWhenANIDNISandAdvQueryRecordsAreFound);

                /*  Try to fill in Log a Call information from asynchronous search  */
                if (mapAttachedData.ContainsKey(Key.COMMENTS))
                {
                    // The call log is looked up by call id, so no comment is stored if no log
                    // exists yet for this call.
                    CTICallLog callLog = m_UI.GetCallLogForCallId(sCallObjectId);
                    if (callLog != null)
                     {
                        callLog.Comments = mapAttachedData[Key.COMMENTS];
                    }
                }
            }            
        }

        /// <summary>
        /// Throws InvalidCastException if m_UI is not an ElderixUserInterface.
        /// </summary>
        public override void LoadUserParamsFromCustomSetup()
        {
            ((ElderixUserInterface)m_UI).LoadUserParamsFromRegistry();
        }

        public override void SaveUserParams(Dictionary<string, string> parameters)
        {
            ((ElderixUserInterface)m_UI).SaveUserParamsToRegistry(parameters);            
        }

        /// <summary>
        /// Null or empty input returns an empty string without calling the decryption routine;
        /// EncryptPassword below mirrors this.
        /// </summary>
        public String DecryptPassword(String sPassword)
        {
            if (!String.IsNullOrEmpty(sPassword))
                return CTIAppExchange.DecryptString(sPassword, String.Empty);
            else
                return String.Empty;
        }

        public String EncryptPassword(String sPassword)
        {
            if (!String.IsNullOrEmpty(sPassword))
                return CTIAppExchange.EncryptString(sPassword, String.Empty);
            else
                return String.Empty;
        }

        /// <summary>
        /// Builds a SOSL query "FIND {v1 OR v2 …} IN PHONE FIELDS RETURNING Obj(fields),…" over
        /// several spellings of one number, with the returned objects and fields taken from the
        /// layout map. An empty string means "do not search", and AsyncSearch and the search thread
        /// both test for it.
        /// </summary>
        public override string GeneratePhoneFieldsQuery(int nLayout, string sANI)
        {
            Logger.Log(Level.TRACE, new Token("CTIConnector"), String.Format("ElderixAppExchange::GeneratePhoneFieldsQuery: Number {0}", sANI));
            if (sANI == null)
                sANI = string.Empty;
            else
                sANI = sANI.Trim();

            // if it is an empty string, do not search
            if (CTIUtils.StringIsEqual(sANI, string.Empty))
                return string.Empty;

            // On layout 20 a number shorter than MinimumLengthLocalPhoneDigits is not searched;
            // for example, with a minimum of 5, "1234" returns an empty query.
            if ((nLayout == 20) && (sANI.Length < m_UI.MinimumLengthLocalPhoneDigits))
            {
                Logger.Log(Level.TRACE, new Token("CTIConnector"), String.Format("ElderixAppExchange::GeneratePhoneFieldsQuery: No search for internal outbound call phone number {0}", sANI));
                return string.Empty;
            }

            List<string> listPhonesToSearch = new List<string>();

            // Every term is escaped before it goes between the FIND braces, so reserved characters
            // in the number cannot change the query syntax.
            string sEscapedANI = EscapeSoslTerm(sANI);
            listPhonesToSearch.Add(sEscapedANI);

            // add version with one less digit
            String sDigits = sANI.Substring(1, sANI.Length - 1);
            // Drops the first character: "19781234567" also searches "9781234567". A one-character
            // number adds an empty term here.
            listPhonesToSearch.Add(EscapeSoslTerm(sDigits));

            // E.164 variants are added only when the feature is on and a local country code is
            // set; every Add below checks Contains first, so no term is listed twice.
            if (m_UI.IsE164SearchEnabled && !String.IsNullOrEmpty(m_UI.E164LocalCountryCode))
            {
                // The replacement prefix can hold escape backslashes (they are stripped at the
                // StartsWith check below), so it is joined to already-escaped terms as is.
                string sPhoneToSearchWithCountryCodePrefix = m_UI.E164ReplacmentPrefix + m_UI.E164LocalCountryCode;
                bool bIsLongDistanceOrInternationalCall = false;

                // if the number is already prefix with + or the + was stripped out by the switch (e.g. phone numbers from old HK service adding multiple prefix), we do not need to duplicate the search for a modified number
                if (!string.IsNullOrEmpty(m_UI.E164LongDistanceCallPrefix))
                    bIsLongDistanceOrInternationalCall = bIsLongDistanceOrInternationalCall || sANI.StartsWith(m_UI.E164LongDistanceCallPrefix, true, CultureInfo.InvariantCulture);
                // Either prefix being matched, compared case-insensitively, marks the number as
                // already carrying its own country part.
                if (!string.IsNullOrEmpty(m_UI.E164InternationalCallPrefix))
                    bIsLongDistanceOrInternationalCall = bIsLongDistanceOrInternationalCall || sANI.StartsWith(m_UI.E164InternationalCallPrefix, true, CultureInfo.InvariantCulture);

                // Example with country code C and prefix P: "0612345678" gives "612345678",
                // P+"612345678" and, unless it is long distance or international, P+C+"612345678"
                // and P+C+"0612345678".
                string sANIWithTrimmedZeroPrefix = sANI.TrimStart('0');
                if (!CTIUtils.StringIsEqual(sANIWithTrimmedZeroPrefix, sANI))
                {
                    string sEscapedTrimmedANI = EscapeSoslTerm(sANIWithTrimmedZeroPrefix);
                    if (!listPhonesToSearch.Contains(sEscapedTrimmedANI))
                        listPhonesToSearch.Add(sEscapedTrimmedANI);
                    if (!listPhonesToSearch.Contains(m_UI.E164ReplacmentPrefix + sEscapedTrimmedANI))
                        listPhonesToSearch.Add(m_UI.E164ReplacmentPrefix + sEscapedTrimmedANI);
                    if (!bIsLongDistanceOrInternationalCall)
                    {
                        if (!listPhonesToSearch.Contains(sPhoneToSearchWithCountryCodePrefix + sEscapedTrimmedANI))
                            listPhonesToSearch.Add(sPhoneToSearchWithCountryCodePrefix + sEscapedTrimmedANI);
                        if (!listPhonesToSearch.Contains(sPhoneToSearchWithCountryCodePrefix + sEscapedANI))
                            listPhonesToSearch.Add(sPhoneToSearchWithCountryCodePrefix + sEscapedANI);
                    }
                }
                else
                {
                    // With no leading zero: a number that already starts with the bare prefix gets
                    // nothing more; one starting with C gets P+number; any other gets P+C+number.
                    string sPhonePrefixWithoutEscapeCharacter = this.m_UI.E164ReplacmentPrefix.Replace("\\", "");
                    if (!sANI.StartsWith(sPhonePrefixWithoutEscapeCharacter, true, CultureInfo.InvariantCulture))
                    {
                        if (sANI.StartsWith(m_UI.E164LocalCountryCode, true, CultureInfo.InvariantCulture))
                        {
                            if (!listPhonesToSearch.Contains(m_UI.E164ReplacmentPrefix + sEscapedANI))
                                listPhonesToSearch.Add(m_UI.E164ReplacmentPrefix + sEscapedANI);
                        }
                        else
                        {
                            if (!listPhonesToSearch.Contains(sPhoneToSearchWithCountryCodePrefix + sEscapedANI))
                                listPhonesToSearch.Add(sPhoneToSearchWithCountryCodePrefix + sEscapedANI);
                        }
                    }
                }
            }

            // With no E.164 variants, "19781234567" becomes "19781234567 OR 9781234567".
            String sFinalPhoneToSearch = String.Join(" OR ", listPhonesToSearch.ToArray());

            string sQuery = "FIND {" + sFinalPhoneToSearch + "} IN PHONE FIELDS RETURNING ";

            string sObjectNamesAndFields = string.Empty;

            // An empty layout map leaves RETURNING with no object list.
            Dictionary<String, List<String>> mapObjectFields = GetMapForLayout(nLayout);

            System.Collections.Generic.IEnumerator<KeyValuePair<string, List<string>>> eMapObjectFieldsEnumerator = mapObjectFields.GetEnumerator();

            eMapObjectFieldsEnumerator.Reset();
            Boolean morething = eMapObjectFieldsEnumerator.MoveNext();
            while (morething) 
            {
                if (morething) {
                    KeyValuePair<String, List<String>> kvMapObjectField = eMapObjectFieldsEnumerator.Current;

                    // Build and append object name
                    sObjectNamesAndFields += kvMapObjectField.Key + "(";
                    // Build and append list of "comma" separated fields
                    sObjectNamesAndFields += CTIAppExchange.GetFieldListForObject(mapObjectFields, kvMapObjectField.Key);
                    // MoveNext is called before the closing bracket so that only the last object
                    // is written without a trailing comma, for example
                    // "Contact(Id,Name),Lead(Id,Name)".
                    morething = eMapObjectFieldsEnumerator.MoveNext();
                    sObjectNamesAndFields += morething ? ")," : ")";
                }
            }

            sQuery += sObjectNamesAndFields;

            Logger.Log(Level.TRACE, new Token("CTIConnector"), String.Format("Generated query {0}.", sQuery));

            return sQuery;
        }

        /// <summary>
        /// Groups attached-data keys of the form "Object.Field" by upper-cased object name and, for
        /// each object, builds "Select &lt;layout fields&gt; From OBJ Where (F1='v1') and
        /// (F2='v2')…". Keys without a dot, objects missing from the layout, and fields the user's
        /// object description does not list are skipped. Any exception ends the whole method, so
        /// listOutputQueries can be left with nothing added from this call.
        /// </summary>
        public override void GenerateSOQLQueries(int nLayout, Dictionary<String, String> mapAttachedData, List<String> listOutputQueries)
        {
            Logger.Log(Level.TRACE, new Token("CTIConnector"), String.Format("ElderixAppExchange::GenerateSOQLQueries"));
            try
            {
                Dictionary<String, List<String>> mapObjectFields = GetMapForLayout(nLayout);

                Dictionary<String, String> mapObjectQueries = new Dictionary<string, string>();

                foreach (KeyValuePair<String, String> kvAttachedData in mapAttachedData)
                {
                    int nDotPos = kvAttachedData.Key.IndexOf(".");

                    if (nDotPos != -1)
                    {
                        // The object name is upper-cased because the layout map is looked up with
                        // that exact string; the field name keeps its case for the Contains check.
                        String sObject = kvAttachedData.Key.Substring(0, nDotPos).ToUpper();

                        // Splits at the first dot only, so "Account.Parent.Name" gives object
                        // "ACCOUNT" and field "Parent.Name".
                        String sField = kvAttachedData.Key.Substring(nDotPos + 1, kvAttachedData.Key.Length - nDotPos - 1);

                        List<String> listFieldsToOutput = null;
                        if (mapObjectFields.ContainsKey(sObject))
                        {
                            listFieldsToOutput = mapObjectFields[sObject];
                        }

                        if (listFieldsToOutput != null)
                        {
                            // Verify the object and the field are valid before generating query.
                            List<String> listFields = CTIAppExchange.QueryObjectInfo(m_Session, sObject);
                            if ((listFields != null) && listFields.Contains(sField))
                            {
                                String sCpd = string.Empty;

                                // Each object gets one query; later fields on the same object add
                                // to it with " and ".
                                if (mapObjectQueries.ContainsKey(sObject) == true)
                                    sCpd = mapObjectQueries[sObject];

                                // If the query string is empty, prepend the generic query
                                if (sCpd.Length == 0)
                                {
                                    sCpd += "Select ";

                                    sCpd += CTIAppExchange.GetFieldListForObject(mapObjectFields, sObject);

                                    sCpd += " From " + sObject;

                                    sCpd += " Where ";

                                    mapObjectQueries.Add(sObject, sCpd);
                                }
                                else
                                {
                                    sCpd += " and ";
                                }

                                // add restriction
                                sCpd += "(" + sField + "=";

                                // if the field value to match is a non quoted field use it non quoted (e.g. None boolean, Id)
                                bool bQuoteTheValue = true;
                                List<String> listNonquotedField = null;
                                listNonquotedField = CTIAppExchange.m_mapNonquotedFields[sObject];
                                // A value is left unquoted only when the field is listed as
                                // non-quoted for the object and IsPlainLiteral accepts the value,
                                // so a value with spaces or quotes is always quoted.
                                if (listNonquotedField != null && listNonquotedField.Contains(sField) && IsPlainLiteral(kvAttachedData.Value))
                                    bQuoteTheValue = false;

                                // Inside quotes, backslashes are doubled first and then single
                                // quotes are escaped; doing it in the other order would double the
                                // backslash just added for each quote. Example: O'Neil becomes
                                // 'O\'Neil'. A null value becomes ''.
                                string sValue = bQuoteTheValue ? (kvAttachedData.Value ?? string.Empty).Replace("\\", "\\\\").Replace("'", "\\'") : kvAttachedData.Value;

                                sCpd += bQuoteTheValue ? "'" + sValue + "'" : sValue;

                                // For phone fields, an alternative with the "(xxx) xxx-xxxx"
                                // format is ORed in. The restriction is bracketed, so the OR stays
                                // within it and does not loosen earlier "and" restrictions.
                                if (sField.Contains("Phone"))
                                {
                                    // FormatPhoneNumber receives the quoted value, which is why it
                                    // expects the quote characters at each end.
                                    string sFormattedPhoneNumberField = FormatPhoneNumber(bQuoteTheValue ? "'" + sValue + "'" : sValue);
                                    if (!CTIUtils.StringIsEqual(sFormattedPhoneNumberField, string.Empty))
                                        sCpd += " or " + sField + "=" + sFormattedPhoneNumberField;
                                }
                                sCpd += ")";

                                // Save
                                if (mapObjectQueries.ContainsKey(sObject))
                                {
                                    mapObjectQueries[sObject] = sCpd;
                                }
                                else
                                {
                                    Logger.Log(Level.TRACE, new Token("CTIConnector"), String.Format("ElderixAppExchange::GenerateSOQLQueries: mapObjectQueries does not contain key '{0}' and thus cannot set its query '{1}'", sObject, sCpd));
                                }
                            }
                            else
                            {
                                Logger.Log(Level.TRACE, new Token("CTIConnector"), String.Format("ElderixAppExchange::GenerateSOQLQueries: The field {0} of object {1} is not valid for this user; could not create query with that field in the where clause.", sField, sObject));
                            }
                        }
                    }
                }

                // Add the constructed queries to the output list
                foreach (KeyValuePair<String, String> KV in mapObjectQueries)
                {
                    Logger.Log(Level.TRACE, new Token("CTIConnector"), String.Format("Generated query {0}.", KV.Value));
                    listOutputQueries.Add(KV.Value);
                }
            }
            catch (Exception e)
            {
                Logger.Log(Level.TRACE, new Token("CTIConnector"), String.Format("ElderixAppExchange::GenerateSOQLQueries: Exception {0}", e.Message));
                Logger.Log(Level.TRACE, new Token("CTIConnector"), e.ToString());
            }
        }

        /// <summary>
        /// Rewrites a quoted 10- or 11-digit number as a quoted "(xxx) xxx-xxxx" literal, or
        /// returns empty for any other length. Example: "'9781234567'" (12 characters) gives
        /// "'(978) 123-4567'"; "'19781234567'" (13 characters, index 1 is '1') skips the leading 1
        /// and gives the same.
        /// </summary>
        public String FormatPhoneNumber(String sPhone)
        {
            Logger.Log(Level.TRACE, new Token("CTIConnector"), String.Format("ElderixAppExchange::FormatPhoneNumber-[{0}]", sPhone));
            // Template indices: 0 and 15 are quotes, 2–4 are the area code, 7–9 the exchange and
            // 11–14 the line number; the copied characters go into these slots.
            StringBuilder sf = new StringBuilder("'(   )    -    '");

            if (sPhone.Length == 12 || (sPhone.Length == 13 && sPhone[1] == '1'))
            {
                /* +1 (978) 123-4567 */
                /* 0123456789a12345 */
                if (sPhone.Length == 12)
                {
                    sf[2] = sPhone[1];
                    sf[3] = sPhone[2];
                    sf[4] = sPhone[3];
                    sf[7] = sPhone[4];
                    sf[8] = sPhone[5];
                    sf[9] = sPhone[6];
                    sf[11] = sPhone[7];
                    sf[12] = sPhone[8];
                    sf[13] = sPhone[9];
                    sf[14] = sPhone[10];
                }
                else
                {
                    sf[2] = sPhone[2];
                    sf[3] = sPhone[3];
                    sf[4] = sPhone[4];
                    sf[7] = sPhone[5];
                    sf[8] = sPhone[6];
                    sf[9] = sPhone[7];
                    sf[11] = sPhone[8];
                    sf[12] = sPhone[9];
                    sf[13] = sPhone[10];
                    sf[14] = sPhone[11];
                }
                return sf.ToString();
            }
            else
            {
                return string.Empty;
            }
        }

        public void UpdateAutoLogin()
        {
            // Reads the auto-login permission of the cached user id; m_UserId must already be set
            // by UpdateSid.
            string sQuery = "Select UserPermissionsCallCenterAutoLogin From User Where Id='" + this.m_UserId + "'";

            try
            {
                IQueryResultSet4 oUsers = m_Session.Query(sQuery, false);

                foreach (ISObject4 oUser in oUsers)
                {
                    string sAutoLogin = CTIAppExchange.GetFieldValue(m_Session, oUser, "UserPermissionsCallCenterAutoLogin");
                    m_UI.AutoLogin = CTIUtils.ToBoolean(sAutoLogin);

                    // Only the first returned row is used.
                    break;
                }
            }
            catch (Exception e)
            {
                // Errors are only logged, and AutoLogin keeps its previous value.
                Logger.Log(Level.INFO, new Token("CTIConnector"), String.Format("ElderixAppExchange::UpdateCachedInformation: Error getting User Information: {0}.  Exception: {1}", m_Session.ErrorMessage, e.Message));
            }
        }

        /// <summary>
        /// Refreshes everything cached for the signed-in user, in order: the three layout maps are
        /// cleared, registry parameters reloaded, auto-login read, the softphone layout described,
        /// and finally whether the user can create Task records, which decides whether call logs
        /// can be created.
        /// </summary>
        public override void UpdateCachedInformation()
        {
            Logger.Log(Level.TRACE, new Token("CTIConnector"), String.Format("ElderixAppExchange::UpdateCachedInformation"));

            ResetObjectMap(m_mapInternalLayout);
            ResetObjectMap(m_mapInboundLayout);
            ResetObjectMap(m_mapOutboundLayout);

            LoadUserParamsFromCustomSetup();
            
            UpdateAutoLogin();

            // Describe the Softphone Layout
            DescribeSoftphoneLayout();

            try
            {
                // If Task creation throws, call logs are disabled for this user.
                ISObject4 oTask = m_Session.CreateObject("Task");
                // The Task object is only created to read Createable; it is not saved.
                this.m_bCanCreateCallLogs = oTask.Createable;
            }
            catch (Exception e)
            {
                Logger.Log(Level.TRACE, new Token("CTIConnector"), string.Format("ElderixAppExchange::UpdateCachedInformation: The user cannot create Task objects, so his is unable to create call logs.  Exception: {0}", e.Message));
                m_bCanCreateCallLogs = false;
            }
        }

        /// <summary>
        /// Puts a backslash in front of each SOSL reserved character. Example: "+1-555" becomes
        /// "\+1\-555", and "(978)" becomes "\(978\)".
        /// </summary>
        private static string EscapeSoslTerm(string value)
        {
            const string sReserved = "?&|!{}[]()^~*:\\\"'+-";
            StringBuilder sb = new StringBuilder(value.Length * 2);
            foreach (char c in value)
            {
                if (sReserved.IndexOf(c) >= 0)
                    sb.Append('\\');
                sb.Append(c);
            }
            return sb.ToString();
        }

        /// <summary>
        /// True only for a non-empty value made of letters, digits and the characters . - + _ :,
        /// for example "001A000001" or "true"; anything else is quoted in GenerateSOQLQueries.
        /// </summary>
        private static bool IsPlainLiteral(string value)
        {
            if (string.IsNullOrEmpty(value))
                return false;
            foreach (char c in value)
            {
                if (!char.IsLetterOrDigit(c) && c != '.' && c != '-' && c != '+' && c != '_' && c != ':')
                    return false;
            }
            return true;
        }

        //  This function does not emit debug information
        private string ReverseText(string value)
        {
            char[] arr = new char[value.Length];
            // i walks from the end while y walks from the start, so "abc" becomes "cba".
            for (int i = value.Length - 1, y = 0; i >= 0; i--, y++)
            {
                arr[y] = value[i];
            }
            return new string(arr);
        }

        /// <summary>
        /// Acts only when the sid or instance has changed. An empty sid clears the user and turns
        /// off call logs without touching the session; otherwise the session is created once and
        /// retargeted after that, and cached information is reloaded only when the session reports
        /// a different user.
        /// </summary>
        public override void UpdateSid(string sInstance, string sSid)
        {
            if (!CTIUtils.StringIsEqual(sSid, this.Sid) || !CTIUtils.StringIsEqual(sInstance, this.Instance))
            {
                // Sid and Instance are stored before the session is updated, and the search thread
                // reads them to open its own session.
                Sid = sSid;

                Instance = sInstance;

                if (CTIUtils.StringIsEqual(sSid, string.Empty))
                {
                    UserId = string.Empty;
                    m_bCanCreateCallLogs = false;

                    return;
                }

                if (m_Session == null)
                    m_Session = CTIAppExchange.CreateOfficeToolkit(sInstance, sSid);
                else
                {
                    CTIAppExchange.SetSessionInstanceAndSid(m_Session, sInstance, sSid);
                }

                try
                {
                    // Reading m_Session.UserId can throw; the catch below then clears UserId, so
                    // the next call with a new sid tries again.
                    if (false == CTIUtils.StringIsEqual(m_Session.UserId, m_UserId))
                    {
                        Logger.Log(Level.TRACE, new Token("CTIConnector"), "ElderixAppExchange::UpdateSid: New user detected! Updating cached information");

                        UserId = m_Session.UserId;

                        String sFullName = m_Session.UserFullName;

                        m_UI.CurrentUserName = sFullName;

                        Logger.Log(Level.TRACE, new Token("CTIConnector"), String.Format("ElderixAppExchange::UpdateSid: User {0} authenticated", sFullName));

                        UpdateCachedInformation();
                    }
                }
                catch (Exception e)
                {
                    Logger.Log(Level.INFO, new Token("CTIConnector"), String.Format("ElderixAppExchange::UpdateSid: Unable to get userId. Error Message: {0}.  Exception: {1}", m_Session.ErrorMessage, e.Message));
                    UserId = string.Empty;
                }
            }
        }
    }
}
