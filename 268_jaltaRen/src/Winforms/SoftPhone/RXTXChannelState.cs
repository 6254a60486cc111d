/*
 * Receive and transmit channel open and close states, numbered 0 to 3.
 */
namespace jaltaRen.WinForms.SoftPhone
{
	public enum RXTXChannelState
	{
		RX_OPEN = 0, 
		TX_OPEN = 1, 
		RX_CLOSE = 2, 
		TX_CLOSE = 3
	}
}
