using System;
using System.Collections.Generic;
using System.Data;
using System.Xml;

namespace jaltaRen.CallControl.Toolkit
{
    /// <summary>
    /// Represents a particular call and the information contained within it.  The "CallInfo" will only contain the information in the Xml Data area.  If the call has no Xml Data then the "CallInfo" will be empty.
    /// </summary>
    public class CallInfo
    {
        #region Constants

        /// <summary>
        /// The caller number(ANI) of the call.
        /// </summary>
        public const string KEY_CALLER_NUMBER = "PFANI";

        /// <summary>
        /// The caller's name from the Xml data.
        /// </summary>
        public const string KEY_CALLER_NAME = "PFCALLERNAME";

        /// <summary>
        /// Verified digits collected by a "Collect Digits" action within a "Treatment Profile".  This Information only appears on calls processed by a "Treatment Profile chain" which uses the "Collect Digits" action.
        /// </summary>
        public const string KEY_COLLECTED_DIGITS = "PFVERIFIEDCOLLECTEDDIGITS";

        /// <summary>
        /// Dialed number of the call.
        /// </summary>
        public const string KEY_DNIS = "PFDNIS";

        /// <summary>
        /// Name of the queue the call has been routed to.
        /// </summary>
        public const string KEY_QUEUE = "Queue";

        /// <summary>
        /// Name of the Receiving Agent on the call.  This Information only appears on internal and transferred calls.
        /// </summary>
        public const string KEY_RECEIVING_AGENT = "ReceivingAgent";

        /// <summary>
        /// Extension of the Receiving Agent on the call.  This Information only appears on internal and transferred calls.
        /// </summary>
        public const string KEY_RECEIVING_EXTENSION = "ReceivingExtension";

        /// <summary>
        /// Name of the sending agent.  This Information only appears on internal and transferred calls.
        /// </summary>
        public const string KEY_SENDING_AGENT = "SendingAgent";

        /// <summary>
        /// Extension of the sending agent.  This Information only appears on internal and transferred calls.
        /// </summary>
        public const string KEY_SENDING_EXTENSION = "SendingExtension";

        #endregion

        #region Declarations

        private string callID;
        /// <summary>
        /// Empty for the parameterless constructor; the dictionary then stays empty until AddValue
        /// is called.
        /// </summary>
        private string xmlData = string.Empty;
        private Dictionary<string, string> values = new Dictionary<string, string>();
        /// <summary>
        /// Shared by every instance, so all parses use one name table and parser context.
        /// </summary>
        private static NameTable nt = new NameTable();
        private static XmlNamespaceManager nsmgr = new XmlNamespaceManager(nt);
        private static XmlParserContext context = new XmlParserContext(null, nsmgr, null, XmlSpace.None);

        #endregion

        #region Constructors

        /// <summary>
        /// Create a new instance of the CallInfo class.
        /// </summary>
        public CallInfo()
        {
            // Do Nothing
        }

        /// <summary>
        /// Create a new instance of the CallInfo class and fill it with the provided information.
        /// </summary>
        /// <param name="callID"></param>
        /// <param name="xmlData"></param>
        public CallInfo(String callID, String xmlData)
        {
            this.callID = callID;
            this.xmlData = xmlData;
            // Parsing happens once here, so later changes to values come only from AddValue.
            UpdateDictionaryFromXml(this.xmlData, values);
        }

        #endregion

        #region Properties

        public string CallID
        {
            get { return callID; }
        }

        /// <summary>
        /// Origins number for the call.
        /// </summary>
        public string CallerNumber
        {
            get 
            {
                return GetValue(KEY_CALLER_NUMBER);
            }
        }

        public string CallerName
        {
            get
            {
                return GetValue(KEY_CALLER_NAME);
            }
        }

        /// <summary>
        /// Called number for the call.
        /// </summary>
        public string DNIS
        {
            get 
            {
                return GetValue(KEY_DNIS);
            }
        }

