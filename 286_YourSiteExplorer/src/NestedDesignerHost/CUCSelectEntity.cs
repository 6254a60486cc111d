/*
 * Shows a fixed-size tabbed picker. The list constructor turns each tuple into a tab with a
 * single-selection list of entities, each shown by one string property and keyed by its ID, above
 * an OK button. Picking a row on any tab replaces Selected with that row's ID. OK then calls
 * FireAddedEvent, and handlers of that event read Selected to learn the choice. All tabs share
 * Selected, so the last pick on any tab is what OK reports.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Framework.Common;

using Csla;
using Csla.Data;
using jaltaRen.CustomControls;
using Syncfusion.Windows.Forms.Tools;
using Syncfusion.Windows.Forms;
using YourSiteExplorer.Properties;

namespace YourSiteExplorer.NestedDesignerHost
{
    public class CUCSelectEntity : jaltaRen.CustomControls.CellUserControl
    {
        /// <summary>
        /// Null until a row is picked or a caller assigns Selected.
        /// </summary>
        private List<Guid> m_Selected;
        private System.ComponentModel.IContainer components;
        private TabControlAdv tcaMain;

        public List<Guid> Selected { get { return m_Selected; } set { m_Selected = value; }}

        public CUCSelectEntity()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Chaining to this() creates tcaMain before any tab is added. Tabs appear in list order,
        /// with Item1 as the caption, Item2 as the entities and Item3 as the property whose text is
        /// listed.
        /// </summary>
        public CUCSelectEntity(List<Tuple<string, IEntityCollection, PropertyInfo<string>>> pageData) // build each tab search
            : this()
        {
            foreach (Tuple<string, IEntityCollection, PropertyInfo<string>> page in pageData)
            {
                tcaMain.TabPages.Add(GenerateTabPage(page));
            }
        }

        private TabPageAdv GenerateTabPage(Tuple<string, IEntityCollection, PropertyInfo<string>> source)
        {
            TabPageAdv tpa = new TabPageAdv(source.Item1);
            tpa.Controls.Add(GenerateCollectionBox(source.Item2, source.Item3));
            // Added after the list, so WinForms docks it first and reserves the bottom strip
            // before the Fill list takes the rest of the page.
            tpa.Controls.Add(GenerateOKButton());

            return tpa;
        }

        private ListBox GenerateCollectionBox(IEntityCollection iec, PropertyInfo<string> pi)
        {
            ListBox lb = new ListBox();
            var items = new List<KeyValuePair<Guid, string>>();

            foreach (IEntity item in iec)
            {
                // The Guid goes in Key and the text in Value, to match ValueMember and
                // DisplayMember below; an entity whose property reads "Lobby" shows that text and
                // selects its ID.
                items.Add(new KeyValuePair<Guid, string>(item.ID, item.GetPropertyValue(pi)));
            }
           
            lb.DataSource = items;
            lb.DisplayMember = "Value"; 
            lb.ValueMember = "Key";
            lb.SelectionMode = SelectionMode.One;
            lb.Dock = DockStyle.Fill;
            lb.SelectedValueChanged += new EventHandler(On_List_Selection);

            return lb;
        }


        private ButtonAdv GenerateOKButton()
        {
            ButtonAdv b = new ButtonAdv();
            b.Text = "OK";
            b.Click += new EventHandler(On_OK_Click);
            b.UseVisualStyle = true;
            b.Dock = DockStyle.Bottom;
            b.Appearance = ButtonAppearance.Metro;
            
            return b;
        }


        private void On_OK_Click(object sender, EventArgs e)
        {
            FireAddedEvent(this, e);
        }

        private void On_List_Selection(object sender, EventArgs e)
        {
            // Replaces rather than appends, so after a pick Selected holds exactly that one ID.
            this.m_Selected = new List<Guid> { (Guid)(sender as ListBox).SelectedValue };
        }


        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.tcaMain = new Syncfusion.Windows.Forms.Tools.TabControlAdv();
            ((System.ComponentModel.ISupportInitialize)(this.tcaMain)).BeginInit();
            this.SuspendLayout();
            // 
            // tcaMain
            // 
            this.tcaMain.ActiveTabFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tcaMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tcaMain.Location = new System.Drawing.Point(0, 0);
            this.tcaMain.Name = "tcaMain";
            this.tcaMain.Size = new System.Drawing.Size(351, 234);
            this.tcaMain.TabIndex = 0;
            this.tcaMain.TabPanelBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(216)))), ((int)(((byte)(237)))));
            this.tcaMain.TabStyle = typeof(Syncfusion.Windows.Forms.Tools.TabRendererOffice2007);
            this.tcaMain.ThemesEnabled = true;
            // 
            // CUCSelectEntity
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
            this.Controls.Add(this.tcaMain);
            this.MaximumSize = new System.Drawing.Size(351, 234);
            this.MinimumSize = new System.Drawing.Size(351, 234);
            this.Name = "CUCSelectEntity";
            this.Size = new System.Drawing.Size(351, 234);
            ((System.ComponentModel.ISupportInitialize)(this.tcaMain)).EndInit();
            this.ResumeLayout(false);

        }


    }
}
