/*
 * Reasons for a transfer; NormalTransfer and SystemTransfer implicitly take 1 and 2, and the rest
 * are explicit.
 */
namespace jaltaRen.Server.Messaging
{
	public enum TransferReason
	{
		Unknown = 0,
		NormalTransfer,
		SystemTransfer,
		NonConsultative = 3,
		AgentLogout = 4,
		Agent_Transfer_To_Queue = 5,
		Queue_Transfer_To_Agent = 6,
		TransferredFromKeepWork = 7,
	}
}
