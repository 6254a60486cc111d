using System;

namespace jaltaRen.Configuration.BusinessObjects.Util
{
    /// <summary>
    /// Swap ClientContext.AssociatedSite and then place it back when done.
    /// </summary>
    /// <example>
    /// <code>
    /// using (new AssociatedSiteSwap(serverSideSite.ID))
    /// {
    ///   SessionPropFactory.GetSessionProps("Misc.", "FeatureConfiguration");
    /// }
    /// </code>
    /// </example>
    public class AssociatedSiteSwap : IDisposable
    {
        /// <summary>
        /// Captured at construction so Dispose can restore it, even when the temporary value is the
        /// same.
        /// </summary>
        private readonly Guid mPreviousAssociatedSite;

        /// <summary>
        /// Initializes a new instance of the <see cref="AssociatedSiteSwap"/> class and
        /// replaces the active ClientContext.AssociatedSite with an empty site identifier.
        /// </summary>
        public AssociatedSiteSwap() :
            this(Guid.Empty)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="AssociatedSiteSwap"/> class and
        /// replaces the active ClientContext.AssociatedSite with the specified.
        /// </summary>
        /// <param name="temporarySiteId">Associated site identifier.</param>
        public AssociatedSiteSwap(Guid temporarySiteId)
        {
            // Nested swaps restore correctly only when they are disposed in reverse order, as
            // nested using blocks do.
            mPreviousAssociatedSite = ClientContext.AssociatedSite;
            ClientContext.AssociatedSite = temporarySiteId;
        }

        /// <summary>
        /// Dispose.  Will revert the ClientContext.AssociatedSite to its original value.
        /// </summary>
        public void Dispose()
        {
            // Calling Dispose again writes the saved value again, which undoes any change made
            // after the first call.
            ClientContext.AssociatedSite = mPreviousAssociatedSite;
        }
    }
}
