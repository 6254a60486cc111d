/*
 * Builds call-detail events from one of two sources, a client-application ACD record or a
 * conversation event, and turns the detail XML that each source carries into high-priority named
 * details. Both constructors pass the XML text through CreateKeyValueDataFromXmlData, which
 * flattens the elements into a name-to-text dictionary. Each pair then goes to the base AddDetail,
 * so a name that is already present keeps its first value. Events of this type report
 * IgnoreForTrace as true.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;
using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.BAL.DataAnalysis.Event;
using jaltaRen.BAL.DataAnalysis.Interfaces;
using jaltaRen.Framework.Common.Logging;
using Elderix.PlatformGateway.Messaging;


namespace jaltaRen.BAL.DataAnalysis.CallRecordLinking
{
    /// <summary>
    /// This is used to hold the call details from the client application
    /// </summary>
    public class CallDetailEventData : CallEventData
    {
        #region Constructors

        public CallDetailEventData(IACDRecord record)
        {
            if (record.Parser.IsClientCallDetailEvent)
            {
                // The extension is preferred as the event's device, and the agent is used only
                // when the extension is null.
                RawDevice = (Devices.Device)record.Extn ?? record.Agent;
                Dictionary<string, string> keyValueData = CreateKeyValueDataFromXmlData(record.Parser.CallInfo);
                foreach (string key in keyValueData.Keys)
                {
                    AddDetail(new CallEventDetail
                    {
                        DetailName = key,
                        Value = keyValueData[key],
                        Priority = CallEventDetail.HighPriority
                    });
                }
            }
        }

        /// <summary>
        /// Every property stays at its default when cEvent or its MessageInfo is null.
        /// </summary>
        public CallDetailEventData(ConvEvent cEvent)
        {
            // For some call types, there is no Supplemental event to break out the name and address, therefore we can
            // query the CallDetail attribute for our information. To date the only known call type in this category
            // is the CallRequestEvent.

            if (cEvent != null && cEvent.MyConversationEvent.MessageInfo != null)
            {
                RawDevice = cEvent.PrimaryDevice;
                string detailXml = string.Empty;

                // The contents of every item typed CallDetail are joined in arrival order into one
                // string before parsing.
                foreach (MessageInfoItem item in cEvent.MyConversationEvent.MessageInfo)
                {
                    if (item.ContentTypeAndSubtype == "CallDetail")
                    {
                        detailXml = $"{detailXml}{item.Contents}";
                    }
                }

                if (!string.IsNullOrEmpty(detailXml))
                {
                    Dictionary<string, string> keyValueData = CreateKeyValueDataFromXmlData(detailXml);
                    foreach (string key in keyValueData.Keys)
                    {
                        AddDetail(new CallEventDetail
                        {
                            DetailName = key,
                            Value = keyValueData[key],
                            Priority = CallEventDetail.HighPriority
                        });
                    }
                }

                Media = cEvent.Media;
                // The global call id is stored in lower case, so a lookup in CallIds matches only
                // the lower-case form of an id.
                callIds.Add(cEvent.GlobalCallId.ToLowerInvariant());

                EventTime = cEvent.EventTime;
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Reads every element except one named Root and maps its name to its text, so
        /// &lt;Root&gt;&lt;A&gt;x&lt;/A&gt;&lt;B&gt;y&lt;/B&gt;&lt;/Root&gt; gives {A: x, B: y}.
        /// When an element name repeats, the last value is kept.
        /// </summary>
        public static Dictionary<string, string> CreateKeyValueDataFromXmlData(string xmlData)
        {
            var results = new Dictionary<string, string>();

            try
            {
                var xmlReader = new XmlTextReader(new StringReader(xmlData));
                // Clearing the resolver stops the reader from fetching external entities or DTDs
                // that the XML refers to.
                xmlReader.XmlResolver = null;

                while (xmlReader.Read())
                {
                    if (xmlReader.NodeType == XmlNodeType.Element && xmlReader.Name != "Root")
                    {
                        results[xmlReader.Name] = xmlReader.ReadString();
                    }
                }
            }
            catch (Exception e)
            {
                // Any parse failure, null input included, is logged, and the entries read before
                // the failure are still returned.
                Logger.Log(Level.Error, new Token("CreateKeyValueDataFromXMLData"), "{0}",  e.ToString());
            }
            return results;
        }

        #endregion

        #region Properties

        public override bool IgnoreForTrace
        {
            get
            {
                return true;
            }
        }

        #endregion
    }
}
