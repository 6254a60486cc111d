/*
 * Shows seven day-of-week check boxes and an add button in a table panel, and converts the checked
 * set to and from a comma-separated string of localized day names or a list of DayOfWeek values.
 * The constructor keys a dictionary by the same resource strings it writes into each check box's
 * Text, so output from GetCheckedValuesAsString can be fed back into SetValuesFromString. Moving
 * the pointer out of the panel hides the control and calls FireLeaveUserControlEvent, and a click
 * on the add button is passed on through FireAddedEvent.
 */
#region Using Statements

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

#endregion Using Statements

namespace jaltaRen.CustomControls
{
    using jaltaRen.Framework.Common.Properties;
    public class DayWeekPicker : CellUserControl
    {
        /// <summary>
        /// Maps each localized day name to its check box, so that SetValuesFromString can turn
        /// parsed names back into check boxes.
        /// </summary>
        private Dictionary<string, CheckBox> m_checkBoxDayMapping;       
        private System.ComponentModel.IContainer components;
        private ComponentFactory.Krypton.Toolkit.KryptonButton btnDOWAdd;
        private System.Windows.Forms.CheckBox chkSun;
        private System.Windows.Forms.CheckBox chkMonday;
        private System.Windows.Forms.CheckBox chkTuesday;
        private System.Windows.Forms.CheckBox chkWed;
        private System.Windows.Forms.CheckBox chkThurs;
        private System.Windows.Forms.CheckBox chkFri;
        private System.Windows.Forms.CheckBox chkSat;
        private System.Windows.Forms.TableLayoutPanel pnlDOW;

        public DayWeekPicker()
        {
            InitializeComponent();
            m_checkBoxDayMapping = new Dictionary<string, CheckBox>
                                       {
                                           {Resources.Monday, chkMonday},
                                           {Resources.Tuesday, chkTuesday},
                                           {Resources.Wednesday, chkWed},
                                           {Resources.Thursday, chkThurs},
                                           {Resources.Friday, chkFri},
                                           {Resources.Saturday, chkSat},
                                           {Resources.Sunday, chkSun}
                                       };
            // These assignments replace the designer's resource text so that each label equals its
            // dictionary key; GetCheckedValuesAsString emits Text and SetValuesFromString looks up
            // keys, so the two must stay in step.
            chkMonday.Text = Resources.Monday;
            chkTuesday.Text = Resources.Tuesday;
            chkWed.Text = Resources.Wednesday;
            chkThurs.Text = Resources.Thursday;
            chkFri.Text = Resources.Friday;
            chkSat.Text = Resources.Saturday;
            chkSun.Text = Resources.Sunday;
        }

        private void btnDOWAdd_Click(object sender, EventArgs e)
        {
            FireAddedEvent(sender, e);
        }

        public void SetValuesFromString(string days)
        {
            // Splitting on both comma and space accepts "a,b" as well as "a, b"; any piece that is
            // not a key is skipped by the check below. A null string throws here.
            string[] daylist = days.Split(new char[] {',', ' '});
            // Clearing first makes the result exactly the listed days, rather than adding them to
            // whatever was checked before.
            SetDefaults();
            foreach (string day in daylist)
            {
                if (m_checkBoxDayMapping.ContainsKey(day))
                {
                    m_checkBoxDayMapping[day].Checked = true;
                }
            }
        }

        public List<CheckBox> GetSelectedCheckBoxes()
        {
            List<CheckBox> checkedBoxes = new List<CheckBox>();
            // The order follows pnlDOW.Controls, which is the designer's Add order (Monday,
            // Sunday, Friday, Thursday, Wednesday, Tuesday, Saturday), not calendar order; the
            // type check skips btnDOWAdd.
            foreach (Control c in pnlDOW.Controls)
            {
                if (c is CheckBox && (c as CheckBox).Checked)
                {
                    checkedBoxes.Add(c as CheckBox);
                }
            }
            return checkedBoxes;
        }

        public string GetCheckedValuesAsString()
        {
            StringBuilder days = new StringBuilder();
            List<CheckBox> checkedBoxes = GetSelectedCheckBoxes();
            foreach (CheckBox cb in checkedBoxes)
            {
                days.Append(cb.Text);
                days.Append(",");
            }
            // get rid of the trailing ',' at the end
            if (days.Length > 0)
            {
                // With Monday and Sunday checked, the builder holds their two texts followed by a
                // trailing comma, and this drops that comma; with nothing checked, the length
                // check leaves an empty string.
                days = days.Remove(days.Length - 1, 1);
            }
            return days.ToString();
        }

        public void SetDefaults()
        {
            foreach (Object o in pnlDOW.Controls)
            {
                if (o is CheckBox)
                {
                    (o as CheckBox).Checked = false;
                }
            }
        }

