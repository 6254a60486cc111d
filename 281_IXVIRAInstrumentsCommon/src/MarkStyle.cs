/*
 * Lists mark looks: none, circle, triangle, arrow or a picture.
 */
namespace IXVIRA.Instruments.Common {
    public enum MarkStyle {
        None,
        Circle,
        Triangle,
        Arrow,
        Picture
    }
}
