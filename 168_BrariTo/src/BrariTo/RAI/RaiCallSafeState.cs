namespace BrariTo.RAI
{
    /// <summary>
    /// Wire values stored in the CallSafeState database field.
    /// </summary>
    public enum RaiCallSafeState : uint
    {
        /// <summary>
        /// Gets a value which indicates the call is not protected by a CallSafe lock
        /// </summary>
        Unlocked = 0x00000000,

        /// <summary>
        /// Gets a value which indicates a CallSafe lock is in progress but not yet complete on this call
        /// </summary>
        LockPending = 0x00000001,

        /// <summary>
        /// Gets a value which indicates the call is protected by a CallSafe lock
        /// </summary>
        Locked = 0x00000002
    }
}
