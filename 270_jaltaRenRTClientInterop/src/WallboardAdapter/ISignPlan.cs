using System;

using System.Runtime.InteropServices;

namespace jaltaRen.RTClient.Interop.WallboardAdapter
{
    /// <summary>
    /// COM-visible interface for the ISignPlan that is used to allow
    /// unmanaged applications to communicate with the managed library.
    /// </summary>
    [
        ComVisible(true),

        // Since this interface definition is officially defined external to this
        // assembly, we want to assign a specific GUID that advertises its identity
        // and purpose to the outside world.  Note that if you use an existing
        // interface definition then you should find out what GUID they've used
        // (if any) and adhere to their convention rather than using this attribute.
        Guid("226C3E3F-F5DF-4a34-BA58-79D41872D78B"),

        // 
        // %PORT% THIS MUST BE SET TO THE SAME VALUE (ALONG WITH THE GUID ITSELF )
        //        IN THE ASSEMBLYINFO.<LANG> FILE, LOCATED UNDER THE PROPERTIES FOLDER.
        //
        // Mark the interface as IDispatch-enabled since we're expecting this .NET
        // class to be used by COM applications. 
        InterfaceType(ComInterfaceType.InterfaceIsDual)
    ]
    public interface ISignPlan
    {
        /// <summary>
        /// Messages outside these hours play OutsideBusinessHoursMessagePKey in place of the
        /// decision rules.
        /// </summary>
        IBusinessSchedule BusinessHours { get; }
        string BusinessHoursSchedulePKey { get; }

        /// <summary>
        /// The four decisions share one layout. When a decision is active, its variable is compared
        /// with EvaluateTo by the Evaluation rule, and the message is played if the comparison
        /// holds.
        /// </summary>
        bool Decision1Active { get; }
        bool Decision1BeepAtEnd { get; }
        /// <summary>
        /// The comparison value for Decision1. For example, with EvaluateGreaterThan and 5, the
        /// message plays when the variable is 6 or more.
        /// </summary>
        int Decision1EvaluateTo { get; }
        EvaluationType Decision1Evaluation { get; }
        string Decision1MessageToPlayPKey { get; }
        string Decision1VariablePKey { get; }
 
        bool Decision2Active { get; }
        bool Decision2BeepAtEnd { get; }
        int Decision2EvaluateTo { get; }
        EvaluationType Decision2Evaluation { get; }
        string Decision2MessageToPlayPKey { get; }
        string Decision2VariablePKey{ get; }
 
        bool Decision3Active { get; }
        bool Decision3BeepAtEnd { get; }
        int Decision3EvaluateTo { get; }
        EvaluationType Decision3Evaluation { get; }
        string Decision3MessageToPlayPKey { get; }
        string Decision3VariablePKey { get; }
 
        bool Decision4Active { get; }
        bool Decision4BeepAtEnd { get; }
        int Decision4EvaluateTo { get; }
        EvaluationType Decision4Evaluation { get; }
        string Decision4MessageToPlayPKey { get; }
        string Decision4VariablePKey { get; }
        
        /// <summary>
        /// Used when no active decision matches.
        /// </summary>
        bool ElseMessageBeep { get; }
        string ElseMessagePKey { get; }
        string GetName();
        
        string OutsideBusinessHoursMessagePKey { get; }
        string ParentSitePKey { get; }
        string Pkey { get; }
        
        /// <summary>
        /// Each scheduled message plays during its own schedule when Active is set; the schedule is
        /// given both as an object and as its key.
        /// </summary>
        bool ScheduledMessage1Active { get; }
        string ScheduledMessage1MessagePkey { get; }
        IBusinessSchedule ScheduledMessage1Schedule { get; }
        string ScheduledMessage1SchedulePkey { get; }
 
        bool ScheduledMessage2Active { get; }
        string ScheduledMessage2MessagePkey { get; }
        IBusinessSchedule ScheduledMessage2Schedule { get; }
        string ScheduledMessage2SchedulePkey { get; }
 
        bool ScheduledMessage3Active { get; }
        string ScheduledMessage3MessagePkey { get; }
        IBusinessSchedule ScheduledMessage3Schedule { get; }
        string ScheduledMessage3SchedulePkey { get; }
 
        /// <summary>
        /// Ties the plan to the sign group that shows it.
        /// </summary>
        string SignGroupPKey { get; }
    }
}