        public List<DayOfWeek> GetSelectedDays()
        {
            var days = new List<DayOfWeek>();
            List<CheckBox> checkedBoxes = GetSelectedCheckBoxes();
            foreach (CheckBox cb in checkedBoxes)
            {
                // Each box's Tag holds its DayOfWeek number as text, from Sunday "0" to Saturday
                // "6", so Enum.Parse on "3" yields Wednesday.
                days.Add((DayOfWeek)Enum.Parse(typeof(DayOfWeek), cb.Tag.ToString()));
            }
            return days;
        }

        private void pnlDOW_MouseLeave(object sender, EventArgs e)
        {
            // MouseLeave also fires when the pointer moves onto a child check box, so the screen
            // position is tested against the panel's screen bounds; the control hides only when
            // the pointer is really outside.
            Point p = System.Windows.Forms.Control.MousePosition; 

            Rectangle r = new Rectangle(pnlDOW.PointToScreen(Point.Empty), pnlDOW.Size);                

            if (!r.Contains(p))
            {
                Visible = false;
                FireLeaveUserControlEvent(sender, e);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DayWeekPicker));
            this.btnDOWAdd = new ComponentFactory.Krypton.Toolkit.KryptonButton();
            this.chkSun = new System.Windows.Forms.CheckBox();
            this.chkMonday = new System.Windows.Forms.CheckBox();
            this.chkTuesday = new System.Windows.Forms.CheckBox();
            this.chkWed = new System.Windows.Forms.CheckBox();
            this.chkThurs = new System.Windows.Forms.CheckBox();
            this.chkFri = new System.Windows.Forms.CheckBox();
            this.chkSat = new System.Windows.Forms.CheckBox();
            this.pnlDOW = new System.Windows.Forms.TableLayoutPanel();
            this.pnlDOW.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnDOWAdd
            // 
            resources.ApplyResources(this.btnDOWAdd, "btnDOWAdd");
            this.btnDOWAdd.Name = "btnDOWAdd";
            this.btnDOWAdd.Values.Text = resources.GetString("btnDOWAdd.Values.Text");
            this.btnDOWAdd.Click += new System.EventHandler(this.btnDOWAdd_Click);
            // 
            // chkSun
            // 
            resources.ApplyResources(this.chkSun, "chkSun");
            this.chkSun.Name = "chkSun";
            this.chkSun.Tag = "0";
            this.chkSun.UseVisualStyleBackColor = true;
            // 
            // chkMonday
            // 
            resources.ApplyResources(this.chkMonday, "chkMonday");
            this.chkMonday.Name = "chkMonday";
            this.chkMonday.Tag = "1";
            this.chkMonday.UseVisualStyleBackColor = true;
            // 
            // chkTuesday
            // 
            resources.ApplyResources(this.chkTuesday, "chkTuesday");
            this.chkTuesday.Name = "chkTuesday";
            this.chkTuesday.Tag = "2";
            this.chkTuesday.UseVisualStyleBackColor = true;
            // 
            // chkWed
            // 
            resources.ApplyResources(this.chkWed, "chkWed");
            this.chkWed.Name = "chkWed";
            this.chkWed.Tag = "3";
            this.chkWed.UseVisualStyleBackColor = true;
            // 
            // chkThurs
            // 
            resources.ApplyResources(this.chkThurs, "chkThurs");
            this.chkThurs.Name = "chkThurs";
            this.chkThurs.Tag = "4";
            this.chkThurs.UseVisualStyleBackColor = true;
            // 
            // chkFri
            // 
            resources.ApplyResources(this.chkFri, "chkFri");
            this.chkFri.Name = "chkFri";
            this.chkFri.Tag = "5";
            this.chkFri.UseVisualStyleBackColor = true;
            // 
            // chkSat
            // 
            resources.ApplyResources(this.chkSat, "chkSat");
            this.chkSat.Name = "chkSat";
            this.chkSat.Tag = "6";
            this.chkSat.UseVisualStyleBackColor = true;
            // 
            // pnlDOW
            // 
            resources.ApplyResources(this.pnlDOW, "pnlDOW");
            this.pnlDOW.Controls.Add(this.chkMonday, 0, 0);
            this.pnlDOW.Controls.Add(this.chkSun, 1, 2);
            this.pnlDOW.Controls.Add(this.chkFri, 1, 0);
            this.pnlDOW.Controls.Add(this.chkThurs, 0, 3);
            this.pnlDOW.Controls.Add(this.chkWed, 0, 2);
            this.pnlDOW.Controls.Add(this.chkTuesday, 0, 1);
            this.pnlDOW.Controls.Add(this.chkSat, 1, 1);
            this.pnlDOW.Controls.Add(this.btnDOWAdd, 1, 4);
            this.pnlDOW.Name = "pnlDOW";
            this.pnlDOW.MouseLeave += new System.EventHandler(this.pnlDOW_MouseLeave);
            // 
            // DayWeekPicker
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pnlDOW);
            this.Name = "DayWeekPicker";
            this.pnlDOW.ResumeLayout(false);
            this.pnlDOW.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
