namespace BrariTo.RAI
{
    /// <summary>
    /// Ok is 1; 0 is the failing default.
    /// </summary>
    public enum RaiRecordableItemStatus
    {
        /// <summary>
        /// default state for a failing command
        /// </summary>
        UndefinedError = 0,

        /// <summary>
        /// command has been processed successfully
        /// </summary>
        Ok = 1,

        /// <summary>
        /// An operation (such as making a recorder item or channel un-recordable) was attempted and no recorded items were selected
        /// </summary>
        NoRecordedItemsSelected = 2,

        /// <summary>
        /// An operation (such as making a recorder item or channel recordable) was attempted and no unrecorded items were selected
        /// </summary>
        NoUnrecordedItemsSelected = 3,

        /// <summary>
        /// An attempt was made to delete from the list whilst there were no calls within the list to delete
        /// </summary>
        NoItemsToDelete = 4,

        /// <summary>
        /// An attempt was made to delete from the list and one or more recorded items were selected
        /// </summary>
        ItemToDeleteIsRecorded = 5,

        TooManyRecordedItems = 6,

        /// <summary>
        /// error state indicating an incorrectly filled data structure for the command
        /// </summary>
        UnexpectedAction = 7,

        /// <summary>
        /// Possibly recoverable error state during integration test where the client fails to fill the data
        /// structure in one go so the server waits a little while for the client to try and send more data to
        /// complete the response. Since the test is conducted synchronously with a single data structure, this
        /// return code indicates an error (in the workings of the test rather than in the function under test) that
        /// the response is incomplete. In other test scenarious can reulst in a 'not an error' case.
        /// </summary>
        WaitingForMoreItems = 8,

        CannotChanageModeTooManyRecordedItems = 9,

        CannotChangeModeNortelPPLicensed = 10,

        RecorderCommsError = 11
    }
}
