namespace BrariTo.RAI
{
    /// <summary>
    /// The values are wire codes, so the numbers must not be renumbered.
    /// </summary>
    public enum RaiAnnotationResult
    {
        /// <summary>
        /// Call successfully annotated
        /// </summary>
        Ok = 0,

        /// <summary>
        /// One of the field names in the annotation was not a valid database field
        /// </summary>
        FieldNotFound = 1,

        /// <summary>
        /// Recorder could not find the call to annotate, perhaps the call callId was incorrect of the call has since been deleted
        /// </summary>
        CallNotFound = 2,

        /// <summary>
        /// The database to search for the call and annotate could not be found
        /// </summary>
        DatabaseNotFound = 3,

        /// <summary>
        /// The current user does not have permission to annotate
        /// </summary>
        NotAllowed = 4,

        /// <summary>
        /// Trying to annotated a field marked as read only
        /// </summary>
        ReadOnly = 5,

        /// <summary>
        /// Sending an annotation where the field length of a specific annotation sent was incorrect 
        /// </summary>
        BadDataLength = 6,

        /// <summary>
        /// The call defnitely exists but for some reason wasn't annotated
        /// </summary>
        Failed = 7
    }
}
