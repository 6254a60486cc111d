/*
 * Two validation levels with explicit values: Information 0, Warning 1.
 */
namespace jaltaRen.Reporting
{
    public enum ValidationType
    {
        Information = 0x0,
        Warning = 0x1
    }
}
