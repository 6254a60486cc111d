/*
 * Offers a list of Xceed grid style sheets and keeps a private copy of the one the user picks. On
 * Save, the copy is written into the monitor state's GridStyle as a stream, and a state change is
 * announced. Selection changes raise ControlIsDirty so the hosting properties dialog knows there
 * is something to save. XceedGridMonitorState must be assigned before Save is called.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using jaltaRen.Common;
using Xceed.Grid;
using System.IO;

namespace jaltaRen.WinForms.Monitors
{
	public class Properties_ViewStyles : System.Windows.Forms.UserControl, IPersistedControl
	{
		private System.Windows.Forms.ListBox lstStyles;

		private System.ComponentModel.Container components = null;

		private bool m_isDirty = false;
		private StyleSheet m_gridStyleSheet;
		private XceedGridMonitorState m_monitorState;
		private string m_title="Styles";

		public EventHandler StyleUpdated;

        public XceedGridMonitorState XceedGridMonitorState {
			get {
				return(m_monitorState);
			}
			set {
				m_monitorState = value;
			}
		}

		public StyleSheet StyleSheet
		{
			get
			{
				return(m_gridStyleSheet);
			}
			set
			{
				m_gridStyleSheet = value;
			}
		}

		public Properties_ViewStyles()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

			// Starts with an empty style sheet, so Save has something to write even if nothing is
			// ever selected.
			m_gridStyleSheet = new StyleSheet();
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
					components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Form Controls
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Properties_ViewStyles));
            this.lstStyles = new System.Windows.Forms.ListBox();
            this.SuspendLayout();
            // 
            // lstStyles
            // 
            resources.ApplyResources(this.lstStyles, "lstStyles");
            this.lstStyles.Items.AddRange(new object[] {
            resources.GetString("lstStyles.Items"),
            resources.GetString("lstStyles.Items1"),
            resources.GetString("lstStyles.Items2"),
            resources.GetString("lstStyles.Items3"),
            resources.GetString("lstStyles.Items4"),
            resources.GetString("lstStyles.Items5"),
            resources.GetString("lstStyles.Items6"),
            resources.GetString("lstStyles.Items7"),
            resources.GetString("lstStyles.Items8"),
            resources.GetString("lstStyles.Items9"),
            resources.GetString("lstStyles.Items10"),
            resources.GetString("lstStyles.Items11"),
            resources.GetString("lstStyles.Items12")});
            this.lstStyles.Name = "lstStyles";
            this.lstStyles.SelectedIndexChanged += new System.EventHandler(this.lstStyles_SelectedIndexChanged);
            // 
            // Properties_ViewStyles
            // 
            this.Controls.Add(this.lstStyles);
            this.Name = "Properties_ViewStyles";
            resources.ApplyResources(this, "$this");
            this.ResumeLayout(false);

		}
		#endregion

		#region Event Handlers

		private void ControlStateChanged(object sender, EventArgs e)
		{
			// The event is raised before m_isDirty is set. A handler that reads IsDirty at that
			// moment still sees the previous value.
			if (this.ControlIsDirty != null)
				this.ControlIsDirty((object)this, null);
			m_isDirty = true;
		}

		#endregion

		private void lstStyles_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			ControlStateChanged(sender, e);
			m_isDirty = true;
			// Resets to a blank sheet first. A SelectedIndex of -1 or above 12 then leaves a blank
			// sheet instead of the previous choice.
			m_gridStyleSheet = new StyleSheet();
			StyleSheet newStyleSheet = null;
			// Indexes follow the order of the thirteen resource items added in
			// InitializeComponent. Reordering those items changes which sheet each entry picks.
			switch(lstStyles.SelectedIndex)
			{
				case 0:
					newStyleSheet=StyleSheet.Default;
					break;
				case 1:
					newStyleSheet=StyleSheet.Army;
					break;
				case 2:
					newStyleSheet=StyleSheet.Classic;
					break;
				case 3:
					newStyleSheet=StyleSheet.Document;
					break;
				case 4:
					newStyleSheet=StyleSheet.Gradient;
					break;
				case 5:
					newStyleSheet=StyleSheet.InverseGreen;
					break;
				case 6:
					newStyleSheet=StyleSheet.Sunshine;
					break;
				case 7:
					newStyleSheet=StyleSheet.Tan;
					break;
				case 8:
					newStyleSheet=StyleSheet.Terminal;
					break;
				case 9:
					newStyleSheet=StyleSheet.TheBlues;
					break;
				case 10:
					newStyleSheet=StyleSheet.TheLargeBlues;
					break;
				case 11:
					newStyleSheet=StyleSheet.WinForm;
					break;
				case 12:
					newStyleSheet=StyleSheet.Xceed;
					break;
			}
			if (newStyleSheet != null)
			{
				// A save-and-load round trip produces a separate StyleSheet instance rather than
				// holding the library's shared one.
				MemoryStream outStream = new MemoryStream();
				newStyleSheet.Save(outStream);
				// Rewinds the stream so Load reads from the first byte that Save wrote.
				outStream.Position = 0;
				m_gridStyleSheet = StyleSheet.Load(outStream);
			}
		}

		#region IPersistedControl Members

		public event EventHandler ControlIsDirty;

		public string ControlName
		{
			get
			{
				return(m_title);
			}
			set
			{
				m_title = value;
			}
		}

		public bool IsDirty
		{
			get
			{
				return(m_isDirty);
			}
			set
			{
				m_isDirty = value;
			}
		}

		public void Save()
		{
			// save stylesheet to state
			MemoryStream outStream = new MemoryStream();
			m_gridStyleSheet.Save(outStream);
			// Rewinds the stream so the monitor state can read it from the start. The stream is
			// handed over and not disposed here.
			outStream.Position = 0;
			m_monitorState.GridStyle = outStream;
            m_monitorState.FireStateChanged("MonitorProperties");
		}

		public void Cancel()
		{

		}

		#endregion

		private void Properties_ViewStyles_Load(object sender, System.EventArgs e)
		{
		
		}
	}
}
