/*
 * Chooses whether a display runs forward or backward.
 */
namespace IXVIRA.Instruments.Common {
    public enum DisplayDirection {
        Forward,
        Backward        
    }
}