        /// <summary>
        /// Verified digits collected by a "Collect Digits" action within a "Treatment Profile".  This property only returns a value for calls processed by a "Treatment Profile chain" which uses the "Collect Digits" action.
        /// </summary>
        public string CollectedDigits
        {
            get
            {
                return GetValue(KEY_COLLECTED_DIGITS);
            }
        }

        /// <summary>
        /// Name of the queue the call has been routed to.
        /// </summary>
        public string Queue
        {
            get 
            {
                return GetValue(KEY_QUEUE);
            }
        }

        /// <summary>
        /// Name of the Receiving Agent on the call.  This Information only appears on internal and transferred calls.
        /// </summary>
        public string ReceivingAgent
        {
            get 
            {
                return GetValue(KEY_RECEIVING_AGENT);
            }
        }

        /// <summary>
        /// Extension of the Receiving Agent on the call.  This Information only appears on internal and transferred calls.
        /// </summary>
        public string ReceivingExtension
        {
            get 
            {
                return GetValue(KEY_RECEIVING_EXTENSION);
            }
        }

        /// <summary>
        /// Name of the sending agent.  This Information only appears on internal and transferred calls.
        /// </summary>
        public string SendingAgent
        {
            get 
            {
                return GetValue(KEY_SENDING_AGENT);
            }
        }

        /// <summary>
        /// Extension of the sending agent.  This Information only appears on internal and transferred calls.
        /// </summary>
        public string SendingExtension
        {
            get 
            {
                return GetValue(KEY_SENDING_EXTENSION);
            }
        }

        /// <summary>
        /// Raw Xml data stream.
        /// </summary>
        public string XMLData
        {
            get 
            {
                return xmlData;
            }
        }

        /// <summary>
        /// All values returned in the Xml.
        /// </summary>
        public Dictionary<string, string> Values
        {
            get 
            {
                return values;
            }
        }

        #endregion

        #region Private

        private void UpdateDictionaryFromXml(string xmlFragment, Dictionary<string, string> values)
        {
            try
            {
                DataSet ds = new DataSet();
                // XmlNodeType.Element parses the text as a fragment, so several top-level elements
                // are accepted.
                XmlTextReader reader = new XmlTextReader(xmlFragment, XmlNodeType.Element, context);
                // Disabling the resolver and prohibiting DTDs stops the parse from loading
                // external entities.
                reader.XmlResolver = null;
                reader.DtdProcessing = DtdProcessing.Prohibit;
                // Each repeated element becomes a DataTable row, and its child elements or
                // attributes become columns.
                ds.ReadXml(reader, XmlReadMode.Auto);

                foreach (DataTable dt in ds.Tables)
                {
                    foreach (DataRow dr in dt.Rows)
                    {
                        foreach (DataColumn dc in dt.Columns)
                        {
                            // Keys are column names only. The same column name in a later row or
                            // table overwrites the earlier value, so the last one read wins.
                            // Non-string cells and DBNull become null.
                            AddValue(dc.ColumnName, dr[dc] as string);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Malformed Xml is only logged. Values read before the failure remain, and the
                // constructor does not throw.
                Utility.LogError(ex.Message);
            }
        }

        #endregion

        #region Internal Methods

        /// <summary>
        /// Adds/Updates a value in the call information.
        /// </summary>
        /// <param name="key">Key for the attribute to be added/updated.</param>
        /// <param name="value">Value for the attribute to be added/updated.</param>
        public void AddValue(string key, string value)
        {
            // An existing key is overwritten, so duplicate keys never throw.
            if (values.ContainsKey(key))
            {
                values[key] = value;
            }
            else
            {
                values.Add(key, value);
            }
        }

        /// <summary>
        /// Returns the value from the call information if found or empty string
        /// </summary>
        /// <param name="key">Key for the attribute to retrieve.</param>
        public string GetValue(string key)
        {
            // A missing key returns an empty string, but a key stored with a null value returns
            // null.
            if (!values.ContainsKey(key))
            {
                return String.Empty;
            }
            else
            {
                return values[key];
            }
        }


        #endregion
    }
}
