/*
 * A dialog that asks for a split value of a type given to the constructor. The constructor shows
 * either the date-time picker or the numeric box, and sets the format or precision to suit that
 * type. After the dialog closes, SplitValue converts the visible control's value back to that
 * type. The type is fixed for the form's lifetime, so the same field drives both the layout and
 * the conversion.
 */
namespace jaltaRen.Alarms.Client
{
	using System;
	using System.ComponentModel;
	using System.Windows.Forms;

	/// <summary>
	/// Summary description for AlarmSplittingPoint.
	/// </summary>
	public class AlarmSplittingPoint : System.Windows.Forms.Form
	{
		public object SplitValue 
		{ 
			get 
			{
				object returnVal;
				// Each branch reads only the control the constructor made visible. For int, the
				// decimal is cast, which truncates; the box keeps zero decimal places, so 42 stays
				// 42. For TimeSpan, the date part is ignored and the day count is zero, so a
				// picker time of 13:05:30 becomes 13:05:30. For DateTime, the time of day is
				// discarded.
				if ( m_splitType.Equals( typeof(int) ) ) 
                    returnVal = ( int )( this.NumericSplitPoint.Value );
				else if ( m_splitType.Equals( typeof(float) ) ) 
                    returnVal = ( float )( float )( this.NumericSplitPoint.Value );
				else if ( m_splitType.Equals (typeof(double) ) ) 
                    returnVal = ( double )( double )( this.NumericSplitPoint.Value );
				else if ( m_splitType.Equals (typeof(decimal) ) ) 
                    returnVal = ( this.NumericSplitPoint.Value );
                else if ( m_splitType.Equals( typeof( TimeSpan ) ) )
                    returnVal = new TimeSpan( 0, this.TimeSpanSplitPoint.Value.Hour, this.TimeSpanSplitPoint.Value.Minute, this.TimeSpanSplitPoint.Value.Second );
                else if ( m_splitType.Equals( typeof( DateTime ) ) )
                    // The hour, minute and second are dropped, so to get the very last second of the selected day, we add a day, then subtract 1 second
                    returnVal = new DateTime( this.TimeSpanSplitPoint.Value.Year, this.TimeSpanSplitPoint.Value.Month, this.TimeSpanSplitPoint.Value.Day ).AddDays( 1 ).Subtract( new TimeSpan( 0, 0, 1 ) );
                else
                    throw new Exception( "Unsupported split type" );

				// Any type not listed, such as string, gets through the constructor with a plain
				// numeric box. The exception fires only when the value is read here.
				return returnVal; 
			} 
		}

		/// <summary>
		/// Set once in the constructor and compared against typeof values by both the constructor
		/// and SplitValue.
		/// </summary>
		private readonly System.Type m_splitType;

