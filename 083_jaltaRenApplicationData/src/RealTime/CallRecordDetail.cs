/*
 * Wraps an XML call detail record: the constructor loads the text into an XmlDocument and copies
 * the children of its Root element into typed fields, one per known CallInfoStreamType element
 * name. Each property setter updates its field and then writes the same value back into that
 * element under Root, adding the element when absent, so the fields and the document stay in step
 * through the setters. The CollectedInfo setter is the exception and skips the write when given
 * null. The document is parsed only once, in the constructor, so edits made through RawCallRecord
 * are not reflected in the fields.
 */
namespace jaltaRen.Application.Data.RealTime
{
    using System;
    using System.Xml;
    using jaltaRen.Lookup;

    /// <summary>
    /// Holds one call record both as parsed values and as the XmlDocument it came from, so callers
    /// can change fields and still pass on the full XML, including elements this class does not
    /// read.
    /// </summary>
    internal class CallRecordDetail
    {
        /// <summary>
        /// Element name located with the XPath "//Root", which finds the first element of that name
        /// at any depth, not only the document element.
        /// </summary>
        private const string mXmlCallInfoRoot = "Root";

        /// <summary>
        /// Guid and string fields start as Guid.Empty or empty text, so an element missing from the
        /// record reads back as those values.
        /// </summary>
        private System.Guid mAgentExtension = System.Guid.Empty;
        private System.Guid mAgentId = System.Guid.Empty;
        private string mAni = string.Empty;
        private string mCallbackClientPreferredTime = string.Empty;
        private string mCallbackTimeReceived = string.Empty;
        private string mCallerName = string.Empty;
        private string mCollectedDigits = string.Empty;
        private string mCollectedInfo = string.Empty;
        private string mDnis = string.Empty;
        private string mDnisName = string.Empty;
        private string mExtensionDescription = string.Empty;
        private System.Guid mExtensionId = System.Guid.Empty;
        /// <summary>
        /// Has no initializer, so ExtensionName returns null when the record has no ExtensionName
        /// element.
        /// </summary>
        private string mExtensionName;
        private System.Guid mQueueId = System.Guid.Empty;
        /// <summary>
        /// Readonly reference, but the document itself is changed in place by every merge and is
        /// handed out live by RawCallRecord.
        /// </summary>
        private readonly XmlDocument mRawCallRecord = new XmlDocument();
        /// <summary>
        /// Defaults to SoftPhone, the first member of MediaTypes, when the record has no
        /// OriginatingMedia element.
        /// </summary>
        private MediaTypes mOriginatingMedia;

        /// <summary>
        /// Initializes a new instance of the <see cref="CallRecordDetail"/> class.
        /// </summary>
        /// <param name="callDetailRecord">The call detail record.</param>
        public CallRecordDetail(string callDetailRecord)
        {
            // LoadXml throws XmlException on malformed text before any field is set; parsing must
            // follow loading because it reads from this document.
            this.mRawCallRecord.LoadXml(callDetailRecord);
            this.ParseCallDetailStream(this.mRawCallRecord);
        }

        /// <summary>
        /// Gets or sets the extension identifier.
        /// </summary>
        /// <value>
        /// The extension identifier.
        /// </value>
        public System.Guid ExtensionId
        {
            get
            {
                return this.mExtensionId;
            }

            set
            {
                this.mExtensionId = value;
                // Guid.ToString writes the hyphenated 32-digit form, which the constructor in
                // ParseCallDetailStream converts back through new Guid.
                this.MergeCallRecordData(CallInfoStreamType.ExtensionKey, value.ToString());
            }
        }

        /// <summary>
        /// Gets or sets the name of the extension.
        /// </summary>
        /// <value>
        /// The name of the extension.
        /// </value>
        public string ExtensionName
        {
            get
            {
                return this.mExtensionName;
            }

            set
            {
                this.mExtensionName = value;
                this.MergeCallRecordData(CallInfoStreamType.ExtensionName, value);
            }
        }

        /// <summary>
        /// Gets or sets the extension description.
        /// </summary>
        /// <value>
        /// The extension description.
        /// </value>
        public string ExtensionDescription
        {
            get
            {
                return this.mExtensionDescription;
            }

            set
            {
                this.mExtensionDescription = value;
                this.MergeCallRecordData(CallInfoStreamType.ExtensionDescription, value);
            }
        }

        /// <summary>
        /// Gets or sets the originating media.
        /// </summary>
        /// <value>
        /// The originating media.
        /// </value>
        public MediaTypes OriginatingMedia
        {
            get
            {
                return this.mOriginatingMedia;
            }

            set
            {
                this.mOriginatingMedia = value;
                // Enum.ToString writes the member name, for example "Chat", which Enum.Parse reads
                // back to the same member.
                this.MergeCallRecordData(CallInfoStreamType.OriginatingMedia, value.ToString());
            }
        }

