/*
 * Kind of external hot desking, stored in a byte, with None at 0.
 */
namespace jaltaRen.WinForms.SoftPhone
{
	public enum ExternalHotDeskingType : byte
	{
		None,
		User,
		Agent,
		Extension
	}
}
