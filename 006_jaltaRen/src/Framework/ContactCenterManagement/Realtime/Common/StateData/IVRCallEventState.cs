namespace jaltaRen.Framework.ContactCenterManagement.Realtime.Common.StateData {
    /// <summary>
    /// An internal state that the processing of an event, action or both occured.
    /// </summary>
    public enum IVRCallEventState : byte {
        /// <summary>
        /// The enum is stored as a byte; Unknown is 0 and the default for a record that has not
        /// been set.
        /// </summary>
        Unknown = 0,

        /// <summary>
        ///  A caller has entered the system, but no action has been taken in response.
        /// </summary>
        Enter,

        /// <summary>
        /// The caller has hung up and the call was locally cleaned up. 
        /// </summary>
        Exit,

        /// <summary>
        /// Callr has taken an action in respose to an enter or another condition.
        /// </summary>
        Update,
        CallExited = 4,
        CallInformationUpdated = 5,
        None = 6,
        CallEntered = 7,
        Active = 8,
        Paused = 9,
    }
}