        /// <summary>
        /// Gets or sets the agent identifier.
        /// </summary>
        /// <value>
        /// The agent identifier.
        /// </value>
        public System.Guid AgentId
        {
            get
            {
                return this.mAgentId;
            }

            set
            {
                this.mAgentId = value;
                this.MergeCallRecordData(CallInfoStreamType.AgentID, value.ToString());
            }
        }

        /// <summary>
        /// Gets or sets the agent extension.
        /// </summary>
        /// <value>
        /// The agent extension.
        /// </value>
        public System.Guid AgentExtension
        {
            get
            {
                return this.mAgentExtension;
            }

            set
            {
                this.mAgentExtension = value;
                this.MergeCallRecordData(CallInfoStreamType.AgentExtension, value.ToString());
            }
        }

        /// <summary>
        /// Gets or sets the queue identifier.
        /// </summary>
        /// <value>
        /// The queue identifier.
        /// </value>
        public System.Guid QueueId
        {
            get
            {
                return this.mQueueId;
            }

            set
            {
                this.mQueueId = value;
                this.MergeCallRecordData(CallInfoStreamType.Queue, value.ToString());
            }
        }

        /// <summary>
        /// Gets or sets the name of the caller.
        /// </summary>
        /// <value>
        /// The name of the caller.
        /// </value>
        public string CallerName
        {
            get
            {
                return this.mCallerName;
            }

            set
            {
                this.mCallerName = value;
                this.MergeCallRecordData(CallInfoStreamType.PFCALLERNAME, value);
            }
        }

        /// <summary>
        /// Gets or sets the ani.
        /// </summary>
        /// <value>
        /// The ani.
        /// </value>
        public string Ani
        {
            get
            {
                return this.mAni;
            }

            set
            {
                this.mAni = value;
                this.MergeCallRecordData(CallInfoStreamType.PFANI, value);
            }
        }

        /// <summary>
        /// Gets or sets the dnis.
        /// </summary>
        /// <value>
        /// The dnis.
        /// </value>
        public string Dnis
        {
            get
            {
                return this.mDnis;
            }

            set
            {
                this.mDnis = value;
                this.MergeCallRecordData(CallInfoStreamType.PFDNIS, value);
            }
        }

        /// <summary>
        /// Gets or sets the dnis name.
        /// </summary>
        /// <value>
        /// The dnis name.
        /// </value>
        public string DnisName
        {
            get
            {
                return this.mDnisName;
            }

            set
            {
                this.mDnisName = value;
                this.MergeCallRecordData(CallInfoStreamType.PFDNISNAME, value);
            }
        }

        /// <summary>
        /// Gets or sets the collected digits.
        /// </summary>
        /// <value>
        /// The collected digits.
        /// </value>
        public string CollectedDigits
        {
            get
            {
                return this.mCollectedDigits;
            }

            set
            {
                this.mCollectedDigits = value;
                this.MergeCallRecordData(CallInfoStreamType.PFVERIFIEDCOLLECTEDDIGITS, value);
            }
        }

        /// <summary>
        /// Gets or sets the collected information.
        /// </summary>
        /// <value>
        /// The collected information.
        /// </value>
        public string CollectedInfo
        {
            get
            {
                return this.mCollectedInfo;
            }

            set
            {
                this.mCollectedInfo = value;
                // Only this setter guards against null; with null the field changes but the XML
                // element keeps its previous text.
                if (value != null)
                {
                    this.MergeCallRecordData(CallInfoStreamType.PFCOLLECTEDINFO, value);
                }
            }
        }

        /// <summary>
        /// Gets or sets the callback time received.
        /// </summary>
        /// <value>
        /// The callback time received.
        /// </value>
        public string CallbackTimeReceived
        {
            get
            {
                return this.mCallbackTimeReceived;
            }

            set
            {
                this.mCallbackTimeReceived = value;
                // Writes both element names so the record carries the same value under each;
                // parsing maps either one to this field.
                this.MergeCallRecordData(CallInfoStreamType.PFCALLBACKTIMERECEIVED, value);
                this.MergeCallRecordData(CallInfoStreamType.CallbackTimeReceived, value);
            }
        }

        /// <summary>
        /// Gets or sets the callback preferred time.
        /// </summary>
        /// <value>
        /// The callback preferred time.
        /// </value>
        public string CallbackPreferredTime
        {
            get
            {
                return this.mCallbackClientPreferredTime;
            }

            set
            {
                this.mCallbackClientPreferredTime = value;
                this.MergeCallRecordData(CallInfoStreamType.PFCALLBACKCLIENTPREFERREDTIME, value);
            }
        }

        /// <summary>
        /// Gets the raw call record.
        /// </summary>
        /// <value>
        /// The raw call record.
        /// </value>
        public XmlDocument RawCallRecord
        {
            get
            {
                // Returns the live document, not a copy, so changes made through it are written
                // out with the record but do not update the typed fields.
                return this.mRawCallRecord;
            }
        }

