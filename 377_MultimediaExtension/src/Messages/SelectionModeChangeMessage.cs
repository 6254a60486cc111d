/*
 * Carries a single flag saying whether selection mode is switched on or off.
 */
namespace MultimediaExtension.Messages
{
    public class SelectionModeChangeMessage
    {
        public bool IsSelectionModeEnabled { get; set; }
    }
}
