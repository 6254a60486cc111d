/*
 * Key indices: the prime line is 0 and line keys run 1 to 13. The soft buttons are left, center
 * and right, numbered 0 to 2.
 */
namespace jaltaRen.WinForms.SoftPhone
{
	public enum PF_5220_KEYS
	{
		PRIME_LINE = 0,
		LINE_01 = 1, 
		LINE_02 = 2,
		LINE_03 = 3,
		LINE_04 = 4,
		LINE_05 = 5,
		LINE_06 = 6,
		LINE_07 = 7,
		LINE_08 = 8,
		LINE_09 = 9,
		LINE_10 = 10,
		LINE_11 = 11,
		LINE_12 = 12,
		LINE_13 = 13
	}

	public enum PF_5220_SOFTBUTTON
	{
		LEFT = 0,
		CENTER = 1,
		RIGHT = 2
	}
}
