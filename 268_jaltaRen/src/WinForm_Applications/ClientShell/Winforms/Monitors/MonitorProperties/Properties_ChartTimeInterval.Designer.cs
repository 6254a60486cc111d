namespace jaltaRen.WinForm_Applications.ClientShell.Winforms.Monitors.MonitorProperties
{
    partial class Properties_ChartTimeInterval
    {
        private System.ComponentModel.Container components = null;

        protected override void Dispose( bool disposing )
        {
            if ( disposing && components != null )
            {
                components.Dispose( );
            }
            base.Dispose( disposing );
        }

        private void InitializeComponent( )
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager( typeof( Properties_ChartTimeInterval ) );
            this.label7 = new System.Windows.Forms.Label( );
            this.label6 = new System.Windows.Forms.Label( );
            this.label5 = new System.Windows.Forms.Label( );
            this.rdoVariableTime = new System.Windows.Forms.RadioButton( );
            this.rdoInterval = new System.Windows.Forms.RadioButton( );
            this.rdoFixedTime = new System.Windows.Forms.RadioButton( );
            this.numInterval = new Syncfusion.Windows.Forms.Tools.NumericUpDownExt( );
            this.label4 = new System.Windows.Forms.Label( );
            this.numHrs = new Syncfusion.Windows.Forms.Tools.NumericUpDownExt( );
            this.label3 = new System.Windows.Forms.Label( );
            this.timeEditStartTime = new DevExpress.XtraEditors.TimeEdit( );
            this.label2 = new System.Windows.Forms.Label( );
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel( );
            ( ( System.ComponentModel.ISupportInitialize )( this.numInterval ) ).BeginInit( );
            ( ( System.ComponentModel.ISupportInitialize )( this.numHrs ) ).BeginInit( );
            this.tableLayoutPanel1.SuspendLayout( );
            this.SuspendLayout( );
            // 
            // label7
            // 
            this.tableLayoutPanel1.SetColumnSpan( this.label7, 2 );
            resources.ApplyResources( this.label7, "label7" );
            this.label7.Name = "label7";
            // 
            // label6
            // 
            this.tableLayoutPanel1.SetColumnSpan( this.label6, 2 );
            resources.ApplyResources( this.label6, "label6" );
            this.label6.Name = "label6";
            // 
            // label5
            // 
            this.tableLayoutPanel1.SetColumnSpan( this.label5, 2 );
            resources.ApplyResources( this.label5, "label5" );
            this.label5.Name = "label5";
            // 
            // rdoVariableTime
            // 
            resources.ApplyResources( this.rdoVariableTime, "rdoVariableTime" );
            this.rdoVariableTime.Checked = true;
            this.rdoVariableTime.Name = "rdoVariableTime";
            this.rdoVariableTime.TabStop = true;
            // 
            // rdoInterval
            // 
            resources.ApplyResources( this.rdoInterval, "rdoInterval" );
            this.rdoInterval.Name = "rdoInterval";
            // 
            // rdoFixedTime
            // 
            resources.ApplyResources( this.rdoFixedTime, "rdoFixedTime" );
            this.rdoFixedTime.Name = "rdoFixedTime";
            // 
            // numInterval
            // 
            resources.ApplyResources( this.numInterval, "numInterval" );
            this.numInterval.Maximum = new decimal( new int[] { 96, 0, 0, 0 } );
            this.numInterval.MaxLength = 2;
            this.numInterval.MetroColor = System.Drawing.Color.FromArgb( 17, 158, 218 );
            this.numInterval.Minimum = new decimal( new int[] { 1, 0, 0, 0 } );
            this.numInterval.Name = "numInterval";
            this.numInterval.ThemesEnabled = true;
            this.numInterval.Value = new decimal( new int[] { 1, 0, 0, 0 } );
            // 
            // label4
            // 
            resources.ApplyResources( this.label4, "label4" );
            this.label4.Name = "label4";
            // 
            // numHrs
            // 
            resources.ApplyResources( this.numHrs, "numHrs" );
            this.numHrs.Maximum = new decimal( new int[] { 24, 0, 0, 0 } );
            this.numHrs.MaxLength = 2;
            this.numHrs.MetroColor = System.Drawing.Color.FromArgb( 17, 158, 218 );
            this.numHrs.Minimum = new decimal( new int[] { 1, 0, 0, 0 } );
            this.numHrs.Name = "numHrs";
            this.numHrs.ThemesEnabled = true;
            this.numHrs.Value = new decimal( new int[] { 1, 0, 0, 0 } );
            // 
            // label3
            // 
            resources.ApplyResources( this.label3, "label3" );
            this.label3.Name = "label3";
            // 
            // timeEditStartTime
            // 
            resources.ApplyResources( this.timeEditStartTime, "timeEditStartTime" );
            this.timeEditStartTime.BackgroundImage = null;
            this.timeEditStartTime.Name = "timeEditStartTime";
            this.timeEditStartTime.Properties.AccessibleDescription = null;
            this.timeEditStartTime.Properties.AccessibleName = null;
            this.timeEditStartTime.Properties.AutoHeight = ( ( bool )( resources.GetObject( "timeEditStartTime.Properties.AutoHeight" ) ) );
            if ( this.timeEditStartTime.Properties.Buttons.Count >= 1 )
            {
                this.timeEditStartTime.Properties.Buttons[ 0 ].Width = 13;
            }
            this.timeEditStartTime.Properties.Mask.AutoComplete = ( ( DevExpress.XtraEditors.Mask.AutoCompleteType )( resources.GetObject( "timeEditStartTime.Properties.Mask.AutoComplete" ) ) );
            this.timeEditStartTime.Properties.Mask.BeepOnError = ( ( bool )( resources.GetObject( "timeEditStartTime.Properties.Mask.BeepOnError" ) ) );
            this.timeEditStartTime.Properties.Mask.EditMask = resources.GetString( "timeEditStartTime.Properties.Mask.EditMask" );
            this.timeEditStartTime.Properties.Mask.IgnoreMaskBlank = ( ( bool )( resources.GetObject( "timeEditStartTime.Properties.Mask.IgnoreMaskBlank" ) ) );
            this.timeEditStartTime.Properties.Mask.MaskType = ( ( DevExpress.XtraEditors.Mask.MaskType )( resources.GetObject( "timeEditStartTime.Properties.Mask.MaskType" ) ) );
            this.timeEditStartTime.Properties.Mask.PlaceHolder = ( ( char )( resources.GetObject( "timeEditStartTime.Properties.Mask.PlaceHolder" ) ) );
            this.timeEditStartTime.Properties.Mask.SaveLiteral = ( ( bool )( resources.GetObject( "timeEditStartTime.Properties.Mask.SaveLiteral" ) ) );
            this.timeEditStartTime.Properties.Mask.ShowPlaceHolders = ( ( bool )( resources.GetObject( "timeEditStartTime.Properties.Mask.ShowPlaceHolders" ) ) );
            this.timeEditStartTime.Properties.Mask.UseMaskAsDisplayFormat = ( ( bool )( resources.GetObject( "timeEditStartTime.Properties.Mask.UseMaskAsDisplayFormat" ) ) );
            this.timeEditStartTime.Properties.UseCtrlIncrement = false;
            // 
            // label2
            // 
            resources.ApplyResources( this.label2, "label2" );
            this.label2.Name = "label2";
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources( this.tableLayoutPanel1, "tableLayoutPanel1" );
            this.tableLayoutPanel1.Controls.Add( this.rdoVariableTime, 0, 0 );
            this.tableLayoutPanel1.Controls.Add( this.numInterval, 2, 5 );
            this.tableLayoutPanel1.Controls.Add( this.label7, 1, 4 );
            this.tableLayoutPanel1.Controls.Add( this.label4, 1, 5 );
            this.tableLayoutPanel1.Controls.Add( this.label6, 1, 0 );
            this.tableLayoutPanel1.Controls.Add( this.rdoInterval, 0, 4 );
            this.tableLayoutPanel1.Controls.Add( this.label5, 1, 2 );
            this.tableLayoutPanel1.Controls.Add( this.label3, 1, 1 );
            this.tableLayoutPanel1.Controls.Add( this.numHrs, 2, 1 );
            this.tableLayoutPanel1.Controls.Add( this.label2, 1, 3 );
            this.tableLayoutPanel1.Controls.Add( this.rdoFixedTime, 0, 2 );
            this.tableLayoutPanel1.Controls.Add( this.timeEditStartTime, 2, 3 );
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // Properties_ChartTimeInterval
            // 
            this.Controls.Add( this.tableLayoutPanel1 );
            this.Name = "Properties_ChartTimeInterval";
            resources.ApplyResources( this, "$this" );
            this.Load += new System.EventHandler( this.Properties_ChartTimeInterval_Load );
            ( ( System.ComponentModel.ISupportInitialize )( this.numInterval ) ).EndInit( );
            ( ( System.ComponentModel.ISupportInitialize )( this.numHrs ) ).EndInit( );
            this.tableLayoutPanel1.ResumeLayout( false );
            this.tableLayoutPanel1.PerformLayout( );
            this.ResumeLayout( false );
            this.PerformLayout( );
        }

        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.RadioButton rdoVariableTime;
        private System.Windows.Forms.RadioButton rdoInterval;
        private System.Windows.Forms.RadioButton rdoFixedTime;
        private Syncfusion.Windows.Forms.Tools.NumericUpDownExt numInterval;
        private System.Windows.Forms.Label label4;
        private Syncfusion.Windows.Forms.Tools.NumericUpDownExt numHrs;
        private System.Windows.Forms.Label label3;
        private DevExpress.XtraEditors.TimeEdit timeEditStartTime;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
    }
}
