namespace jaltaRen.WinForms.Monitors.Charts
{
    using System;
    using System.Windows.Forms;
    using System.Windows.Forms.Integration;

    partial class Monitor_ContactsByPeriod
    {
        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
        	this.components = new System.ComponentModel.Container();
        	System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Monitor_ContactsByPeriod));
        	this.elementHost1 = new System.Windows.Forms.Integration.ElementHost();
        	this.timer1 = new System.Windows.Forms.Timer(this.components);
        	this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
        	this.clear_alarms = new System.Windows.Forms.ToolStripMenuItem();
        	this.set_alarms = new System.Windows.Forms.ToolStripMenuItem();
        	this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
        	this.properties = new System.Windows.Forms.ToolStripMenuItem();
        	this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
        	this.legend_box = new System.Windows.Forms.ToolStripMenuItem();
        	this.legend_enabled = new System.Windows.Forms.ToolStripMenuItem();
        	this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
        	this.legend_left = new System.Windows.Forms.ToolStripMenuItem();
        	this.legend_top = new System.Windows.Forms.ToolStripMenuItem();
        	this.legend_right = new System.Windows.Forms.ToolStripMenuItem();
        	this.legend_bottom = new System.Windows.Forms.ToolStripMenuItem();
        	this.color = new System.Windows.Forms.ToolStripMenuItem();
        	this.Visifire1 = new System.Windows.Forms.ToolStripMenuItem();
        	this.Visifire2 = new System.Windows.Forms.ToolStripMenuItem();
        	this.VisiRed = new System.Windows.Forms.ToolStripMenuItem();
        	this.VisiBlue = new System.Windows.Forms.ToolStripMenuItem();
        	this.VisiGreen = new System.Windows.Forms.ToolStripMenuItem();
        	this.VisiViolet = new System.Windows.Forms.ToolStripMenuItem();
        	this.VisiGray = new System.Windows.Forms.ToolStripMenuItem();
        	this.VisiAqua = new System.Windows.Forms.ToolStripMenuItem();
        	this.VisiOrange = new System.Windows.Forms.ToolStripMenuItem();
        	this.DarkShades = new System.Windows.Forms.ToolStripMenuItem();
        	this.Caravan = new System.Windows.Forms.ToolStripMenuItem();
        	this.Picasso = new System.Windows.Forms.ToolStripMenuItem();
        	this.DullShades = new System.Windows.Forms.ToolStripMenuItem();
        	this.SandyShades = new System.Windows.Forms.ToolStripMenuItem();
        	this.SpiderWeb = new System.Windows.Forms.ToolStripMenuItem();
        	this.CandleLight = new System.Windows.Forms.ToolStripMenuItem();
        	this.points_label = new System.Windows.Forms.ToolStripMenuItem();
        	this.chart_type = new System.Windows.Forms.ToolStripMenuItem();
        	this.column = new System.Windows.Forms.ToolStripMenuItem();
        	this.line = new System.Windows.Forms.ToolStripMenuItem();
        	this.spline = new System.Windows.Forms.ToolStripMenuItem();
        	this.contextMenuStrip1.SuspendLayout();
        	this.SuspendLayout();
        	// 
        	// infoDisplayControl
        	// 
        	resources.ApplyResources(this.infoDisplayControl, "infoDisplayControl");
        	// 
        	// elementHost1
        	// 
        	this.elementHost1.BackColor = System.Drawing.Color.White;
        	resources.ApplyResources(this.elementHost1, "elementHost1");
        	this.elementHost1.Name = "elementHost1";
        	this.elementHost1.Child = null;
        	// 
        	// timer1
        	// 
        	this.timer1.Interval = 1000;
        	this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
        	// 
        	// contextMenuStrip1
        	// 
        	this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.clear_alarms,
			this.set_alarms,
			this.toolStripSeparator1,
			this.properties,
			this.toolStripSeparator2,
			this.legend_box,
			this.color,
			this.points_label,
			this.chart_type});
        	this.contextMenuStrip1.Name = "contextMenuStrip1";
        	resources.ApplyResources(this.contextMenuStrip1, "contextMenuStrip1");
        	// 
        	// clear_alarms
        	// 
        	this.clear_alarms.Image = global::jaltaRen.WinForm_Applications.ClientShell.Properties.Resources.alarmclock_stop;
        	this.clear_alarms.Name = "clear_alarms";
        	resources.ApplyResources(this.clear_alarms, "clear_alarms");
        	this.clear_alarms.Click += new System.EventHandler(this.clear_alarms_Click);
        	// 
        	// set_alarms
        	// 
        	this.set_alarms.Image = global::jaltaRen.WinForm_Applications.ClientShell.Properties.Resources.alarmclock_run;
        	this.set_alarms.Name = "set_alarms";
        	resources.ApplyResources(this.set_alarms, "set_alarms");
        	this.set_alarms.Click += new System.EventHandler(this.set_alarms_Click);
        	// 
        	// toolStripSeparator1
        	// 
        	this.toolStripSeparator1.Name = "toolStripSeparator1";
        	resources.ApplyResources(this.toolStripSeparator1, "toolStripSeparator1");
        	// 
        	// properties
        	// 
        	this.properties.Image = global::jaltaRen.WinForm_Applications.ClientShell.Properties.Resources.preferences;
        	this.properties.Name = "properties";
        	resources.ApplyResources(this.properties, "properties");
        	this.properties.Click += new System.EventHandler(this.properties_Click);
        	// 
        	// toolStripSeparator2
        	// 
        	this.toolStripSeparator2.Name = "toolStripSeparator2";
        	resources.ApplyResources(this.toolStripSeparator2, "toolStripSeparator2");
        	// 
        	// legend_box
        	// 
        	this.legend_box.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.legend_enabled,
			this.toolStripSeparator3,
			this.legend_left,
			this.legend_top,
			this.legend_right,
			this.legend_bottom});
        	this.legend_box.Image = global::jaltaRen.WinForm_Applications.ClientShell.Properties.Resources.legend;
        	this.legend_box.Name = "legend_box";
        	resources.ApplyResources(this.legend_box, "legend_box");
        	// 
        	// legend_enabled
        	// 
        	this.legend_enabled.Checked = true;
        	this.legend_enabled.CheckState = System.Windows.Forms.CheckState.Checked;
        	this.legend_enabled.Name = "legend_enabled";
        	resources.ApplyResources(this.legend_enabled, "legend_enabled");
        	this.legend_enabled.Click += new System.EventHandler(this.legend_box_Click);
        	// 
        	// toolStripSeparator3
        	// 
        	this.toolStripSeparator3.Name = "toolStripSeparator3";
        	resources.ApplyResources(this.toolStripSeparator3, "toolStripSeparator3");
        	// 
        	// legend_left
        	// 
        	this.legend_left.Image = global::jaltaRen.WinForm_Applications.ClientShell.Properties.Resources.layout_west;
        	this.legend_left.Name = "legend_left";
        	resources.ApplyResources(this.legend_left, "legend_left");
        	this.legend_left.Click += new System.EventHandler(this.legend_box_Click);
        	// 
        	// legend_top
        	// 
        	this.legend_top.Image = global::jaltaRen.WinForm_Applications.ClientShell.Properties.Resources.layout_north;
        	this.legend_top.Name = "legend_top";
        	resources.ApplyResources(this.legend_top, "legend_top");
        	this.legend_top.Click += new System.EventHandler(this.legend_box_Click);
        	// 
        	// legend_right
        	// 
        	this.legend_right.Image = global::jaltaRen.WinForm_Applications.ClientShell.Properties.Resources.layout_east;
        	this.legend_right.Name = "legend_right";
        	resources.ApplyResources(this.legend_right, "legend_right");
        	this.legend_right.Click += new System.EventHandler(this.legend_box_Click);
        	// 
        	// legend_bottom
        	// 
        	this.legend_bottom.Image = global::jaltaRen.WinForm_Applications.ClientShell.Properties.Resources.layout_south;
        	this.legend_bottom.Name = "legend_bottom";
        	resources.ApplyResources(this.legend_bottom, "legend_bottom");
        	this.legend_bottom.Click += new System.EventHandler(this.legend_box_Click);
        	// 
        	// color
        	// 
        	this.color.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.Visifire1,
			this.Visifire2,
			this.VisiRed,
			this.VisiBlue,
			this.VisiGreen,
			this.VisiViolet,
			this.VisiGray,
			this.VisiAqua,
			this.VisiOrange,
			this.DarkShades,
			this.Caravan,
			this.Picasso,
			this.DullShades,
			this.SandyShades,
			this.SpiderWeb,
			this.CandleLight});
        	this.color.Image = global::jaltaRen.WinForm_Applications.ClientShell.Properties.Resources.colors;
        	this.color.Name = "color";
        	resources.ApplyResources(this.color, "color");
        	// 
        	// Visifire1
        	// 
        	this.Visifire1.Name = "Visifire1";
        	resources.ApplyResources(this.Visifire1, "Visifire1");
        	this.Visifire1.Click += new System.EventHandler(this.color_Click);
        	// 
        	// Visifire2
        	// 
        	this.Visifire2.Name = "Visifire2";
        	resources.ApplyResources(this.Visifire2, "Visifire2");
        	this.Visifire2.Click += new System.EventHandler(this.color_Click);
        	// 
        	// VisiRed
        	// 
        	this.VisiRed.Name = "VisiRed";
        	resources.ApplyResources(this.VisiRed, "VisiRed");
        	this.VisiRed.Click += new System.EventHandler(this.color_Click);
        	// 
        	// VisiBlue
        	// 
        	this.VisiBlue.Name = "VisiBlue";
        	resources.ApplyResources(this.VisiBlue, "VisiBlue");
        	this.VisiBlue.Click += new System.EventHandler(this.color_Click);
        	// 
        	// VisiGreen
        	// 
        	this.VisiGreen.Name = "VisiGreen";
        	resources.ApplyResources(this.VisiGreen, "VisiGreen");
        	this.VisiGreen.Click += new System.EventHandler(this.color_Click);
        	// 
        	// VisiViolet
        	// 
        	this.VisiViolet.Name = "VisiViolet";
        	resources.ApplyResources(this.VisiViolet, "VisiViolet");
        	this.VisiViolet.Click += new System.EventHandler(this.color_Click);
        	// 
        	// VisiGray
        	// 
        	this.VisiGray.Name = "VisiGray";
        	resources.ApplyResources(this.VisiGray, "VisiGray");
        	this.VisiGray.Click += new System.EventHandler(this.color_Click);
        	// 
        	// VisiAqua
        	// 
        	this.VisiAqua.Name = "VisiAqua";
        	resources.ApplyResources(this.VisiAqua, "VisiAqua");
        	this.VisiAqua.Click += new System.EventHandler(this.color_Click);
        	// 
        	// VisiOrange
        	// 
        	this.VisiOrange.Name = "VisiOrange";
        	resources.ApplyResources(this.VisiOrange, "VisiOrange");
        	this.VisiOrange.Click += new System.EventHandler(this.color_Click);
        	// 
        	// DarkShades
        	// 
        	this.DarkShades.Name = "DarkShades";
        	resources.ApplyResources(this.DarkShades, "DarkShades");
        	this.DarkShades.Click += new System.EventHandler(this.color_Click);
        	// 
        	// Caravan
        	// 
        	this.Caravan.Name = "Caravan";
        	resources.ApplyResources(this.Caravan, "Caravan");
        	this.Caravan.Click += new System.EventHandler(this.color_Click);
        	// 
        	// Picasso
        	// 
        	this.Picasso.Name = "Picasso";
        	resources.ApplyResources(this.Picasso, "Picasso");
        	this.Picasso.Click += new System.EventHandler(this.color_Click);
        	// 
        	// DullShades
        	// 
        	this.DullShades.Name = "DullShades";
        	resources.ApplyResources(this.DullShades, "DullShades");
        	this.DullShades.Click += new System.EventHandler(this.color_Click);
        	// 
        	// SandyShades
        	// 
        	this.SandyShades.Name = "SandyShades";
        	resources.ApplyResources(this.SandyShades, "SandyShades");
        	this.SandyShades.Click += new System.EventHandler(this.color_Click);
        	// 
        	// SpiderWeb
        	// 
        	this.SpiderWeb.Name = "SpiderWeb";
        	resources.ApplyResources(this.SpiderWeb, "SpiderWeb");
        	this.SpiderWeb.Click += new System.EventHandler(this.color_Click);
        	// 
        	// CandleLight
        	// 
        	this.CandleLight.Name = "CandleLight";
        	resources.ApplyResources(this.CandleLight, "CandleLight");
        	this.CandleLight.Click += new System.EventHandler(this.color_Click);
        	// 
        	// points_label
        	// 
        	this.points_label.Image = global::jaltaRen.WinForm_Applications.ClientShell.Properties.Resources.pointslabel2;
        	this.points_label.Name = "points_label";
        	resources.ApplyResources(this.points_label, "points_label");
        	this.points_label.Click += new System.EventHandler(this.points_label_Click);
        	// 
        	// chart_type
        	// 
        	this.chart_type.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.column,
			this.line,
			this.spline});
        	this.chart_type.Image = global::jaltaRen.WinForm_Applications.ClientShell.Properties.Resources.charttype;
        	this.chart_type.Name = "chart_type";
        	resources.ApplyResources(this.chart_type, "chart_type");
        	// 
        	// column
        	// 
        	this.column.Name = "column";
        	resources.ApplyResources(this.column, "column");
        	this.column.Click += new System.EventHandler(this.ChartTypeSelectionItemOnClick);
        	// 
        	// line
        	// 
        	this.line.Name = "line";
        	resources.ApplyResources(this.line, "line");
        	this.line.Click += new System.EventHandler(this.ChartTypeSelectionItemOnClick);
        	// 
        	// spline
        	// 
        	this.spline.Name = "spline";
        	resources.ApplyResources(this.spline, "spline");
        	this.spline.Click += new System.EventHandler(this.ChartTypeSelectionItemOnClick);
        	// 
        	// Monitor_ContactsByPeriod
        	// 
        	resources.ApplyResources(this, "$this");
        	this.Controls.Add(this.elementHost1);
        	this.Name = "Monitor_ContactsByPeriod";
        	this.Controls.SetChildIndex(this.infoDisplayControl, 0);
        	this.Controls.SetChildIndex(this.elementHost1, 0);
        	this.contextMenuStrip1.ResumeLayout(false);
        	this.ResumeLayout(false);

        }

        #endregion
    }
}
