/*
 * Three icon sizes, declared from 48x48 (0) down to 16x16.
 */
namespace jaltaRen.Common.Graphics
{
    public enum eIconSize
    {
        bmp48x48,
        bmp32x32,
        bmp16x16
    }
}
