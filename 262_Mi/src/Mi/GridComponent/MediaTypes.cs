namespace Mi.GridComponent
{
    /// <summary>
    /// The media of the grid's common-query menu items (written for this build from its caller,
    /// FrmGridContainer.CommonFilter_Click): each name is the lower-case prefix of the items' names
    /// (emailFailedRoute, chatSystemInbox, smsHardAudit, openmediaAllFailedRoute ...), and is the
    /// value the item's filter gives the media field ("media:email"). The "any..." items match none.
    /// </summary>
    public enum MediaTypes
    {
        email,
        chat,
        sms,
        openmedia
    }
}
