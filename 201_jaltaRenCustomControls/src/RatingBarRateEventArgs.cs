namespace jaltaRen.CustomControls
{
    /// <summary>
    /// The event data of the OnRateChanged handler (RatingBarTypes.cs). Nothing in the tree raises
    /// or reads it, so it carries no members.
    /// </summary>
    public class RatingBarRateEventArgs : System.EventArgs
    {
    }
}
