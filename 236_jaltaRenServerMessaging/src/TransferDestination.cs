/*
 * Byte-backed transfer target kinds; Queue and VoiceMail implicitly take 1 and 2.
 */
namespace jaltaRen.Server.Messaging
{
	public enum TransferDestination : byte
	{
		Agent = 0,
		Queue,
		VoiceMail,
		InputQueue = 3,
	}
}
