using System.ComponentModel;
using System.Xml.Serialization;
using System.IO;


namespace SummarizeForm
{
	[XmlType(TypeName = "AdvancedSummarizeSettings")]
	public class AdvancedSummarizeSettings : BindingList<AdvancedSetting>
	{
		public void Save(string aFileName)
		{
			// FileMode.Create overwrites any existing file.
			using (FileStream aFile = new FileStream(aFileName, FileMode.Create))
			{
				var ser = new XmlSerializer(typeof(AdvancedSummarizeSettings));
				ser.Serialize(aFile, this);
			}
		}
		public static AdvancedSummarizeSettings Open(string aFileName)
		{
			AdvancedSummarizeSettings advancedSettings = null;
			// A missing file is created empty, and deserializing an empty file throws rather than
			// returning null.
			using (FileStream aFile = new FileStream(aFileName, FileMode.OpenOrCreate))
			{
				var ser = new XmlSerializer(typeof(AdvancedSummarizeSettings));
				advancedSettings = ser.Deserialize(aFile) as AdvancedSummarizeSettings;
			}
			return advancedSettings;
		}
	}
}
