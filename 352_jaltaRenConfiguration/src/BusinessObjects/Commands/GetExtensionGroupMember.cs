/*
 * Loads one page of an extension group's members, or of the extensions outside it, through a
 * stored procedure and fills the group's matching collection with them. The constructor captures
 * the group, page size, page index and the members/non-members flag, and refuses to build the
 * command under site-based security. Execution queries only when the active data provider is the
 * SQL provider; with any other provider Results is set to null.
 */
using System;
using System.ComponentModel;
using System.Data.SqlClient;

using Csla;

using jaltaRen.Configuration.BusinessObjects.DataProviders;
using jaltaRen.Configuration.BusinessObjects.Reusable;

namespace jaltaRen.Configuration.BusinessObjects.Commands
{
    [Serializable]
    public class GetExtensionGroupMember : CommandBase
    {
        private readonly ExtensionGroup mExtGroup;
        private readonly int mPageSize;
        private readonly int mPageIndex;
        private readonly bool mNonMembers;

        public ExtensionCollection Results { get; set; }

        public GetExtensionGroupMember(ExtensionGroup extGroup, int pageSize, int pageIndex, bool nonMembers)
        {
            // Checked at construction, so the command fails with ActionNotSupportedException
            // before it ever reaches the data portal.
            if (ClientContext.UsingSiteBasedSecurity())
                throw new System.ServiceModel.ActionNotSupportedException("This command cannot be used if using Site Based Security");

            mExtGroup = extGroup;
            mPageSize = pageSize;
            mPageIndex = pageIndex;
            mNonMembers = nonMembers;
        }

        protected override void DataPortal_Execute()
        {
            if (DataProviderManager.GetProvider() is SqlDataProvider)
            {
                using (IQueryResult result = SqlDataProvider.GetResultFor((command =>
                {
                    command.CommandType = System.Data.CommandType.StoredProcedure;
                    command.CommandText = "proc_AllExtenionGroupMembersNonMembers";
                    command.Parameters.AddWithValue("@FkExtensionGroup", mExtGroup.ID);
                    command.Parameters.AddWithValue("@NonMembers", mNonMembers);
                })))
                {
                    // The target collection is picked by the same flag sent as @NonMembers, and it
                    // is cleared first so only rows from this query remain in it.
                    Results = mNonMembers ? mExtGroup.NonMembers : mExtGroup.Members;
                    Results.Clear();
                    // Rows are read with every Extension property, deduplicated through AddUnique,
                    // sorted by Name ascending and paged with the stored page size and index.
                    Results.FetchCollectionFromResults(result,
                        new EntityCollectionCriteria(typeof(Extension), Extension.Properties.GetAll())
                        {
                            AddUnique = true,
                            PageIndex = mPageIndex,
                            PageSize = mPageSize,
                            OrderByInfos =
                                new[]
                                {
                                    new OrderByInfo(Extension.Properties.Name,
                                                    ListSortDirection.Ascending)
                                }
                        });
                }
            }
            else
            {
                Results = null;
            }
        }
    }
}
