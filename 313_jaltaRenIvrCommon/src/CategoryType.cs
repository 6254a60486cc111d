/*
 * Tells system items (0) from custom ones (1).
 */
namespace jaltaRen.Ivr.Common
{
	public enum CategoryType
	{
		System = 0,
		Custom = 1
	}
}
