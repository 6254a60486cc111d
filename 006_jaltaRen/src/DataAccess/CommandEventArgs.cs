/*
 * Event arguments carrying an IDbCommand that handlers can read or replace, plus the Cancel flag
 * inherited from CancelEventArgs.
 */
using System.Data.SqlTypes;


namespace jaltaRen.DataAccess
{
	public class CommandEventArgs : System.ComponentModel.CancelEventArgs
	{
		private System.Data.IDbCommand m_command;

		#region constructors

		public CommandEventArgs()
		{
			
		}
		public CommandEventArgs(System.Data.IDbCommand command)
		{
			m_command = command;
		}
		#endregion

		#region properties

		public System.Data.IDbCommand Command
		{
			get
			{
				return m_command;
			}
			set
			{
				m_command = value;
			}
		}
		#endregion
		
	}
}
