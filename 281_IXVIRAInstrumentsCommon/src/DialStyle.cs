/*
 * Lists dial looks: none, a circle, two pointer variants or a picture.
 */
namespace IXVIRA.Instruments.Common {
    public enum DialStyle {
        None,
        Circle,
        Pointer,
        Pointer2,
        Picture,
    }
}
