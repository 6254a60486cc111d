/*
 * Carries one condition-branch outcome as a data-contract reporting record built on the router
 * reporting base. Several getters fold the Callflow-named values into their Workflow counterparts
 * and cache them in private fields. The three termination flags clear one another whenever one is
 * set true. Branch identity is formed by dot-joining the workflow name, an optional subroutine
 * name and the branch system name. ToString falls through to the base reflection dump, and
 * ToDataFiling yields an empty string.
 */
using System;
using System.Runtime.Serialization;

namespace Elderix.Routing.Common.Reporting.Conditions
{
    [DataContract( Namespace = "http://www.jaltaren.com/ivr" ), Serializable]
    [KnownType( typeof( ReportingRequestBase ) )]
    [KnownType( typeof( ConditionReportingDataRequest ) )]
    [KnownType( typeof( RouterReportingRequestBase ) )]
    public class ConditionReportingDataRequest : RouterReportingRequestBase
    {
        public ConditionReportingDataRequest( DateTime dateTime, int nodeID, string globalContactID )
            : base( dateTime, globalContactID, nodeID )
        {
        }

        /// <summary>
        /// Defaults to the current local time, node -1 and an empty global contact ID.
        /// </summary>
        public ConditionReportingDataRequest()
            : this( DateTime.Now, -1, string.Empty )
        {
        }

        [DataMember(Order = 0)]
        public string ConditionActivityFriendlyName { get; set; }

        [DataMember(Order = 0)]
        public string ConditionActivitySystemName { get; set; }

        [DataMember(Order = 0)]
        public string BranchFriendlyName { get; set; }

        [DataMember(Order = 0)]
        public string BranchSystemName { get; set; }

        [DataMember(Order = 0)]
        public string BranchResult { get; set; }

        [DataMember(Order = 0)]
        public TimeSpan Duration { get; set; }

        [DataMember(Order = 0)]
        public DateTime StartConditionDateTime { get; set; }

        [DataMember(Order = 0)]
        public Guid WorkflowRefId 
        { 
            get 
            {
                // A non-empty CallflowRefId wins over any stored workflow ID and is copied into
                // the backing field, so the copy stays even if CallflowRefId is later reset to
                // Guid.Empty.
                if ( CallflowRefId != Guid.Empty )
                {
                    mWorkflowRefID = CallflowRefId;
                }

                return mWorkflowRefID; 
            } 
            set { mWorkflowRefID = value; } 
        }

        [DataMember(Order = 0)]
        public string WorkflowName 
        {
            get
            {
                // Same rule as WorkflowRefId: a non-empty CallflowName replaces the stored name;
                // otherwise the value that was set is returned, or string.Empty by default.
                if ( !string.IsNullOrEmpty( CallflowName ) )
                {
                    mWorkflowName = CallflowName;
                }

                return mWorkflowName;
            }  
            set { mWorkflowName = value; } 
        }

        [DataMember(Order = 0)]
        public Guid CallflowRefId { get; set; }

        [DataMember(Order = 0)]
        public string CallflowName { get; set; }

        [DataMember(Order = 0)]
        public string SubroutineName { get; set; }

        [DataMember(Order = 0)]
        public int RepeatCount { get; set; }
        
        /// <summary>
        /// Has no DataMember attribute, so it is left out of the data contract.
        /// </summary>
        public bool IsDirty { get; set; }

        private bool m_isTerminatedByUser;
        /// <summary>
        /// Setting this true clears the workflow flag directly and the transfer flag through its
        /// property; setting false clears only this flag, so all three flags may be false at once.
        /// </summary>
        [DataMember(Order = 0)]
        public bool IsTerminatedByUser { get { return m_isTerminatedByUser; } set { m_isTerminatedByUser = value; if ( value ) { m_isTerminatedByWorkflow = !value; IsTerminatedByTransfer = !value; } } }

        private bool m_isTerminatedByTransfer;
        [DataMember(Order = 0)]
        public bool IsTerminatedByTransfer { get { return m_isTerminatedByTransfer; } set { m_isTerminatedByTransfer = value; if ( value ) { IsTerminatedByWorkflow = !value; IsTerminatedByUser = !value; } } }

        private bool m_isTerminatedByWorkflow;
        [DataMember(Order = 0)]
        public bool IsTerminatedByWorkflow { get { return m_isTerminatedByWorkflow; } set { m_isTerminatedByWorkflow = value; if ( value ) { IsTerminatedByTransfer = !value; IsTerminatedByUser = !value; } } }

        /// <summary>
        /// Alias for IsTerminatedByWorkflow; both names are written to the contract with the same
        /// value.
        /// </summary>
        [DataMember(Order = 0)]
        public bool IsTerminatedByCallflow { get { return IsTerminatedByWorkflow; } set { IsTerminatedByWorkflow = value; } }


        public string ToUniqueBranchSystemName()
        {
            return ToUniqueBranchSystemName( WorkflowName, SubroutineName, BranchSystemName );
        }

        /// <summary>
        /// Example: ("Main", null, "B1") gives "Main.B1"; with subroutine "Sub" it gives
        /// "Main.Sub.B1". A null workflow or branch name formats as an empty segment.
        /// </summary>
        public static string ToUniqueBranchSystemName( string workflowName, string subroutineName, string branchSystemName )
        {
            if ( string.IsNullOrEmpty( subroutineName ) )
            {
                return string.Format( "{0}.{1}", workflowName, branchSystemName );
            }
            else
            {
                return string.Format( "{0}.{1}.{2}", workflowName, subroutineName, branchSystemName );
            }
        }

        private Guid mWorkflowRefID = Guid.Empty;
        private string mWorkflowName = string.Empty;

        public override string ToString()
        {
            return base.ToString();
        }

        public override string ToDataFiling()
        {
            return string.Empty;
        }
    }// class ConditionReportingDataRequest
}// namespace global::Elderix.Routing.Common.Reporting.Conditions
