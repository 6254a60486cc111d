/*
 * Lays a digital LED display out horizontally or vertically.
 */
namespace IXVIRA.Instruments.Common {
    public enum DigitalLedMode {
        Horizontal,
        Vertical        
    }
}
