/*
 * Declares a callback receiving a named message, its data and sender.
 */
using System.Windows.Forms;

namespace jaltaRen.ApplicationBlockExtensions.UIProcess
{
	public interface IExternalMessageHandler
	{
		void OnExternalMessage(object sender, string messageName, object messageData);
	}
}
