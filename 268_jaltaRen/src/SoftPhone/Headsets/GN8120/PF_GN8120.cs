/*
 * Numeric codes for headset buttons, for LED colours per button and for colour states, each using
 * -1 for an unknown or off value.
 */
namespace jaltaRen.SoftPhone.Headsets.GN8120
{
    /// <summary>
    /// The buttons available to control on a GN8120 headset.
    /// </summary>
    public enum PF_GN8120_BUTTON
    {
        PF_GN8120_UNKNOWN_BUTTON = -1,
        PF_GN8120_GREEN_BUTTON = 0,
        PF_GN8120_WHITE_BUTTON = 1,
        PF_GN8120_RED_BUTTON = 2,
        /// <summary>
        /// PF_GN8120_MAX_BUTTON is 3 and sits between the three coloured buttons and the volume
        /// buttons at 4 and 5.
        /// </summary>
        PF_GN8120_MAX_BUTTON = 3,
        PF_GN8120_VOLUP_BUTTON = 4,
        PF_GN8120_VOLDOWN_BUTTON = 5
    }

    public enum PF_GN8120_COLOR
    {
        PF_GN8120_COLOR_LED_OFF = -1,
        PF_GN8120_GREEN_BUTTON_GREEN_LED = 0,
        PF_GN8120_WHITE_BUTTON_WHITE_LED = 1,
        PF_GN8120_WHITE_BUTTON_BLUE_LED = 2,
        PF_GN8120_WHITE_BUTTON_GREEN_LED = 3,
        PF_GN8120_RED_BUTTON_RED_LED = 4,
        /// <summary>
        /// The five button LED colours take 0 to 4, just before this member at 5.
        /// </summary>
        PF_GN8120_MAX_BUTTON_LED_COLOR = 5
    }

    public enum PF_GN8120_COLOR_STATE
    {
        PF_GN8120_UKNOWN_COLOR_STATE = -1,
        PF_GN8120_IDLE = 0,
        PF_GN8120_RINGING = 1,
        PF_GN8120_TALKING = 2,
        PF_GN8120_HOLDING = 3
    }
}
