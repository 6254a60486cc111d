/*
 * Sends trace output into a Windows Forms text box. Calls made off the control's thread are queued
 * to it with BeginInvoke and return before the text appears.
 */
using System.Diagnostics;
using System.Windows.Forms;

namespace jaltaRen.Framework.Common.Logging.Core
{
	/// <summary>
	/// A trace listener that writes the trace output to a text box.
	/// </summary>
	public class TextBoxTraceListener : TraceListener
	{
		private TextBox m_TextBox;

		public TextBoxTraceListener( TextBox tb )
		{
			m_TextBox = tb;
		}

		public override void WriteLine( string s )
		{
			if ( m_TextBox.InvokeRequired )
			{
				// The queued call re-enters this method on the UI thread, where InvokeRequired is
				// false.
				m_TextBox.BeginInvoke( (MethodInvoker)delegate { WriteLine( s ); } );
				return;
			}
			m_TextBox.AppendText( s.ToString() );
			m_TextBox.AppendText( "\r\n" );
		}

		public override void Write( string s )
		{
			if ( m_TextBox.InvokeRequired )
			{
				m_TextBox.BeginInvoke( (MethodInvoker)delegate { Write( s ); } );
				return;
			}
			m_TextBox.AppendText( s.ToString() );
		}
	}
}
