/*
 * Property page with three check boxes for a chart monitor's highlight, 3D and animation settings.
 * Load copies the settings from the ChartMonitorState into the boxes. Any later change marks the
 * page dirty and raises ControlIsDirty, and Save writes the boxes back and signals the state
 * change. MonitorState must be set to a chart state before Load.
 */
using System;
using System.Windows.Forms;
using sMonitorState = jaltaRen.WinForms.Monitors.Charts.ChartMonitorState;

namespace jaltaRen.WinForm_Applications.ClientShell.Winforms.Monitors.MonitorProperties
{
    public class Properties_ChartGeneral : System.Windows.Forms.UserControl, IMonitorPersistedControl
    {
		/// <summary>
		/// Stays false until Load has filled the boxes, so CheckedChanged raised by the designer
		/// defaults or by Load itself does not mark the page dirty.
		/// </summary>
		bool m_isLoaded;

		#region Constructors
		public Properties_ChartGeneral()
		{
			InitializeComponent();

			this.ControlName = Strings.GeneralControlTitle;
        }
		#endregion

		#region Public Properties
        /// <summary>
        /// Raised when the control becomes dirty
        /// </summary>
        public event EventHandler ControlIsDirty = null;

	    public jaltaRen.ApplicationBlocksExtensions.UIProcess.RealTime.MonitorState MonitorState
	    {
	        get;
	        set;
	    }

        public bool IsDirty
        {
            get;
			set;
        }

        [System.ComponentModel.Localizable(true)]
        public string ControlName
        {
            get;
            set;
		}
		#endregion Public Properties

		#region Hold Methods
		/// <summary>
		/// Only clears the flag; the boxes keep whatever the user chose.
		/// </summary>
		public void Cancel()
		{
			this.IsDirty = false;
		}

		public void Save()
		{
			if (this.IsDirty)
			{
				this.ChartMonitorState.Highlight = this.checkBox_Highlight.Checked;
				this.ChartMonitorState.View3D = this.checkBox_3D.Checked;
				this.ChartMonitorState.Animated = this.checkBox_Animated.Checked;

				// Notifies listeners of the monitor state, passing MonitorProperties as the
				// argument.
				MonitorState.FireStateChanged("MonitorProperties");
				this.IsDirty = false;
			}
		}
		#endregion Hold Methods

        #region Machine generated code
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private readonly System.ComponentModel.Container components;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
		}

        private sMonitorState ChartMonitorState
        {
            get { return (sMonitorState)MonitorState; }
        }
        #endregion

		#region Component Designer generated code
        private void Properties_ChartGeneral_Load(object sender, System.EventArgs e)
		{
            checkBox_Highlight.Checked = ChartMonitorState.Highlight; 
            checkBox_3D.Checked = ChartMonitorState.View3D; 
            checkBox_Animated.Checked = ChartMonitorState.Animated;

			this.m_isLoaded = true;
		}

		/// <summary>
		/// Shared by all three boxes. Any change after load counts as an edit, even one that
		/// restores the original value.
		/// </summary>
		private void checkBox_CheckedChanged(object sender, System.EventArgs e)
		{
			if (this.m_isLoaded)
			{
				this.IsDirty = true;

				if (ControlIsDirty != null)
				{
					ControlIsDirty(this, null);
				}
			}
		}

		private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Properties_ChartGeneral));
			this.checkBox_Highlight = new System.Windows.Forms.CheckBox();
			this.checkBox_3D = new System.Windows.Forms.CheckBox();
			this.checkBox_Animated = new System.Windows.Forms.CheckBox();
			this.SuspendLayout();
			// 
			// checkBox_Highlight
			// 
			resources.ApplyResources(this.checkBox_Highlight, "checkBox_Highlight");
			this.checkBox_Highlight.Name = "checkBox_Highlight";
            this.checkBox_Highlight.CheckedChanged += new System.EventHandler(this.checkBox_CheckedChanged);
			// 
			// checkBox_3D
			// 
			resources.ApplyResources(this.checkBox_3D, "checkBox_3D");
			this.checkBox_3D.Checked = true;
			this.checkBox_3D.CheckState = System.Windows.Forms.CheckState.Checked;
			this.checkBox_3D.Name = "checkBox_3D";
			this.checkBox_3D.CheckedChanged += new System.EventHandler(this.checkBox_CheckedChanged);
			// 
			// checkBox_Animated
			// 
			resources.ApplyResources(this.checkBox_Animated, "checkBox_Animated");
			this.checkBox_Animated.Checked = true;
			this.checkBox_Animated.CheckState = System.Windows.Forms.CheckState.Checked;
			this.checkBox_Animated.Name = "checkBox_Animated";
			this.checkBox_Animated.CheckedChanged += new System.EventHandler(this.checkBox_CheckedChanged);

			this.Controls.Add(this.checkBox_Animated);
			this.Controls.Add(this.checkBox_3D);
			this.Controls.Add(this.checkBox_Highlight);
            this.Name = "Properties_ChartGeneral";
            resources.ApplyResources(this, "$this");
            this.Load += new System.EventHandler(this.Properties_ChartGeneral_Load);
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion

		private System.Windows.Forms.CheckBox checkBox_Highlight;
		private System.Windows.Forms.CheckBox checkBox_3D;
		private System.Windows.Forms.CheckBox checkBox_Animated;
	}
}
