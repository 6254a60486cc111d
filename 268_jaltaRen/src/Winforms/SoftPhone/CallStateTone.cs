/*
 * Call progress tones: none, dial, ringback, busy and reorder.
 */
namespace jaltaRen.WinForms.SoftPhone
{
	public enum CallStateTone
	{
		eNone = 0,
		eDialTone = 1,
		eRingBack = 2,
		eBusy = 3,
		eReorder = 4
	};
}
