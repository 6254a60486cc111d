namespace jaltaRen.Server.Messaging
{
	/// <summary>
	/// Zero is Unknown, so an unset reason cannot pass for NormalTransfer.
	/// </summary>
	public enum TransferReason
	{
		Unknown = 0,
		NormalTransfer,
		SystemTransfer,
		NonConsultative = 3,
	}
}
