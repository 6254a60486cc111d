/*
 * Picks horizontal or vertical orientation, or asks to detect it automatically.
 */
namespace IXVIRA.Instruments.Common {
    public enum DisplayOrientation {
        AutoDetect,
        Horizontal,
        Vertical        
    }
}
