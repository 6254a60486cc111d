/*
 * Event data carrying the Task an event concerns and a settable Abort flag; the subclasses in this
 * code add a completion variant and a dialog result.
 */
using System;
namespace jaltaRen.Configuration.TaskManagement
{
	public class TaskEventArgs : EventArgs
	{
		#region Fields (2) 

		private Task m_task;
		private bool m_abort;

		#endregion Fields 

		#region Properties (2) 

		public Task Task
		{
			get
			{
				return m_task;
			}
			set
			{
				m_task = value;
			}
		}

		public bool Abort
		{
			get
			{
				return m_abort;
			}
			set
			{
				m_abort = value;
			}
		}

		#endregion Properties 
	}
}
