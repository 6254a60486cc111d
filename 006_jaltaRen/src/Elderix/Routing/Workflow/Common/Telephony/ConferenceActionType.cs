namespace Elderix.Routing.Workflow.Common.Telephony
{
    /// <summary>
    /// Actions that can be applied to a party within a conference.
    /// </summary>
    public enum ConferenceActionType
    {
        /// <summary>
        /// Request that the conferencee be held within the conference.
        /// </summary>
        Hold,

        /// <summary>
        /// Remove the hold status from the conferenee
        /// </summary>
        RemoveHold,

        /// <summary>
        /// Request that the conferencee be muted within the conference.
        /// </summary>
        Mute,

        /// <summary>
        /// Request that the conferencee be unmuted within the conference.
        /// </summary>
        Unmute,

        /// <summary>
        /// Request that the conferencee no longer hear the conference after which they'll be unable to speak to the conference.
        /// </summary>
        Deaf,

        /// <summary>
        /// Request that the conferencee be undeaf within the conference.
        /// </summary>
        Undeaf,

        /// <summary>
        /// Rude and abrupt. Bids a farewell to the conferencee, basically.
        /// </summary>
        Kick,

        /// <summary>
        /// Play a sound file to one party
        /// </summary>
        Play,

        AddMember = 8,
    }
}
