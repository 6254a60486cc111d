/*
 * Handler signature taking a sender and StateMachineEventArgs for record-analyzed notifications.
 */
namespace jaltaRen.BAL.DataAnalysis.Interfaces
{
    public delegate void RecordAnalyzed(object sender, StateMachineEventArgs args);
}
