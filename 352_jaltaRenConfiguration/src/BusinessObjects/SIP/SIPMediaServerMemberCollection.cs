using System;
using System.Data;
using System.Linq;
using Csla;

namespace jaltaRen.Configuration.BusinessObjects.SIP {
  [Serializable()]
  public class SIPMediaServerMemberCollection : EntityCollection<SIPMediaServerMemberCollection, SIPMediaServerMember> {
    private bool mReturnUniqueComputers;

    public SIPMediaServerMemberCollection() { /* Require use of criteria object */ }

    private SIPMediaServerMemberCollection(IDataReader aDataReader) : base(aDataReader) { }

    /// <summary>
    /// Builds the collection straight from an open reader, so the caller owns the reader's
    /// lifetime.
    /// </summary>
    internal static SIPMediaServerMemberCollection Get(IDataReader aDataReader)
    {
      return new SIPMediaServerMemberCollection(aDataReader);
    }

    /// <summary>
    /// Filters to members of the group by node, or with aReturnNonMembers set, to rows whose ID is
    /// not in the group's member IDs. It returns this same collection for chaining.
    /// </summary>
    public SIPMediaServerMemberCollection Where(SIPMediaServer aGroup, bool aReturnNonMembers = false)
    {
      if (!aReturnNonMembers)
        Where(SIPMediaServerMember.Properties.NodeRefID, aGroup.ID);
      else
        WhereNotIn(SIPMediaServerMember.Properties.ID, aGroup.NodeMemberHelper.MemberIds);

      return this;
    }

    /// <summary>
    /// There are scenarios where all priority (threshold) values are greater than zero
    /// In this case, we shouldn't do anything.  But when we do, we call this method
    /// which sets the lowest priority to zero.
    /// </summary>
    public void ResetLowestThreshold() {
      // Picks the member with the smallest threshold; ties go to the first in enumeration order,
      // since OrderBy is stable. An empty collection changes nothing.
      var lMember = this.OrderBy<SIPMediaServerMember, int>(x => x.Threshold).FirstOrDefault();
      if (lMember != null) {
        lMember.Threshold = 0;
      }
    }

    protected override string TableName {
      get { return Entity<SIPMediaServerMember>.TableName; }
    }

    protected override EntityCollectionCriteria CreateCollectionCriteria()
    {
      var lCollectionCriteria = base.CreateCollectionCriteria();
      // Asks for unique computers only when mReturnUniqueComputers is set.
      lCollectionCriteria.AddUnique = mReturnUniqueComputers;
      return lCollectionCriteria;
    }
  }
}
