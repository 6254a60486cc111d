/*
 * An integer-backed boolean, FALSE 0 and TRUE 1, used for native struct fields.
 */
namespace jaltaRen.WinForms.SoftPhone
{
	public enum PF_BOOL_TYPE
	{
		FALSE	= 0,
		TRUE	= 1,
	}
}
