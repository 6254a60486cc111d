/*
 * Pairs a device ID with its item text; both values are fixed by the internal constructor.
 */
namespace BrariTo.RAI
{
    public sealed class RaiItemText
    {
        public uint DeviceID { get; private set; }
        public string ItemText { get; private set; }

        internal RaiItemText(uint deviceID, string itemText)
        {
            DeviceID = deviceID;
            ItemText = itemText;
        }
    }
}
