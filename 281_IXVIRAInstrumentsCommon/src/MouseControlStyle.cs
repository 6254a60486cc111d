/*
 * Lists the Follow and Increment styles of mouse control.
 */
namespace IXVIRA.Instruments.Common {
    public enum MouseControlStyle {
        Follow,
        Increment
    }
}
