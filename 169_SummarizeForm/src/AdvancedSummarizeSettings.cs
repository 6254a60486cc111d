/*
 * A bindable list of AdvancedSetting items is saved to and loaded from an XML file. Because
 * XmlSerializer goes through public properties, Save reads live registry values via the getters.
 * Open pushes Value and Exists back into the registry via the setters.
 */
using System.ComponentModel;
using System.Xml.Serialization;
using System.IO;


namespace SummarizeForm
{
	[XmlType(TypeName = "AdvancedSummarizeSettings")]
	public class AdvancedSummarizeSettings : BindingList<AdvancedSetting>
	{
		/// <summary>
		/// FileMode.Create overwrites any existing file at this path.
		/// </summary>
		public void Save(string aFileName)
		{
			using (FileStream aFile = new FileStream(aFileName, FileMode.Create))
			{
				var ser = new XmlSerializer(typeof(AdvancedSummarizeSettings));
				ser.Serialize(aFile, this);
			}
		}
		public static AdvancedSummarizeSettings Open(string aFileName)
		{
			AdvancedSummarizeSettings advancedSettings = null;
			// A missing file yields an empty settings list; no file is created on disk.
			if (!File.Exists(aFileName))
				return new AdvancedSummarizeSettings();
			using (FileStream aFile = new FileStream(aFileName, FileMode.Open))
			{
				var ser = new XmlSerializer(typeof(AdvancedSummarizeSettings));
				advancedSettings = ser.Deserialize(aFile) as AdvancedSummarizeSettings;
			}
			return advancedSettings;
		}
	}
}
