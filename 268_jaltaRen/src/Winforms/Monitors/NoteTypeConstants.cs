/*
 * Internal note type codes for email, chat and fax nodes.
 */
namespace jaltaRen.WinForms.Monitors
{
	internal enum NoteTypeConstants
	{		
		c_EMAIL_NODE = 7,

		c_CHAT_NODE = 14,

		c_FAX_NODE = 17
	}
}
