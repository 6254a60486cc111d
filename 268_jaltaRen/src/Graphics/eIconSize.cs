/*
 * Icon bitmap sizes, listed largest first, so bmp48x48 is zero.
 */
namespace jaltaRen.Graphics
{
	public enum eIconSize
	{
		bmp48x48,
		bmp32x32,
		bmp16x16
	}
}
