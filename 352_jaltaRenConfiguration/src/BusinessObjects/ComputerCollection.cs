/*
 * Collection of computers read from the table named by Computer.TableName, with filters by
 * music-on-hold playlist membership.
 */
using System;
using System.Data;
using Csla;

#region ComputerCollection
namespace jaltaRen.Configuration.BusinessObjects
{
    [Serializable()]
    public class ComputerCollection : EntityCollection<ComputerCollection, Computer>
    {
        public ComputerCollection()
        { }


        private ComputerCollection(IDataReader aDataReader)
            : base(aDataReader)
        { }

        /// <summary>
        /// Factory that fills a collection from an open data reader.
        /// </summary>
        internal static ComputerCollection Get(IDataReader aDataReader)
        {
            return new ComputerCollection(aDataReader);
        }

       public ComputerCollection WhereIsAssignedToMusicOnHold(Guid aId)
        {
            return WhereMusicOnHoldMembership(aId, false);
        }

        public ComputerCollection WhereIsNotAssignedToMusicOnHold(Guid ID)
        {
            return WhereMusicOnHoldMembership(ID, true);
        }

        /// <summary>
        /// Matches computers to the playlist's membership rows through ComputerRefId.
        /// aReturnNonMembers chooses between computers that have a membership row and those that do
        /// not, and the result is sorted by Name.
        /// </summary>
        private ComputerCollection WhereMusicOnHoldMembership(Guid aPlaylistId, bool aReturnNonMembers)
        {
            return WhereMembership<PlaylistComputerMembershipCollection, PlaylistComputerMembership>(PlaylistComputerMembership.Properties.PlayListRefId, aPlaylistId, aReturnNonMembers,
               aMember => aMember.ComputerRefId).OrderBy(Computer.Properties.Name);
        }

        protected override string TableName
        {
            get { return Computer.TableName; }
        }
    }
}
#endregion
