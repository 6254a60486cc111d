/*
 * Edits one charge band record: a time slot, a first cost and its interval, and a subsequent cost
 * increment and its interval. LoadState registers the five input controls for binding before the
 * base load. It then disables all five when App.SaveButtonEnabled is false, leaving the values
 * visible but not editable. ResetState clears the controls back to no selection, zero costs and
 * zero-length intervals, which match the designer defaults of 00:00:00.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using CsvHelper;
using YourSiteExplorer.ObjectModel;
using YourSiteExplorer.ObjectModel.Types;
using YourSiteExplorer.Properties;
using YourSiteExplorer.Utils;
using Syncfusion.Grouping;
using jaltaRen.Configuration.BusinessObjects;

namespace YourSiteExplorer.Pages
{
    using App = YourSiteExplorer.ObjectModel.App;
    using Resources = YourSiteExplorer.Properties.Resources;
   public class ChargeBandPage : DataPageBase
   {
      private System.ComponentModel.IContainer components;
      private System.Windows.Forms.ComboBox mTimeSlotComboBox;
      private System.Windows.Forms.Label mTimeSlotLabel;
      private System.Windows.Forms.NumericUpDown mFirstCostUpDown;
      private System.Windows.Forms.Label mFirstCostLabel;
      private System.Windows.Forms.NumericUpDown mSubCostIncUpDown;
      private System.Windows.Forms.Label mSubsequentCostIncrementLabel;
      private jaltaRen.CustomControls.CellModel.TimeSpanEditControl mFirstCostIntervalPicker;
      private System.Windows.Forms.Label mFirstCostIntervalLabel;
      private jaltaRen.CustomControls.CellModel.TimeSpanEditControl mSubCostIntervalPicker;
      private System.Windows.Forms.Label mSubCostIntervalLabel;

      public ChargeBandPage()
      {
         InitializeComponent();
      }

      #region Overrides

      public override void ResetState()
      {
         base.ResetState();
         mTimeSlotComboBox.SelectedItem = null;
         mFirstCostUpDown.Value = 0;
         // new TimeSpan(0) is zero ticks, the same 00:00:00 that the designer sets as the initial
         // value.
         mFirstCostIntervalPicker.Value = new System.TimeSpan(0);
         mSubCostIncUpDown.Value = 0;
         mSubCostIntervalPicker.Value = new System.TimeSpan(0);
      }

      public override void FocusFirstControl()
      {
         // The time slot box is the topmost input on the form, placed at y 35.
         mTimeSlotComboBox.Focus();
      }

      public override void LoadState()
      {
         BindingSuspended = true;
         // Registration happens with binding suspended and before base.LoadState. The cost and
         // interval controls carry Tags such as FirstCost, which are set in InitializeComponent.
         AddBoundControl(new BindingInfo(mTimeSlotComboBox));
         AddBoundControl(new BindingInfo(mFirstCostUpDown));
         AddBoundControl(new BindingInfo(mFirstCostIntervalPicker));
         AddBoundControl(new BindingInfo(mSubCostIncUpDown));
         AddBoundControl(new BindingInfo(mSubCostIntervalPicker));
         base.LoadState();
         
         // Checked after the base load. When saving is off, all five inputs are disabled, so their
         // values show but cannot be changed.
         if (!App.SaveButtonEnabled)
         {
            mTimeSlotComboBox.Enabled = false;
            mFirstCostUpDown.Enabled = false;
            mFirstCostIntervalPicker.Enabled = false;
            mSubCostIncUpDown.Enabled = false;
            mSubCostIntervalPicker.Enabled = false;
         }
         
      }
      #endregion

      #region Dispose Generated Code
      /// <summary> 
      /// Clean up any resources being used.
      /// </summary>
      protected override void Dispose(bool disposing)
      {
         if (disposing)
         {
            // The designer container may be null when no components were added to it.
            if(components != null)
               components.Dispose();
         }
         base.Dispose(disposing);
      }
      #endregion

      #region Designer Generated Code
      /// <summary> 
      /// Required method for Designer support - do not modify 
      /// the contents of this method with the code editor.
      /// </summary>
      private void InitializeComponent()
      {
         System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ChargeBandPage));
         this.mTimeSlotComboBox = new System.Windows.Forms.ComboBox();
         this.mTimeSlotLabel = new System.Windows.Forms.Label();
         this.mFirstCostLabel = new System.Windows.Forms.Label();
         this.mFirstCostUpDown = new System.Windows.Forms.NumericUpDown();
         this.mSubCostIncUpDown = new System.Windows.Forms.NumericUpDown();
         this.mSubsequentCostIncrementLabel = new System.Windows.Forms.Label();
         this.mFirstCostIntervalLabel = new System.Windows.Forms.Label();
         this.mFirstCostIntervalPicker = new jaltaRen.CustomControls.CellModel.TimeSpanEditControl();
         this.mSubCostIntervalPicker = new jaltaRen.CustomControls.CellModel.TimeSpanEditControl();
         this.mSubCostIntervalLabel = new System.Windows.Forms.Label();
         this.panelContentContainer.SuspendLayout();
         this.SuspendLayout();
         // 
         // kryptonHeader
         // 
         this.kryptonHeader.Size = new System.Drawing.Size(673, 31);
         this.kryptonHeader.StateCommon.Back.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(153)))), ((int)(((byte)(180)))), ((int)(((byte)(209)))));
         this.kryptonHeader.StateCommon.Back.ImageStyle = ComponentFactory.Krypton.Toolkit.PaletteImageStyle.CenterLeft;
         this.kryptonHeader.Values.Description = Resources.AnswerByPosition;
         this.kryptonHeader.Values.Heading = Resources.AnswerByPosition;
         this.kryptonHeader.Values.Image = null;
         // 
         // informationBarControl
         // 
         this.informationBarControl.CloseVisible = false;
         this.informationBarControl.Size = new System.Drawing.Size(673, 22);
         // 
         // panelContentContainer
         // 
         this.panelContentContainer.Controls.Add(this.mSubCostIntervalPicker);
         this.panelContentContainer.Controls.Add(this.mSubCostIntervalLabel);
         this.panelContentContainer.Controls.Add(this.mFirstCostIntervalPicker);
         this.panelContentContainer.Controls.Add(this.mFirstCostIntervalLabel);
         this.panelContentContainer.Controls.Add(this.mSubCostIncUpDown);
         this.panelContentContainer.Controls.Add(this.mSubsequentCostIncrementLabel);
         this.panelContentContainer.Controls.Add(this.mFirstCostUpDown);
         this.panelContentContainer.Controls.Add(this.mFirstCostLabel);
         this.panelContentContainer.Controls.Add(this.mTimeSlotLabel);
         this.panelContentContainer.Controls.Add(this.mTimeSlotComboBox);
         this.panelContentContainer.Size = new System.Drawing.Size(673, 217);
         // 
         // mTimeSlotComboBox
         // 
         this.mTimeSlotComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
         this.mTimeSlotComboBox.FormattingEnabled = true;
         this.mTimeSlotComboBox.Location = new System.Drawing.Point(192, 35);
         this.mTimeSlotComboBox.Name = "mTimeSlotComboBox";
         this.mTimeSlotComboBox.Size = new System.Drawing.Size(120, 21);
         this.mTimeSlotComboBox.TabIndex = 5;
         // 
         // mTimeSlotLabel
         // 
         this.mTimeSlotLabel.AutoSize = true;
         this.mTimeSlotLabel.Location = new System.Drawing.Point(17, 40);
         this.mTimeSlotLabel.Name = "mTimeSlotLabel";
         this.mTimeSlotLabel.Size = new System.Drawing.Size(51, 13);
         this.mTimeSlotLabel.TabIndex = 6;
         this.mTimeSlotLabel.Text = ((string)(resources.GetObject("TimeSlot.Text")));
         // 
         // mFirstCostLabel
         // 
         this.mFirstCostLabel.AutoSize = true;
         this.mFirstCostLabel.Location = new System.Drawing.Point(17, 69);
         this.mFirstCostLabel.Name = "mFirstCostLabel";
         this.mFirstCostLabel.Size = new System.Drawing.Size(50, 13);
         this.mFirstCostLabel.TabIndex = 7;
         this.mFirstCostLabel.Tag = Resources.AnswerByPosition;
         this.mFirstCostLabel.Text = ((string)(resources.GetObject("FirstCost.Text")));
         // 
         // mFirstCostUpDown
         // 
         this.mFirstCostUpDown.DecimalPlaces = 2;
         this.mFirstCostUpDown.Location = new System.Drawing.Point(192, 67);
         this.mFirstCostUpDown.Name = "mFirstCostUpDown";
         this.mFirstCostUpDown.Size = new System.Drawing.Size(120, 20);
         this.mFirstCostUpDown.TabIndex = 8;
         this.mFirstCostUpDown.Tag = "FirstCost";
         // 
         // mSubCostIncUpDown
         // 
         this.mSubCostIncUpDown.DecimalPlaces = 2;
         this.mSubCostIncUpDown.Location = new System.Drawing.Point(192, 121);
         this.mSubCostIncUpDown.Name = "mSubCostIncUpDown";
         this.mSubCostIncUpDown.Size = new System.Drawing.Size(120, 20);
         this.mSubCostIncUpDown.TabIndex = 10;
         this.mSubCostIncUpDown.Tag = "SubsequentCostIncrement";
         // 
         // mSubsequentCostIncrementLabel
         // 
         this.mSubsequentCostIncrementLabel.AutoSize = true;
         this.mSubsequentCostIncrementLabel.Location = new System.Drawing.Point(17, 123);
         this.mSubsequentCostIncrementLabel.Name = "mSubsequentCostIncrementLabel";
         this.mSubsequentCostIncrementLabel.Size = new System.Drawing.Size(138, 13);
         this.mSubsequentCostIncrementLabel.TabIndex = 9;
         this.mSubsequentCostIncrementLabel.Tag = Resources.AnswerByPosition;
         this.mSubsequentCostIncrementLabel.Text = ((string)(resources.GetObject("SubsequentCostIncrement.Text")));
         // 
         // mFirstCostIntervalLabel
         // 
         this.mFirstCostIntervalLabel.AutoSize = true;
         this.mFirstCostIntervalLabel.Location = new System.Drawing.Point(17, 94);
         this.mFirstCostIntervalLabel.Name = "mFirstCostIntervalLabel";
         this.mFirstCostIntervalLabel.Size = new System.Drawing.Size(88, 13);
         this.mFirstCostIntervalLabel.TabIndex = 11;
         this.mFirstCostIntervalLabel.Tag = "FirstCostInterval";
         this.mFirstCostIntervalLabel.Text = ((string)(resources.GetObject("FirstCostInterval.Text")));
         // 
         // mFirstCostIntervalPicker
         // 
         this.mFirstCostIntervalPicker.BackColor = System.Drawing.Color.White;
         this.mFirstCostIntervalPicker.BorderColor = System.Drawing.Color.SteelBlue;
         this.mFirstCostIntervalPicker.DisplaySeconds = true;
         this.mFirstCostIntervalPicker.Location = new System.Drawing.Point(192, 93);
         this.mFirstCostIntervalPicker.Name = "mFirstCostIntervalPicker";
         this.mFirstCostIntervalPicker.Size = new System.Drawing.Size(120, 20);
         this.mFirstCostIntervalPicker.TabIndex = 12;
         this.mFirstCostIntervalPicker.Tag = "FirstCostInterval";
         this.mFirstCostIntervalPicker.Value = System.TimeSpan.Parse("00:00:00");
         // 
         // mSubCostIntervalPicker
         // 
         this.mSubCostIntervalPicker.BackColor = System.Drawing.Color.White;
         this.mSubCostIntervalPicker.BorderColor = System.Drawing.Color.SteelBlue;
         this.mSubCostIntervalPicker.DisplaySeconds = true;
         this.mSubCostIntervalPicker.Location = new System.Drawing.Point(192, 147);
         this.mSubCostIntervalPicker.Name = "mSubCostIntervalPicker";
         this.mSubCostIntervalPicker.Size = new System.Drawing.Size(120, 20);
         this.mSubCostIntervalPicker.TabIndex = 14;
         this.mSubCostIntervalPicker.Tag = "SubsequentCostInterval";
         this.mSubCostIntervalPicker.Value = System.TimeSpan.Parse("00:00:00");
         // 
         // mSubCostIntervalLabel
         // 
         this.mSubCostIntervalLabel.AutoSize = true;
         this.mSubCostIntervalLabel.Location = new System.Drawing.Point(17, 148);
         this.mSubCostIntervalLabel.Name = "mSubCostIntervalLabel";
         this.mSubCostIntervalLabel.Size = new System.Drawing.Size(126, 13);
         this.mSubCostIntervalLabel.TabIndex = 13;
         this.mSubCostIntervalLabel.Tag = "SubsequentCostInterval";
         this.mSubCostIntervalLabel.Text = ((string)(resources.GetObject("SubsequentCostInterval.Text")));
         // 
         // ChargeBandPage
         // 
         this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
         this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
         this.Name = "ChargeBandPage";
         this.Size = new System.Drawing.Size(673, 248);
         this.panelContentContainer.ResumeLayout(false);
         this.panelContentContainer.PerformLayout();
         this.ResumeLayout(false);

      }
      #endregion
   }
}
