using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;

namespace jaltaRen.CallRecording.MIR
{
    /// <summary>
    /// This is a reference object that matches the response object from the Ace SDK.
    /// Used to de-serialize the xml string response from the restful request
    /// </summary>
    [Serializable]
    [XmlRoot("PhoneApp")]
    public class LiveCall
    {
        /// <summary>
        /// Element names must match the server's XML exactly and are case-sensitive; a missing
        /// element leaves the property at its default.
        /// </summary>
        [XmlElement("contextID")]
        public string contextID { get; set; }

        [XmlElement("conversationID")]
        public string conversationID { get; set; }

        [XmlElement("currentState")]
        public string currentState { get; set; }

        [XmlElement("deviceExtension")]
        public string deviceExtension { get; set; }

        [XmlElement("errorCode")]
        public string errorCode { get; set; }

        [XmlElement("errorMessage")]
        public string errorMessage { get; set; }

        /// <summary>
        /// A missing element reads as false.
        /// </summary>
        [XmlElement("hasCall")]
        public bool hasCall { get; set; }

        [XmlElement("hasRecording")]
        public bool hasRecording { get; set; }

        [XmlElement("isKept")]
        public string isKept { get; set; }

        [XmlElement("isMuted")]
        public string isMuted { get; set; }

        [XmlElement("kept")]
        public string kept { get; set; }

        [XmlElement("muted")]
        public string muted { get; set; }

        [XmlElement("pbxID")]
        public string pbxID { get; set; }

        /// <summary>
        /// Each repeated permittedSubsequentEvent element becomes one item in the list; no element
        /// at all leaves the list null.
        /// </summary>
        [XmlElement("permittedSubsequentEvent")]
        public List<string> permittedSubsequentEvent { get; set; }

        [XmlElement("TaggingField")]
        public List<TaggingField> taggingField { get; set; }

        [XmlElement("wrapup")]
        public string wrapup { get; set; }

        /// <summary>
        /// Not taken from the server reply in practice: GetState overwrites it from currentState
        /// and errorCode.
        /// </summary>
        [XmlElement("dralelioState")]
        public string DraleLioState { get; set; }
    }

    /// <summary>
    /// An object to represent the taggingField object.
    /// </summary>
    public class TaggingField
    {
        /// <summary>
        /// Each repeated entry element becomes one list item.
        /// </summary>
        [XmlElement("entry")]
        public List<Entry> Entries { get; set; }
    }

    /// <summary>
    /// An object to represent an entry of a tagging field.
    /// </summary>
    public class Entry
    {
        [XmlElement("entry")]
        public string Value { get; set; }
    }
}
