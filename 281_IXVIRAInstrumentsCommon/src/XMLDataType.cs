using System;
using System.ComponentModel;

namespace IXVIRA.Instruments.Common
{
	/// <summary>
	/// A control's whole state as the XML string that XMLPersist writes and reads (Image's
	/// DataStream); XMLDataConverter turns it to and from that string.
	/// </summary>
	[Serializable]
	[TypeConverter(typeof(XMLDataConverter))]
	public class XMLDataType
	{
		public XMLDataType(string xmlData)
		{
			XMLData = xmlData;
		}

		public string XMLData { get; private set; }

		public override string ToString()
		{
			return XMLData;
		}
	}
}
