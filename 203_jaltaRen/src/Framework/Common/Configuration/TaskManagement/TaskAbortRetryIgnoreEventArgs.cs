/*
 * Task event data extended with a Windows Forms DialogResult that handlers can set and read.
 */
using System.Windows.Forms;



namespace jaltaRen.Framework.Common.Configuration.TaskManagement
{
	public class TaskAbortRetryIgnoreEventArgs : jaltaRen.Configuration.TaskManagement.TaskEventArgs
	{
		#region Properties (1) 

        public DialogResult Result{get;set;}

		#endregion Properties 
	}
}
