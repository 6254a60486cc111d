/*
 * Describes one row of the queue members view, which links a queue to a member. It uses the same
 * pattern of a once-built template, empty copies from GetDataTableTemplate, and a constructor that
 * passes its arguments on as one ordered object array.
 */
using System;
using System.Data;
using System.Runtime.CompilerServices;
using jaltaRen.Lookup;
using Sql = Microsoft.SqlServer;

namespace jaltaRen.Configuration.BusinessObjects.DataProviders
{
    /// <summary>
    /// This row carries queue and member details rather than server settings.
    /// </summary>
    internal class QueueMembersViewData : BaseViewData
    {
        #region " Generated - do not modify "

        /// <summary>
        /// Built once from this class's own Type and shared by all callers.
        /// </summary>
        private static readonly DataTable DataTableTemplate = GenerateDataTableTemplate((typeof(QueueMembersViewData)));

        /// <summary>
        /// Each call gives the caller its own empty table.
        /// </summary>
        public static DataTable GetDataTableTemplate()
        {
            // Clone copies columns and constraints without rows.
            return (DataTableTemplate).Clone();
        }

        /// <summary>
        /// FKQueue and QueueMediaServerRefId are typed object rather than Guid or int, so the
        /// caller's value goes into the array exactly as passed. MemberType is a DeviceTypes value
        /// from jaltaRen.Lookup.
        /// </summary>
        public QueueMembersViewData(Guid Pkey, object FKQueue, string QueueName, Guid FKMember, DeviceTypes MemberType, string Name, object QueueMediaServerRefId, string QueueReporting, int AnswerByPosition, int OverflowTimeSeconds, int PredictiveOverflowAverageCallSeconds, int SkillPriority, bool ExistsOnMediaServer, bool ExistsOnPBX, Guid FKNode, string Reporting, int FKNodeType, DateTime CreatedOn, DateTime ModifiedOn, string CreatedBy, string ModifiedBy, Guid FKSite)
            : base(new object[] { Pkey, FKQueue, QueueName, FKMember, MemberType, Name, QueueMediaServerRefId, QueueReporting, AnswerByPosition, OverflowTimeSeconds, PredictiveOverflowAverageCallSeconds, SkillPriority, ExistsOnMediaServer, ExistsOnPBX, FKNode, Reporting, FKNodeType, CreatedOn, ModifiedOn, CreatedBy, ModifiedBy, FKSite})
        {
        }

        #endregion
    }
}
