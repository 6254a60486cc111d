/*
 * Lists fax providers for open media; SelectFaxProvider comes first, so it is the default value 0.
 */
using System.ComponentModel;

namespace jaltaRen.Configuration.BusinessObjects.SupportedDevices {
	[TypeConverter(typeof(LocalizedEnumConverter<OpenMediaProviderType>))]
	public enum OpenMediaProviderType{
		SelectFaxProvider,
		OpenTextRightFaxDialogicBrooktroutTR1034series,
		GFIFaxmakerDialogicBrooktroutTR1034series,
		HostedFax
	}
}
