/*
 * An event record that pairs a phone ID with a message code.
 */
namespace jaltaRen.WinForms.SoftPhone
{
	public struct PF_MiAUDIO_EVENT
	{
		public int m_iPhoneID;	                        // Minet Phone ID	
		public PF_MiAUDIO_MSG m_MSG;
    }
}
