/*
 * Answers, for one data item, whether it masks and the masking property's name.
 */
namespace jaltaRen.WinForms.CustomControls
{
	public interface IMaskCalculator<in T>
	{
		bool IsMasking(T data);
		string MaskingPropertyName(T data);
	}
}
