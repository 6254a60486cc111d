using System;

namespace jaltaRen.Interop.OfficeCommunicator
{
    /// <summary>
    /// Which contact of the communicator's ContactInfoList was added, changed or removed: its
    /// position in the list and its formatted URI.
    /// </summary>
    public class ContactInfoEventArgs : EventArgs
    {
        public int Index { get; set; }
        public string Key { get; set; }
    }
}
