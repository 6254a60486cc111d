/*
 * Carries the event data for a split-button option click: an item Guid, a flag, an action and a
 * number.
 */
namespace YourSiteExplorer.Controls.CustomEventArgs
{
    using System;

    public class CustomSplitButtonOptionsClickEventArgs : EventArgs
    {
        public Guid ItemTag;
        public bool DirectDelete;
        public  CustomSplitButtonAction action;
        public int CustomAssosiateLinkNumber;
    }
}
