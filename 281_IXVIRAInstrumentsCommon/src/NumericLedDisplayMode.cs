/*
 * Chooses alphanumeric or numeric display for an LED readout.
 */
namespace IXVIRA.Instruments.Common {
    public enum NumericLedDisplayMode {
        AlphaNumeric,
        Numeric,
    }
}
