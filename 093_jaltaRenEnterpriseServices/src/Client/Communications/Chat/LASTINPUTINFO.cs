/*
 * Two unsigned 32-bit fields, a size and a time, in declaration order.
 */
namespace jaltaRen.Configuration.EnterpriseServices.Client.Communications.Chat
{
	internal struct LASTINPUTINFO 
	{
		public uint cbSize; 
		public uint dwTime;		
	}
}
