/*
 * A user control that shows two data streams, SMDR and ACD, side by side. Each stream has a group
 * box titled with its description, labels for the record count and the last-received time, a
 * record text box, and Clear and Reset buttons. Each property stores its value in a backing field
 * and at once writes it to the matching child control. AddSMDRRecord and AddACDRecord append
 * straight to the text boxes. The SMDRRecords and ACDRecords getters return only the string last
 * assigned, not lines appended since. Reset buttons do no work themselves; they raise
 * OnResetLinkClicked with the stream type so the host can act.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace jaltaRen.WinForms.Controls
{
	/// <summary>
	/// Shows the status of the SMDR and ACD data streams.
	/// </summary>
	public class DataStreamControl : System.Windows.Forms.UserControl
	{
		private string m_aCDDescription = string.Empty;
		private string m_sMDRDescription = string.Empty;
		/// <summary>
		/// Stays at DateTime.MinValue until a value is assigned through the property.
		/// </summary>
		private DateTime m_sMDRLastReceived = DateTime.MinValue;
		private DateTime m_aCDLastReceived = DateTime.MinValue;
		private int m_sMDRRecordsToday = 0;
		private int m_aCDRecordsToday = 0;
		private	string m_sMDRRecords = string.Empty;
		private	string m_aCDRecords = string.Empty;

		#region Events

		/// <summary>
		/// Handler signature for OnResetLinkClicked; the event args carry which stream's Reset
		/// button was pressed.
		/// </summary>
		public delegate void OnResetLinkDelegate (object sender, ResetLinkEventArgs e);
		public event OnResetLinkDelegate OnResetLinkClicked;

		#endregion

		private System.Windows.Forms.TextBox textBox_SMDR;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.GroupBox groupBox_SMDR;
		private System.Windows.Forms.Label label_SMDRRecordsToday;
		private System.Windows.Forms.Label label_SMDRLastReceived;
		private System.Windows.Forms.Button button_SMDRReset;
		private System.Windows.Forms.Button button_SMDRClear;
		private System.Windows.Forms.GroupBox groupBox_ACD;
		private System.Windows.Forms.Button button_ACDClear;
		private System.Windows.Forms.Button button_ACDReset;
		private System.Windows.Forms.Label label_ACDLastReceived;
		private System.Windows.Forms.Label label_ACDRecordsToday;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.TextBox textBox_ACD;
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public DataStreamControl() : 
			this(string.Empty, string.Empty)
		{
		}

		/// <summary>
		/// InitializeComponent must run before the two assignments, because the description setters
		/// write to group boxes created there.
		/// </summary>
		public DataStreamControl(string smdrDescription, string acdDescription)
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

			this.SMDRDescription = smdrDescription;
			this.ACDDescription = acdDescription;
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DataStreamControl));
			this.groupBox_SMDR = new System.Windows.Forms.GroupBox();
			this.button_SMDRClear = new System.Windows.Forms.Button();
			this.button_SMDRReset = new System.Windows.Forms.Button();
			this.label_SMDRLastReceived = new System.Windows.Forms.Label();
			this.label_SMDRRecordsToday = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this.textBox_SMDR = new System.Windows.Forms.TextBox();
			this.groupBox_ACD = new System.Windows.Forms.GroupBox();
			this.button_ACDClear = new System.Windows.Forms.Button();
			this.button_ACDReset = new System.Windows.Forms.Button();
			this.label_ACDLastReceived = new System.Windows.Forms.Label();
			this.label_ACDRecordsToday = new System.Windows.Forms.Label();
			this.label5 = new System.Windows.Forms.Label();
			this.label6 = new System.Windows.Forms.Label();
			this.textBox_ACD = new System.Windows.Forms.TextBox();
			this.groupBox_SMDR.SuspendLayout();
			this.groupBox_ACD.SuspendLayout();
			this.SuspendLayout();
			// 
			// groupBox_SMDR
			// 
			this.groupBox_SMDR.AccessibleDescription = null;
			this.groupBox_SMDR.AccessibleName = null;
			resources.ApplyResources(this.groupBox_SMDR, "groupBox_SMDR");
			this.groupBox_SMDR.BackgroundImage = null;
			this.groupBox_SMDR.Controls.Add(this.button_SMDRClear);
			this.groupBox_SMDR.Controls.Add(this.button_SMDRReset);
			this.groupBox_SMDR.Controls.Add(this.label_SMDRLastReceived);
			this.groupBox_SMDR.Controls.Add(this.label_SMDRRecordsToday);
			this.groupBox_SMDR.Controls.Add(this.label2);
			this.groupBox_SMDR.Controls.Add(this.label1);
			this.groupBox_SMDR.Controls.Add(this.textBox_SMDR);
			this.groupBox_SMDR.Font = null;
			this.groupBox_SMDR.Name = "groupBox_SMDR";
			this.groupBox_SMDR.TabStop = false;
			// 
			// button_SMDRClear
			// 
			this.button_SMDRClear.AccessibleDescription = null;
			this.button_SMDRClear.AccessibleName = null;
			resources.ApplyResources(this.button_SMDRClear, "button_SMDRClear");
			this.button_SMDRClear.BackgroundImage = null;
			this.button_SMDRClear.Font = null;
			this.button_SMDRClear.Name = "button_SMDRClear";
			this.button_SMDRClear.Click += new System.EventHandler(this.button_SMDRClear_Click);
			// 
			// button_SMDRReset
			// 
			this.button_SMDRReset.AccessibleDescription = null;
			this.button_SMDRReset.AccessibleName = null;
			resources.ApplyResources(this.button_SMDRReset, "button_SMDRReset");
			this.button_SMDRReset.BackgroundImage = null;
			this.button_SMDRReset.Font = null;
			this.button_SMDRReset.Name = "button_SMDRReset";
			this.button_SMDRReset.Click += new System.EventHandler(this.button_SMDRReset_Click);
			// 
			// label_SMDRLastReceived
			// 
			this.label_SMDRLastReceived.AccessibleDescription = null;
			this.label_SMDRLastReceived.AccessibleName = null;
			resources.ApplyResources(this.label_SMDRLastReceived, "label_SMDRLastReceived");
			this.label_SMDRLastReceived.Font = null;
			this.label_SMDRLastReceived.Name = "label_SMDRLastReceived";
			// 
			// label_SMDRRecordsToday
			// 
			this.label_SMDRRecordsToday.AccessibleDescription = null;
			this.label_SMDRRecordsToday.AccessibleName = null;
			resources.ApplyResources(this.label_SMDRRecordsToday, "label_SMDRRecordsToday");
			this.label_SMDRRecordsToday.Font = null;
			this.label_SMDRRecordsToday.Name = "label_SMDRRecordsToday";
			// 
			// label2
			// 
			this.label2.AccessibleDescription = null;
			this.label2.AccessibleName = null;
			resources.ApplyResources(this.label2, "label2");
			this.label2.Font = null;
			this.label2.Name = "label2";
			// 
			// label1
			// 
			this.label1.AccessibleDescription = null;
			this.label1.AccessibleName = null;
			resources.ApplyResources(this.label1, "label1");
			this.label1.Font = null;
			this.label1.Name = "label1";
			// 
			// textBox_SMDR
			// 
			this.textBox_SMDR.AccessibleDescription = null;
			this.textBox_SMDR.AccessibleName = null;
			resources.ApplyResources(this.textBox_SMDR, "textBox_SMDR");
			this.textBox_SMDR.BackgroundImage = null;
			this.textBox_SMDR.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.textBox_SMDR.Font = null;
			this.textBox_SMDR.Name = "textBox_SMDR";
			// 
			// groupBox_ACD
			// 
			this.groupBox_ACD.AccessibleDescription = null;
			this.groupBox_ACD.AccessibleName = null;
			resources.ApplyResources(this.groupBox_ACD, "groupBox_ACD");
			this.groupBox_ACD.BackgroundImage = null;
			this.groupBox_ACD.Controls.Add(this.button_ACDClear);
			this.groupBox_ACD.Controls.Add(this.button_ACDReset);
			this.groupBox_ACD.Controls.Add(this.label_ACDLastReceived);
			this.groupBox_ACD.Controls.Add(this.label_ACDRecordsToday);
			this.groupBox_ACD.Controls.Add(this.label5);
			this.groupBox_ACD.Controls.Add(this.label6);
			this.groupBox_ACD.Controls.Add(this.textBox_ACD);
			this.groupBox_ACD.Font = null;
			this.groupBox_ACD.Name = "groupBox_ACD";
			this.groupBox_ACD.TabStop = false;
			// 
			// button_ACDClear
			// 
			this.button_ACDClear.AccessibleDescription = null;
			this.button_ACDClear.AccessibleName = null;
			resources.ApplyResources(this.button_ACDClear, "button_ACDClear");
			this.button_ACDClear.BackgroundImage = null;
			this.button_ACDClear.Font = null;
			this.button_ACDClear.Name = "button_ACDClear";
			this.button_ACDClear.Click += new System.EventHandler(this.button_ACDClear_Click);
			// 
			// button_ACDReset
			// 
			this.button_ACDReset.AccessibleDescription = null;
			this.button_ACDReset.AccessibleName = null;
			resources.ApplyResources(this.button_ACDReset, "button_ACDReset");
			this.button_ACDReset.BackgroundImage = null;
			this.button_ACDReset.Font = null;
			this.button_ACDReset.Name = "button_ACDReset";
			this.button_ACDReset.Click += new System.EventHandler(this.button_ACDReset_Click);
			// 
			// label_ACDLastReceived
			// 
			this.label_ACDLastReceived.AccessibleDescription = null;
			this.label_ACDLastReceived.AccessibleName = null;
			resources.ApplyResources(this.label_ACDLastReceived, "label_ACDLastReceived");
			this.label_ACDLastReceived.Font = null;
			this.label_ACDLastReceived.Name = "label_ACDLastReceived";
			// 
			// label_ACDRecordsToday
			// 
			this.label_ACDRecordsToday.AccessibleDescription = null;
			this.label_ACDRecordsToday.AccessibleName = null;
			resources.ApplyResources(this.label_ACDRecordsToday, "label_ACDRecordsToday");
			this.label_ACDRecordsToday.Font = null;
			this.label_ACDRecordsToday.Name = "label_ACDRecordsToday";
			// 
			// label5
			// 
			this.label5.AccessibleDescription = null;
			this.label5.AccessibleName = null;
			resources.ApplyResources(this.label5, "label5");
			this.label5.Font = null;
			this.label5.Name = "label5";
			// 
			// label6
			// 
			this.label6.AccessibleDescription = null;
			this.label6.AccessibleName = null;
			resources.ApplyResources(this.label6, "label6");
			this.label6.Font = null;
			this.label6.Name = "label6";
			// 
			// textBox_ACD
			// 
			this.textBox_ACD.AccessibleDescription = null;
			this.textBox_ACD.AccessibleName = null;
			resources.ApplyResources(this.textBox_ACD, "textBox_ACD");
			this.textBox_ACD.BackgroundImage = null;
			this.textBox_ACD.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.textBox_ACD.Font = null;
			this.textBox_ACD.Name = "textBox_ACD";
			// 
			// DataStreamControl
			// 
			this.AccessibleDescription = null;
			this.AccessibleName = null;
			resources.ApplyResources(this, "$this");
			this.BackgroundImage = null;
			this.Controls.Add(this.groupBox_ACD);
			this.Controls.Add(this.groupBox_SMDR);
			this.Font = null;
			this.Name = "DataStreamControl";
			this.groupBox_SMDR.ResumeLayout(false);
			this.groupBox_SMDR.PerformLayout();
			this.groupBox_ACD.ResumeLayout(false);
			this.groupBox_ACD.PerformLayout();
			this.ResumeLayout(false);

		}
		#endregion

		public string SMDRDescription
		{
			get{return m_sMDRDescription;}
			set 
			{ 
				// Group box title is the stream name plus the description, e.g. "Main" gives "SMDR
				// Main".
				m_sMDRDescription = value; groupBox_SMDR.Text = "SMDR " + m_sMDRDescription;
			}
		}

		
		public string ACDDescription
		{
			get{return m_aCDDescription;}
			set 
			{ 
				m_aCDDescription = value;
				this.groupBox_ACD.Text = "ACD " + m_aCDDescription;
			}
		}

		public int SMDRRecordsToday
		{
			get{return m_sMDRRecordsToday;}
			set 
			{ 
				m_sMDRRecordsToday = value;
				// Count is shown with int.ToString, so a count of 0 shows "0".
				this.label_SMDRRecordsToday.Text = m_sMDRRecordsToday.ToString();
			}
		}

		public int ACDRecordsToday
		{
			get{return m_aCDRecordsToday;}
			set 
			{ 
				m_aCDRecordsToday = value;
				this.label_ACDRecordsToday.Text = m_aCDRecordsToday.ToString();
			}
		}

		public DateTime SMDRLastReceived
		{
			get{return m_sMDRLastReceived;}
			set 
			{
				m_sMDRLastReceived = value;
				// DateTime.ToString uses the current culture's format, so the label text depends
				// on the thread culture.
				this.label_SMDRLastReceived.Text = m_sMDRLastReceived.ToString();
			}
		}

		public DateTime ACDLastReceived
		{
			get{return m_aCDLastReceived;}
			set 
			{
				m_aCDLastReceived = value;
				this.label_ACDLastReceived.Text = m_aCDLastReceived.ToString();
			}
		}

		public string SMDRRecords
		{
			get{return m_sMDRRecords;}
			set 
			{
				m_sMDRRecords = value;
				// Replaces the whole text box content, dropping any records appended with
				// AddSMDRRecord.
				this.textBox_SMDR.Text = m_sMDRRecords;
			}
		}

		public string ACDRecords
		{
			get{return m_aCDRecords;}
			set 
			{
				m_aCDRecords = value;
				this.textBox_ACD.Text = m_aCDRecords;
			}
		}

		/// <summary>
		/// A newline is written before each record, so the first record added to an empty box
		/// appears on its second line.
		/// </summary>
		public void AddSMDRRecord(string record)
		{
			textBox_SMDR.AppendText(Environment.NewLine);
			textBox_SMDR.AppendText(record);
		}
		public void AddACDRecord(string record)
		{
			textBox_ACD.AppendText(Environment.NewLine);
			textBox_ACD.AppendText(record);
		}

		/// <summary>
		/// Enables both Reset buttons, both Clear buttons and both record text boxes together;
		/// DissableRTControls disables the same six controls.
		/// </summary>
		public void EnableRTControls()
		{
			button_SMDRReset.Enabled = true;
			button_SMDRClear.Enabled = true;
			button_ACDClear.Enabled = true;
			button_ACDReset.Enabled = true;
			textBox_SMDR.Enabled = true;
			textBox_ACD.Enabled = true;
		}

		public void DissableRTControls()
		{
			button_SMDRReset.Enabled = false;
			button_SMDRClear.Enabled = false;
			button_ACDClear.Enabled = false;
			button_ACDReset.Enabled = false;
			textBox_SMDR.Enabled = false;
			textBox_ACD.Enabled = false;
		}

		/// <summary>
		/// Empties only the text box; m_sMDRRecords and the SMDRRecords getter keep their last
		/// assigned value.
		/// </summary>
		private void button_SMDRClear_Click(object sender, System.EventArgs e)
		{
			this.textBox_SMDR.Clear();
		}

		private void button_ACDClear_Click(object sender, System.EventArgs e)
		{
			
			this.textBox_ACD.Clear();
		}

		private void button_SMDRReset_Click(object sender, System.EventArgs e)
		{
			// Null check because the event has no subscribers until the host attaches one; the
			// args name the SMDR stream.
			if (this.OnResetLinkClicked != null)
			{
				this.OnResetLinkClicked(this, new ResetLinkEventArgs(StreamType.SMDR));
			}
		}

		private void button_ACDReset_Click(object sender, System.EventArgs e)
		{
			if (this.OnResetLinkClicked != null)
			{
				this.OnResetLinkClicked(this, new ResetLinkEventArgs(StreamType.ACD));
			}		
		}


	}

	/// <summary>
	/// Event data for OnResetLinkClicked; its only content is the StreamType passed to the
	/// constructor.
	/// </summary>
	public class ResetLinkEventArgs : System.EventArgs
	{
		private StreamType m_streamType;

		public ResetLinkEventArgs(StreamType streamType)
		{
			m_streamType = streamType;
		}

		public StreamType StreamType
		{
			get{return m_streamType;}
		}

	}
}
