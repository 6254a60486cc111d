using System;
using Csla;

namespace jaltaRen.Configuration.BusinessObjects
{
    /// <summary>
    /// A membership helper whose members refer to their parent through one property of the member
    /// (ParentReference): the base of the computer and endpoint membership helpers.
    /// </summary>
    [Serializable]
    public abstract class MembershipHelperBase<P, C, M> : MembershipHelper<P, C, M>
        where P : Entity<P>
        where C : EntityCollection<C, M>, new()
        where M : Entity<M>
    {
        /// <summary>The member's property that holds its parent's ID.</summary>
        public abstract PropertyInfo<Guid> ParentReference { get; }
    }
}
