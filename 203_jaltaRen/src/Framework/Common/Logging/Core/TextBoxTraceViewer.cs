/*
 * A user control that shows trace output in a multiline text box, with buttons to clear, save or
 * print it. On Load a TextBoxTraceListener is added to the process-wide Trace.Listeners, and
 * Dispose removes it. TextChanged keeps the text under the box's MaxLength. Print copies the text
 * into a StreamReader field, and pd_PrintPage reads that field page by page; the field and
 * printFont are valid only while pd.Print runs.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using System.Text;
using System.Drawing.Printing;
using System.Globalization;

namespace jaltaRen.Framework.Common.Logging.Core
{
	/// <summary>
	/// Summary description for TextBoxTraceViewer.
	/// </summary>
	public class TextBoxTraceViewer : System.Windows.Forms.UserControl
	{
		private SaveFileDialog saveFileDialog1;
		private Panel panel1;
		private Button btnPrint;
		private Button btnSave;
		private Button btnClear;
		private TextBox txtTraceInfo;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
		/// <summary>
		/// Set once the near-full warning has been appended; reset whenever the text is cleared, so
		/// the warning can appear again.
		/// </summary>
		private bool m_WarningIssued;
		private System.Drawing.Font printFont;
		private StreamReader streamToPrint;
		private TextBoxTraceListener m_txtBoxListenter;

		
		public TextBoxTraceViewer()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if ( components != null )
				{
					components.Dispose();
				}
			}
			// Runs whether or not disposing is true, so the global Trace collection stops writing
			// into this control's text box.
			Trace.Listeners.Remove(m_txtBoxListenter);
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
					this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
		this.panel1 = new System.Windows.Forms.Panel();
		this.btnPrint = new System.Windows.Forms.Button();
		this.btnSave = new System.Windows.Forms.Button();
		this.btnClear = new System.Windows.Forms.Button();
		this.txtTraceInfo = new System.Windows.Forms.TextBox();
		this.panel1.SuspendLayout();
		this.SuspendLayout();
		// 
		// panel1
		// 
		this.panel1.Controls.Add(this.btnPrint);
		this.panel1.Controls.Add(this.btnSave);
		this.panel1.Controls.Add(this.btnClear);
		this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
		this.panel1.Location = new System.Drawing.Point(0, 280);
		this.panel1.Name = "panel1";
		this.panel1.Size = new System.Drawing.Size(304, 48);
		this.panel1.TabIndex = 4;
		// 
		// btnPrint
		// 
		this.btnPrint.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
		this.btnPrint.Location = new System.Drawing.Point(139, 13);
		this.btnPrint.Name = "btnPrint";
		this.btnPrint.TabIndex = 6;
		this.btnPrint.Text = "&Print";
		this.btnPrint.Click += new System.EventHandler(this.btnPrint_Click);
		// 
		// btnSave
		// 
		this.btnSave.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
		this.btnSave.Location = new System.Drawing.Point(219, 13);
		this.btnSave.Name = "btnSave";
		this.btnSave.TabIndex = 5;
		this.btnSave.Text = "&Save";
		this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
		// 
		// btnClear
		// 
		this.btnClear.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
		this.btnClear.Location = new System.Drawing.Point(11, 13);
		this.btnClear.Name = "btnClear";
		this.btnClear.TabIndex = 4;
		this.btnClear.Text = "&Clear";
		this.btnClear.Click += new System.EventHandler(this.btnClear_Click);
		// 
		// txtTraceInfo
		// 
		this.txtTraceInfo.Dock = System.Windows.Forms.DockStyle.Fill;
		this.txtTraceInfo.Location = new System.Drawing.Point(0, 0);
		this.txtTraceInfo.Multiline = true;
		this.txtTraceInfo.Name = "txtTraceInfo";
		this.txtTraceInfo.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
		this.txtTraceInfo.Size = new System.Drawing.Size(304, 280);
		this.txtTraceInfo.TabIndex = 5;
		this.txtTraceInfo.Text = "";
		this.txtTraceInfo.TextChanged += new System.EventHandler(this.txtTraceInfo_TextChanged);
		// 
		// TextBoxTraceViewer
		// 
		this.Controls.Add(this.txtTraceInfo);
		this.Controls.Add(this.panel1);
		this.Name = "TextBoxTraceViewer";
		this.Size = new System.Drawing.Size(304, 328);
		this.Load += new System.EventHandler(this.TextBoxTraceViewer_Load);
		this.panel1.ResumeLayout(false);
		this.ResumeLayout(false);

		}
		#endregion

		private void TextBoxTraceViewer_Load(object sender, System.EventArgs e)
		{
			// Created at Load, once txtTraceInfo exists. From then on, output from any Trace call
			// in the process lands in the box.
			m_txtBoxListenter = new TextBoxTraceListener( txtTraceInfo );
			Trace.Listeners.Add(m_txtBoxListenter);
		}

		private void txtTraceInfo_TextChanged(object sender, System.EventArgs e)
		{
			// With the default TextBox MaxLength of 32767, the warning fires at 30267 characters
			// and the box is wiped at 32767.
			if( txtTraceInfo.Text.Length >= txtTraceInfo.MaxLength )
			{
				// Appended text is not limited by the maximum length of the text box control.
				txtTraceInfo.Clear();
				m_WarningIssued = false;

			}
			else if( !m_WarningIssued && txtTraceInfo.Text.Length >= txtTraceInfo.MaxLength - 2500 )
			{
				// Set before appending because AppendText raises TextChanged again; the flag keeps
				// that nested call from adding a second warning.
				m_WarningIssued = true;
				txtTraceInfo.AppendText( "***** Nearing maximum log entries, please save if you require a record of these log entries." );
				txtTraceInfo.AppendText("\r\n");
			}
		}

		private void btnClear_Click(object sender, System.EventArgs e)
		{
			txtTraceInfo.Clear();
			m_WarningIssued = false;
		}

		private void btnSave_Click(object sender, System.EventArgs e)
		{
			try
			{
				// The "u" format contains colons, which Windows file names forbid, so they become
				// dashes. GetTempPath already ends with a separator.
				string fileName = String.Format( "{0}{1}.txt", Path.GetTempPath(), DateTime.Now.ToString( "u", DateTimeFormatInfo.InvariantInfo).Replace( ":", "-" ));
				saveFileDialog1.FileName = fileName;
				saveFileDialog1.InitialDirectory = Path.GetTempPath();
				saveFileDialog1.ShowHelp = false;
				StreamWriter sw;
				if( saveFileDialog1.ShowDialog( this ) == DialogResult.OK )
				{
					// The false argument overwrites an existing file instead of appending to it.
					sw = new StreamWriter( saveFileDialog1.FileName, false );
					try
					{
						sw.AutoFlush = true;
						sw.Write( txtTraceInfo.Text );
					}
					finally
					{
						sw.Close();
					}
					sw = null;
				}
			}
			catch( Exception ex )
			{
				MessageBox.Show( String.Format( "An error occured while saving the log entries to file.  Error description: {0}", ex.Message ), "File save error", MessageBoxButtons.OK, MessageBoxIcon.Hand );
			}
		}

		private void btnPrint_Click(object sender, System.EventArgs e)
		{
			try
			{
				UTF8Encoding enc = new UTF8Encoding();
				// The text is encoded as UTF-8 into memory so pd_PrintPage can read it back line
				// by line.
				MemoryStream ms = new MemoryStream(enc.GetBytes(txtTraceInfo.Text));

				streamToPrint = new StreamReader (ms);
				PrintDocument pd = null;
				try
				{
					printFont = new Font ("Arial", 10);
					pd = new PrintDocument();
 
					pd.PrintPage += new PrintPageEventHandler (this.pd_PrintPage);
					// Print raises PrintPage once per page before returning, so the finally block
					// closes the reader and font only after the last page.
					pd.Print ();
				}
				finally 
				{
					streamToPrint.Close();
					if (pd != null)
						pd.Dispose();
					if (printFont != null)
						printFont.Dispose();
				}
			}
			catch( Exception ex )
			{
				MessageBox.Show( String.Format( "An error occured while printing the log entries to file.  Error description: {0}", ex.Message ), "Print error", MessageBoxButtons.OK, MessageBoxIcon.Hand );
			}
		}

		/// <summary>
		/// Each call resumes streamToPrint where the previous page stopped. It sets HasMorePages
		/// only when the last read line was non-null and more characters remain.
		/// </summary>
		private void pd_PrintPage(object sender, PrintPageEventArgs ev)
		{
			float linesPerPage = 0;
			float yPos = 0;
			int count = 0;
			float leftMargin = ev.MarginBounds.Left;
			float topMargin = ev.MarginBounds.Top;
			string line=null;

			// Calculate the number of lines per page.
			linesPerPage = ev.MarginBounds.Height / 
				printFont.GetHeight(ev.Graphics);

			// Iterate over the file, printing each line.
			while (count < linesPerPage && 
				((line=streamToPrint.ReadLine()) != null)) 
			{
				// For example, with a top margin of 100 and a font height of 16, the third line
				// (count 2) is drawn at y = 132.
				yPos = topMargin + (count * 
					printFont.GetHeight(ev.Graphics));
				ev.Graphics.DrawString (line, printFont, 
					Brushes.Black, leftMargin, yPos);
				count++;
			}

			// If more lines exist, print another page.
			if (line != null && streamToPrint.Peek() >= 0)
				ev.HasMorePages = true;
			else
				ev.HasMorePages = false;
		}
	}
}
