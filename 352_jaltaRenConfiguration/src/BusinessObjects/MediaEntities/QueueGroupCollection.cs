/*
 * Holds a list of queue groups read from the same table as QueueGroup, with filters that narrow
 * the query to virtual, unified or plain reporting groups, or to groups that do or do not contain
 * a given voice queue. It also adds Reporting to the mandatory CSV fields and sends quick setup
 * requests through the data portal as a command.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

using Csla;
using Csla.Core;

using jaltaRen.Common;
using jaltaRen.Configuration.BusinessObjects.Commands.QuickSetup;
using jaltaRen.Configuration.BusinessObjects.DataProviders;
using jaltaRen.Configuration.BusinessObjects.Messages;
using jaltaRen.Configuration.BusinessObjects.QuickSetup;
using jaltaRen.Configuration.BusinessObjects.Util;

namespace jaltaRen.Configuration.BusinessObjects.MediaEntities
{
    [Serializable()]
    public class QueueGroupCollection : EntityCollection<QueueGroupCollection, QueueGroup>
    {
        #region Constructors & Destructor

        public QueueGroupCollection()
            : base()
        {
            //NOOP
        }

        internal QueueGroupCollection(IDataReader aDataReader)
            : base(aDataReader)
        {
            //NOOP
        }


        #endregion Constructors & Destructor

        #region Overrides

        public static QuickSetUpResponse QuickSetUp(IQuickSetupInfo qsInfo)
        {
            // The "as" cast passes null to the command when qsInfo is not a
            // QuickSetupInfoQueueGroup; the command's Result is returned after DataPortal.Execute
            // runs it.
            return DataPortal.Execute(new QuickSetupQueueGroupCommand(qsInfo as QuickSetupInfoQueueGroup)).Result;            
        }

        public override List<IPropertyInfo> GetMandatoryCSVFields()
        {
            List<IPropertyInfo> result = base.GetMandatoryCSVFields();
            // Adds the reporting number to the base class's mandatory fields, so CSV rows for
            // groups must supply it.
            result.Add(QueueGroup.Properties.Reporting);
            return result;
        }
        public QueueGroupCollection Where(VoiceQueue aQueue, bool aReturnNonMembers)
        {
            // Matches membership rows on the queue's id and projects each row to its group id.
            // With aReturnNonMembers true, it returns the groups that do not contain the queue.
            return WhereMembership<QueueGroupMemberCollection, QueueGroupMember>(
                    QueueGroupMember.Properties.QueueRefId, aQueue.ID, aReturnNonMembers, aMember => aMember.QueueGroupRefId);
        }

        /// <summary>
        /// adding a filter to get the list of virtual queue
        /// </summary>
        public QueueGroupCollection WhereIsVirtualQueue()
        {
            return this.Where(QueueGroup.Properties.IsVirtual, true, CombinationOperator.And);
        }

        public QueueGroupCollection WhereIsUnifiedQueueGroup()
        {
            return this.Where(QueueGroup.Properties.IsUnified, true, CombinationOperator.And);
        }

        public QueueGroupCollection WhereIsReportingQueueGroup()
        {
            // Wrapping both conditions in one group keeps them together, so only groups with both
            // flags false match.
            BeginWhereGroup();
            this.Where(QueueGroup.Properties.IsVirtual, false, CombinationOperator.And);
            this.Where(QueueGroup.Properties.IsUnified, false, CombinationOperator.And);
            EndWhereGroup();
            return this;
        }

        /// <summary>
        /// Reuses QueueGroup's static table name, which the QueueGroup static constructor sets.
        /// </summary>
        protected override string TableName
        {
            get { return QueueGroup.TableName; }
        }

        protected override QueueGroupCollection WhereAssociatedToSite()
        {
            return Helper.WhereStandardAssociatedToSiteClause(this);
        }


        #endregion Overrides
    }
}