		public AlarmSplittingPoint( System.Type splitType )
		{
			InitializeComponent();
			// Both inputs are hidden first, so exactly one is made visible below.
			this.TimeSpanSplitPoint.Visible = false;
			this.NumericSplitPoint.Visible = false;

            if ( splitType == typeof( TimeSpan ) )
            {
                this.TimeSpanSplitPoint.Format = DateTimePickerFormat.Custom;
                this.TimeSpanSplitPoint.CustomFormat = "HH:mm:ss";
            }
            else if ( splitType == typeof( DateTime ) )
            {
                // Starts the calendar on today instead of the fixed value set in
                // InitializeComponent.
                this.TimeSpanSplitPoint.Value = DateTime.Now;
                // Switches from the spin-button time editor to a drop-down calendar showing the
                // short date only.
                this.TimeSpanSplitPoint.ShowUpDown = false;
                this.TimeSpanSplitPoint.Format = DateTimePickerFormat.Short;
                this.TimeSpanSplitPoint.Width = 225;
            }

			// Ready the Split Type item
			m_splitType = splitType;
            if ( m_splitType.Equals( typeof( TimeSpan ) ) || m_splitType.Equals( typeof( DateTime ) ) )
                this.TimeSpanSplitPoint.Visible = true;
			else 
			{
				if ( m_splitType.Equals( typeof(float) ) || m_splitType.Equals( typeof(double ) ) )
				{
					// Float and double get one decimal place, stepping by 0.1. Int keeps the
					// designer's whole-number settings.
					this.NumericSplitPoint.DecimalPlaces = 1;
					this.NumericSplitPoint.Increment = ( decimal )0.1;
				}
				else if ( m_splitType.Equals( typeof(decimal) ) ) 
				{
					// Decimal gets two places, stepping by 0.01. The designer's maximum of
					// 999999999 and default minimum of zero still apply to every numeric type.
					this.NumericSplitPoint.DecimalPlaces = 2;
					this.NumericSplitPoint.Increment = ( decimal )0.01;
				}
				this.NumericSplitPoint.Visible = true;
				this.flowLayoutPanel1.Refresh(); // Ensure the new design appears
			}
		}

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AlarmSplittingPoint));
            this.label1 = new System.Windows.Forms.Label();
            this.ButtonCancel = new System.Windows.Forms.Button();
            this.ButtonOK = new System.Windows.Forms.Button();
            this.TimeSpanSplitPoint = new System.Windows.Forms.DateTimePicker();
            this.NumericSplitPoint = new System.Windows.Forms.NumericUpDown();
            this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
            ((System.ComponentModel.ISupportInitialize)(this.NumericSplitPoint)).BeginInit();
            this.flowLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // ButtonCancel
            // 
            this.ButtonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(this.ButtonCancel, "ButtonCancel");
            this.ButtonCancel.Name = "ButtonCancel";
            // 
            // ButtonOK
            // 
            this.ButtonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            resources.ApplyResources(this.ButtonOK, "ButtonOK");
            this.ButtonOK.Name = "ButtonOK";
            // 
            // TimeSpanSplitPoint
            // 
            resources.ApplyResources(this.TimeSpanSplitPoint, "TimeSpanSplitPoint");
            this.TimeSpanSplitPoint.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.TimeSpanSplitPoint.Name = "TimeSpanSplitPoint";
            this.TimeSpanSplitPoint.ShowUpDown = true;
            this.TimeSpanSplitPoint.Value = new System.DateTime(2004, 10, 13, 0, 0, 0, 0);
            // 
            // NumericSplitPoint
            // 
            resources.ApplyResources(this.NumericSplitPoint, "NumericSplitPoint");
            this.NumericSplitPoint.Maximum = new decimal(new int[] {
            999999999,
            0,
            0,
            0});
            this.NumericSplitPoint.Name = "NumericSplitPoint";
            // 
            // flowLayoutPanel1
            // 
            resources.ApplyResources(this.flowLayoutPanel1, "flowLayoutPanel1");
            this.flowLayoutPanel1.Controls.Add(this.label1);
            this.flowLayoutPanel1.Controls.Add(this.TimeSpanSplitPoint);
            this.flowLayoutPanel1.Controls.Add(this.NumericSplitPoint);
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            // 
            // AlarmSplittingPoint
            // 
            this.AcceptButton = this.ButtonOK;
            resources.ApplyResources(this, "$this");
            this.CancelButton = this.ButtonCancel;
            this.ControlBox = false;
            this.Controls.Add(this.flowLayoutPanel1);
            this.Controls.Add(this.ButtonOK);
            this.Controls.Add(this.ButtonCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "AlarmSplittingPoint";
            ((System.ComponentModel.ISupportInitialize)(this.NumericSplitPoint)).EndInit();
            this.flowLayoutPanel1.ResumeLayout(false);
            this.flowLayoutPanel1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

		}
		#endregion

		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Button ButtonCancel;
		private System.Windows.Forms.Button ButtonOK;
		private System.Windows.Forms.DateTimePicker TimeSpanSplitPoint;
		private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel1;
		private System.Windows.Forms.NumericUpDown NumericSplitPoint;
	}
}
