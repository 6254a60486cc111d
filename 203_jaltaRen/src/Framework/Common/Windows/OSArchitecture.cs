/*
 * Operating system architecture: x86 (0) or x64 (1).
 */
namespace jaltaRen.Framework.Common.Windows
{
    public enum OSArchitecture
    {
        x86,
        x64
    }
}
