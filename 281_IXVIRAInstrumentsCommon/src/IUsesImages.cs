/*
 * Marks a type that exposes a settable ImageCollection.
 */
namespace IXVIRA.Instruments.Common {
    public interface IUsesImages {
        ImageCollection Images { get; set; }
    }
}