        /// <summary>
        /// Sets the text of the Root child named after the stream, creating it when missing.
        /// Example: setting Ani to "5551234" on a record without a PFANI element appends PFANI with
        /// that text; a second set overwrites it instead of adding a duplicate.
        /// </summary>
        private void MergeCallRecordData(CallInfoStreamType @stream, string value)
        {
            // The record must contain a Root element; if it does not, the call on root throws
            // NullReferenceException.
            var root = this.mRawCallRecord.SelectSingleNode(string.Format("//{0}", mXmlCallInfoRoot));
            // A bare name in SelectSingleNode matches direct child elements of Root only, and only
            // the first one when duplicates exist.
            var streamEntry = root.SelectSingleNode(@stream.ToString());
            if (streamEntry == null)
            {
                // Created with an empty namespace, matching how the lookup by bare name finds it
                // on later sets.
                var newEntry = this.mRawCallRecord.CreateNode(XmlNodeType.Element, @stream.ToString(), string.Empty);
                newEntry.InnerText = value;
                root.AppendChild(newEntry);
            }
            else
            {
                streamEntry.InnerText = value;
            }
        }

        /// <summary>
        /// Walks every CallInfoStreamType value, looks up a Root child with that name, and converts
        /// its text into the matching field; absent elements leave fields at their initial values.
        /// </summary>
        private void ParseCallDetailStream(XmlDocument @record)
        {
            // Same requirement as in MergeCallRecordData: without a Root element this throws
            // NullReferenceException.
            var root = @record.SelectSingleNode(string.Format("//{0}", mXmlCallInfoRoot));
            // An empty Root skips parsing entirely, leaving every field at its initial value; a
            // Root holding only text still enters the loop but finds no elements.
            if (root.HasChildNodes)
            {
                // Enum.GetValues returns members in order of their underlying values, which
                // decides which of two elements mapped to one field is read last.
                foreach (CallInfoStreamType stream in Enum.GetValues(typeof(CallInfoStreamType)))
                {
                    var data = root.SelectSingleNode(@stream.ToString());

                    if (data != null)
                    {
                        switch (stream)
                        {
                            case CallInfoStreamType.PFCALLERNAME:
                                this.mCallerName = data.InnerText;
                                break;

                            case CallInfoStreamType.PFANI:
                                this.mAni = data.InnerText;
                                break;

                            case CallInfoStreamType.PFDNIS:
                                this.mDnis = data.InnerText;
                                break;

                            case CallInfoStreamType.PFDNISNAME:
                                this.mDnisName = data.InnerText;
                                break;

                            case CallInfoStreamType.PFVERIFIEDCOLLECTEDDIGITS:
                                this.mCollectedDigits = data.InnerText;
                                break;

                            // Both element names fill one field; when both are present, whichever
                            // stream comes later in the enum order overwrites the other.
                            case CallInfoStreamType.PFCALLBACKTIMERECEIVED:
                            case CallInfoStreamType.CallbackTimeReceived:
                                this.mCallbackTimeReceived = data.InnerText;
                                break;

                            case CallInfoStreamType.PFCALLBACKCLIENTPREFERREDTIME:
                                this.mCallbackClientPreferredTime = data.InnerText;
                                break;

                            case CallInfoStreamType.PFCOLLECTEDINFO:
                                this.mCollectedInfo = data.InnerText;
                                break;

                            case CallInfoStreamType.AgentID:
                                // Empty text becomes Guid.Empty; any other text must be a valid
                                // Guid string or the constructor throws FormatException. The same
                                // rule holds for the three Guid cases below.
                                this.mAgentId = data.InnerText == string.Empty ? System.Guid.Empty : new System.Guid(data.InnerText);
                                break;

                            case CallInfoStreamType.AgentExtension:
                                this.mAgentExtension = data.InnerText == string.Empty ? System.Guid.Empty : new System.Guid(data.InnerText);
                                break;

                            case CallInfoStreamType.Queue:
                                this.mQueueId = data.InnerText == string.Empty ? System.Guid.Empty : new System.Guid(data.InnerText);
                                break;

                            case CallInfoStreamType.ExtensionKey:
                                this.mExtensionId = data.InnerText == string.Empty ? System.Guid.Empty : new System.Guid(data.InnerText);
                                break;

                            case CallInfoStreamType.ExtensionName:
                                this.mExtensionName = data.InnerText;
                                break;

                            case CallInfoStreamType.ExtensionDescription:
                                this.mExtensionDescription = data.InnerText;
                                break;

                            case CallInfoStreamType.OriginatingMedia:
                                // Enum.Parse is case-sensitive here and throws ArgumentException
                                // for empty or unknown text; it also accepts a numeric string such
                                // as "2", which yields Email.
                                this.mOriginatingMedia = (MediaTypes)Enum.Parse(typeof(MediaTypes), data.InnerText);
                                break;

                            // Streams without a case here are not read from the record. Their
                            // fields keep their initial values after loading.
                            default:
                                break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Member order fixes the underlying values 0 to 3, so SoftPhone is the default for an
        /// unset field.
        /// </summary>
        public enum MediaTypes
        {
            SoftPhone,
            Fax,
            Email,
            Chat
        }
    }
}
