using System;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;
using System.Deployment.Application;
using System.Resources;
using System.Collections.Generic;
using System.Configuration;
using System.Data.SqlClient;
using System.Threading;

using jaltaRen.CCS.Client.Properties;

using jaltaRen.CCS.Data;
using jaltaRen.CCS.Client;
using jaltaRen.CCS.Common;

using jaltaRen.Framework.ContactCenterManagement;
using jaltaRen.Framework.Common;



namespace jaltaRen.CCS.Client
{
	/// <summary>
	/// Summary description for CCSClientForm.
	/// </summary>
	public partial class CCSClientForm : Syncfusion.Windows.Forms.Tools.RibbonForm{

		private void InitializeComponentPart3()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CCSClientForm));
            Syncfusion.Windows.Forms.Tools.ToolTipInfo superToolTipInfo1 = new Syncfusion.Windows.Forms.Tools.ToolTipInfo();
            Syncfusion.Windows.Forms.Tools.ToolTipInfo superToolTipInfo2 = new Syncfusion.Windows.Forms.Tools.ToolTipInfo();
            Syncfusion.Windows.Forms.Tools.ToolTipInfo superToolTipInfo3 = new Syncfusion.Windows.Forms.Tools.ToolTipInfo();
            Syncfusion.Windows.Forms.Tools.ToolTipInfo superToolTipInfo4 = new Syncfusion.Windows.Forms.Tools.ToolTipInfo();
            Syncfusion.Windows.Forms.Tools.ToolTipInfo superToolTipInfo5 = new Syncfusion.Windows.Forms.Tools.ToolTipInfo();
            Syncfusion.Windows.Forms.Tools.ToolTipInfo superToolTipInfo6 = new Syncfusion.Windows.Forms.Tools.ToolTipInfo();
            Syncfusion.Windows.Forms.Tools.ToolTipInfo superToolTipInfo7 = new Syncfusion.Windows.Forms.Tools.ToolTipInfo();
            Syncfusion.Windows.Forms.Tools.ToolTipInfo superToolTipInfo8 = new Syncfusion.Windows.Forms.Tools.ToolTipInfo();
            Syncfusion.Windows.Forms.Tools.ToolTipInfo superToolTipInfo9 = new Syncfusion.Windows.Forms.Tools.ToolTipInfo();
            Syncfusion.Windows.Forms.Tools.ToolTipInfo superToolTipInfo10 = new Syncfusion.Windows.Forms.Tools.ToolTipInfo();
            Syncfusion.Windows.Forms.Tools.ToolTipInfo superToolTipInfo11 = new Syncfusion.Windows.Forms.Tools.ToolTipInfo();
            Syncfusion.Windows.Forms.Tools.ToolTipInfo superToolTipInfo12 = new Syncfusion.Windows.Forms.Tools.ToolTipInfo();
            Syncfusion.Windows.Forms.Tools.ToolTipInfo superToolTipInfo13 = new Syncfusion.Windows.Forms.Tools.ToolTipInfo();
            Syncfusion.Windows.Forms.Tools.ToolTipInfo superToolTipInfo14 = new Syncfusion.Windows.Forms.Tools.ToolTipInfo();
            Syncfusion.Windows.Forms.Tools.ToolTipInfo superToolTipInfo15 = new Syncfusion.Windows.Forms.Tools.ToolTipInfo();
            Syncfusion.Windows.Forms.Tools.ToolTipInfo superToolTipInfo16 = new Syncfusion.Windows.Forms.Tools.ToolTipInfo();
            Syncfusion.Windows.Forms.Tools.ToolTipInfo superToolTipInfo17 = new Syncfusion.Windows.Forms.Tools.ToolTipInfo();
            Syncfusion.Windows.Forms.Tools.ToolTipInfo superToolTipInfo18 = new Syncfusion.Windows.Forms.Tools.ToolTipInfo();
            Syncfusion.Windows.Forms.Tools.ToolTipInfo superToolTipInfo19 = new Syncfusion.Windows.Forms.Tools.ToolTipInfo();
            Syncfusion.Windows.Forms.Tools.ToolTipInfo superToolTipInfo20 = new Syncfusion.Windows.Forms.Tools.ToolTipInfo();
            Syncfusion.Windows.Forms.Tools.ToolTipInfo superToolTipInfo21 = new Syncfusion.Windows.Forms.Tools.ToolTipInfo();
            Syncfusion.Windows.Forms.Tools.ToolTipInfo superToolTipInfo22 = new Syncfusion.Windows.Forms.Tools.ToolTipInfo();
            Syncfusion.Windows.Forms.Tools.ToolTipInfo superToolTipInfo23 = new Syncfusion.Windows.Forms.Tools.ToolTipInfo();
            Syncfusion.Windows.Forms.Tools.ToolTipInfo superToolTipInfo24 = new Syncfusion.Windows.Forms.Tools.ToolTipInfo();
            Syncfusion.Windows.Forms.Tools.ToolTipInfo superToolTipInfo25 = new Syncfusion.Windows.Forms.Tools.ToolTipInfo();
            Syncfusion.Windows.Forms.Tools.ToolTipInfo superToolTipInfo26 = new Syncfusion.Windows.Forms.Tools.ToolTipInfo();
            Syncfusion.Windows.Forms.Tools.ToolTipInfo superToolTipInfo27 = new Syncfusion.Windows.Forms.Tools.ToolTipInfo();
            Syncfusion.Windows.Forms.Tools.ToolTipInfo superToolTipInfo28 = new Syncfusion.Windows.Forms.Tools.ToolTipInfo();
            Syncfusion.Windows.Forms.Tools.ToolTipInfo superToolTipInfo29 = new Syncfusion.Windows.Forms.Tools.ToolTipInfo();
            Syncfusion.Windows.Forms.Tools.ToolTipInfo superToolTipInfo30 = new Syncfusion.Windows.Forms.Tools.ToolTipInfo();
            Syncfusion.Windows.Forms.Tools.ToolTipInfo superToolTipInfo31 = new Syncfusion.Windows.Forms.Tools.ToolTipInfo();
            Syncfusion.Windows.Forms.Tools.ToolTipInfo superToolTipInfo32 = new Syncfusion.Windows.Forms.Tools.ToolTipInfo();
            Syncfusion.Windows.Forms.Tools.ToolTipInfo superToolTipInfo33 = new Syncfusion.Windows.Forms.Tools.ToolTipInfo();
            Syncfusion.Windows.Forms.Tools.ToolTipInfo superToolTipInfo34 = new Syncfusion.Windows.Forms.Tools.ToolTipInfo();
            Syncfusion.Windows.Forms.Tools.ToolTipInfo superToolTipInfo35 = new Syncfusion.Windows.Forms.Tools.ToolTipInfo();
            Syncfusion.Windows.Forms.Tools.ToolTipInfo superToolTipInfo36 = new Syncfusion.Windows.Forms.Tools.ToolTipInfo();
            Syncfusion.Windows.Forms.Tools.ToolTipInfo superToolTipInfo37 = new Syncfusion.Windows.Forms.Tools.ToolTipInfo();
            Syncfusion.Windows.Forms.Tools.ToolTipInfo superToolTipInfo38 = new Syncfusion.Windows.Forms.Tools.ToolTipInfo();
            Syncfusion.Windows.Forms.Tools.ToolTipInfo superToolTipInfo39 = new Syncfusion.Windows.Forms.Tools.ToolTipInfo();
            Syncfusion.Windows.Forms.Tools.ToolTipInfo superToolTipInfo40 = new Syncfusion.Windows.Forms.Tools.ToolTipInfo();
            Syncfusion.Windows.Forms.Tools.ToolTipInfo superToolTipInfo41 = new Syncfusion.Windows.Forms.Tools.ToolTipInfo();
            Syncfusion.Windows.Forms.Tools.ToolTipInfo superToolTipInfo42 = new Syncfusion.Windows.Forms.Tools.ToolTipInfo();
            Syncfusion.Windows.Forms.Tools.ToolTipInfo superToolTipInfo43 = new Syncfusion.Windows.Forms.Tools.ToolTipInfo();
            Syncfusion.Windows.Forms.Tools.ToolTipInfo superToolTipInfo44 = new Syncfusion.Windows.Forms.Tools.ToolTipInfo();
            Syncfusion.Windows.Forms.Tools.ToolTipInfo superToolTipInfo45 = new Syncfusion.Windows.Forms.Tools.ToolTipInfo();
            superToolTip1.SetToolTip(this.ribbonControlAdv, null);
            // 
            // backStageViewMain
            // 
            this.backStageViewMain.BackStage = this.backStage1;
            this.backStageViewMain.HostControl = null;
            this.backStageViewMain.HostForm = this;
            // 
            // backStage1
            // 
            this.backStage1.AllowDrop = true;
            this.backStage1.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.backStage1.Controls.Add(this.backStageButtonNew);
            this.backStage1.Controls.Add(this.backStageButtonLoad);
            this.backStage1.Controls.Add(this.backStageButtonClose);
            this.backStage1.Controls.Add(this.backStageButtonCloseAll);
            this.backStage1.Controls.Add(this.backStageButtonActivate);
            this.backStage1.Controls.Add(this.backStageButtonPreferences);
            this.backStage1.Controls.Add(this.backStageButtonLogOff);
            this.backStage1.Controls.Add(this.backStageButtonExit);
            this.backStage1.Controls.Add(this.backStageTabInfo);
            this.backStage1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.backStage1.ItemSize = new System.Drawing.Size(130, 30);
            this.backStage1.Location = new System.Drawing.Point(1, 55);
            this.backStage1.Name = "backStage1";
            this.backStage1.OfficeColorScheme = Syncfusion.Windows.Forms.Tools.ToolStripEx.ColorScheme.Silver;
            this.backStage1.Size = new System.Drawing.Size(1015, 554);
            this.backStage1.TabIndex = 5;
            this.backStage1.Visible = false;
            // 
            // backStageButtonNew
            // 
            this.backStageButtonNew.Accelerator = "";
            this.backStageButtonNew.BackColor = System.Drawing.Color.Transparent;
            this.backStageButtonNew.Image = global::jaltaRen.CCS.Client.Properties.Resources.newDocument;
            this.backStageButtonNew.Location = new System.Drawing.Point(10, 10);
            this.backStageButtonNew.Name = "backStageButtonNew";
            this.backStageButtonNew.Size = new System.Drawing.Size(110, 25);
            this.backStageButtonNew.TabIndex = 2;
            this.backStageButtonNew.Text = "New";
            this.backStageButtonNew.Click += new System.EventHandler(this.backStageButtonNew_Click);
            // 
            // backStageButtonLoad
            // 
            this.backStageButtonLoad.Accelerator = "";
            this.backStageButtonLoad.BackColor = System.Drawing.Color.Transparent;
            this.backStageButtonLoad.Image = ((System.Drawing.Image)(resources.GetObject("backStageButtonLoad.Image")));
            this.backStageButtonLoad.Location = new System.Drawing.Point(10, 35);
            this.backStageButtonLoad.Name = "backStageButtonLoad";
            helpProvider.SetShowHelp(this.backStageButtonLoad, true);
            this.backStageButtonLoad.Size = new System.Drawing.Size(110, 25);
            this.backStageButtonLoad.TabIndex = 3;
            this.backStageButtonLoad.Text = "Load";
            this.backStageButtonLoad.Click += new System.EventHandler(this.backStageButtonLoad_Click);
            // 
            // backStageButtonClose
            // 
            this.backStageButtonClose.Accelerator = "";
            this.backStageButtonClose.BackColor = System.Drawing.Color.Transparent;
            this.backStageButtonClose.Image = ((System.Drawing.Image)(resources.GetObject("backStageButtonClose.Image")));
            this.backStageButtonClose.Location = new System.Drawing.Point(10, 60);
            this.backStageButtonClose.Name = "backStageButtonClose";
            this.backStageButtonClose.Size = new System.Drawing.Size(110, 25);
            this.backStageButtonClose.TabIndex = 4;
            this.backStageButtonClose.Text = "Close";
            this.backStageButtonClose.Click += new System.EventHandler(this.backStageButtonClose_Click);
            // 
            // backStageButtonCloseAll
            // 
            this.backStageButtonCloseAll.Accelerator = "";
            this.backStageButtonCloseAll.BackColor = System.Drawing.Color.Transparent;
            this.backStageButtonCloseAll.Image = ((System.Drawing.Image)(resources.GetObject("backStageButtonCloseAll.Image")));
            this.backStageButtonCloseAll.Location = new System.Drawing.Point(10, 85);
            this.backStageButtonCloseAll.Name = "backStageButtonCloseAll";
            this.backStageButtonCloseAll.Size = new System.Drawing.Size(110, 25);
            this.backStageButtonCloseAll.TabIndex = 5;
            this.backStageButtonCloseAll.Text = "Close All";
            this.backStageButtonCloseAll.Click += new System.EventHandler(this.backStageButtonCloseAll_Click);
            // 
            // backStageButtonActivate
            // 
            this.backStageButtonActivate.Accelerator = "";
            this.backStageButtonActivate.BackColor = System.Drawing.Color.Transparent;
            this.backStageButtonActivate.Image = ((System.Drawing.Image)(resources.GetObject("backStageButtonActivate.Image")));
            this.backStageButtonActivate.Location = new System.Drawing.Point(10, 110);
            this.backStageButtonActivate.Name = "backStageButtonActivate";
            this.backStageButtonActivate.Size = new System.Drawing.Size(110, 25);
            this.backStageButtonActivate.TabIndex = 6;
            this.backStageButtonActivate.Text = "Activate";
            this.backStageButtonActivate.Click += new System.EventHandler(this.backStageButtonActivate_Click);
            // 
            // backStageButtonPreferences
            // 
            this.backStageButtonPreferences.Accelerator = "";
            this.backStageButtonPreferences.BackColor = System.Drawing.Color.Transparent;
            this.backStageButtonPreferences.Image = ((System.Drawing.Image)(resources.GetObject("backStageButtonPreferences.Image")));
            this.backStageButtonPreferences.Location = new System.Drawing.Point(10, 251);
            this.backStageButtonPreferences.Name = "backStageButtonPreferences";
            this.backStageButtonPreferences.Size = new System.Drawing.Size(110, 25);
            this.backStageButtonPreferences.TabIndex = 9;
            this.backStageButtonPreferences.Text = "Preferences";
            this.backStageButtonPreferences.Click += new System.EventHandler(this.backStageButtonPreferences_Click);
            // 
            // backStageButtonLogOff
            // 
            this.backStageButtonLogOff.Accelerator = "";
            this.backStageButtonLogOff.BackColor = System.Drawing.Color.Transparent;
            this.backStageButtonLogOff.Image = global::jaltaRen.CCS.Client.Properties.Resources.auction_hammer;
            this.backStageButtonLogOff.Location = new System.Drawing.Point(10, 276);
            this.backStageButtonLogOff.Name = "backStageButtonLogOff";
            this.backStageButtonLogOff.Size = new System.Drawing.Size(110, 25);
            this.backStageButtonLogOff.TabIndex = 10;
            this.backStageButtonLogOff.Text = "Log Off";
            this.backStageButtonLogOff.Click += new System.EventHandler(this.backStageButtonLogOff_Click);
            // 
            // backStageButtonExit
            // 
            this.backStageButtonExit.Accelerator = "";
            this.backStageButtonExit.BackColor = System.Drawing.Color.Transparent;
            this.backStageButtonExit.Image = global::jaltaRen.CCS.Client.Properties.Resources.exitword_icon_16;
            this.backStageButtonExit.Location = new System.Drawing.Point(10, 301);
            this.backStageButtonExit.Name = "backStageButtonExit";
            this.backStageButtonExit.Size = new System.Drawing.Size(110, 25);
            this.backStageButtonExit.TabIndex = 11;
            this.backStageButtonExit.Text = "Exit";
            this.backStageButtonExit.Click += new System.EventHandler(this.backStageButtonExit_Click);
            // 
            // backStageTabInfo
            // 
            this.backStageTabInfo.Accelerator = "";
            this.backStageTabInfo.BackColor = Color.White;
            this.backStageTabInfo.BackgroundImage = global::jaltaRen.CCS.Client.Properties.Resources.SwishBottomRight;
            this.backStageTabInfo.BackgroundImageLayout = ImageLayout.Stretch;
            this.backStageTabInfo.Image = null;
            this.backStageTabInfo.ImageSize = new System.Drawing.Size(16, 16);
            this.backStageTabInfo.Location = new System.Drawing.Point(129, 0);
            this.backStageTabInfo.Name = "backStageTabInfo";
            this.backStageTabInfo.Position = new System.Drawing.Point(236, 273);
            this.backStageTabInfo.ShowCloseButton = true;
            this.backStageTabInfo.Size = new System.Drawing.Size(886, 554);
            this.backStageTabInfo.TabIndex = 7;
            this.backStageTabInfo.Text = "  ";
            this.backStageTabInfo.ThemesEnabled = false;
            // 
            // homeToolStripTabItem
            // 
            this.homeToolStripTabItem.Name = "homeToolStripTabItem";
            this.homeToolStripTabItem.Panel.Controls.Add(this.editToolStripEx);
            this.homeToolStripTabItem.Panel.Controls.Add(this.dateToolStripEx);
            this.homeToolStripTabItem.Panel.Name = "ribbonPanel1";
            this.homeToolStripTabItem.Panel.ScrollPosition = 0;
            this.homeToolStripTabItem.Panel.TabIndex = 2;
            this.homeToolStripTabItem.Panel.Text = "Home";
            this.homeToolStripTabItem.Position = 0;
            this.homeToolStripTabItem.Size = new System.Drawing.Size(55, 25);
            this.homeToolStripTabItem.Text = "Home";
            this.homeToolStripTabItem.Click += new System.EventHandler(this.toolStripTabItem_Click);
            // 
            // editToolStripEx
            // 
            this.editToolStripEx.AutoSize = false;
            this.editToolStripEx.Dock = System.Windows.Forms.DockStyle.None;
            this.editToolStripEx.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.editToolStripEx.ForeColor = System.Drawing.Color.MidnightBlue;
            this.editToolStripEx.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.editToolStripEx.Image = null;
            this.editToolStripEx.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.pasteToolStripPanelItem,
            this.editToolStripPanelItem,
            this.toolStripSeparator,
            this.lockToolStripButton,
            this.toolStripSeparator1,
            this.undoToolStripButton,
            this.redoToolStripButton});
            this.editToolStripEx.Location = new System.Drawing.Point(0, 1);
            this.editToolStripEx.Name = "editToolStripEx";
            this.editToolStripEx.Office12Mode = false;
            this.editToolStripEx.Size = new System.Drawing.Size(208, 0);
            this.editToolStripEx.TabIndex = 0;
            this.editToolStripEx.Text = "Edit";
            // 
            // pasteToolStripPanelItem
            // 
            this.pasteToolStripPanelItem.CausesValidation = false;
            this.pasteToolStripPanelItem.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.pasteToolStripPanelItem.ForeColor = System.Drawing.Color.MidnightBlue;
            this.pasteToolStripPanelItem.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.pasteToolStripButton});
            this.pasteToolStripPanelItem.Name = "pasteToolStripPanelItem";
            this.pasteToolStripPanelItem.Size = new System.Drawing.Size(42, 0);
            this.pasteToolStripPanelItem.Text = "toolStripPanelItem1";
            this.pasteToolStripPanelItem.Transparent = true;
            // 
            // pasteToolStripButton
            // 
            this.pasteToolStripButton.AutoToolTip = false;
            this.pasteToolStripButton.Enabled = false;
            this.pasteToolStripButton.Image = ((System.Drawing.Image)(resources.GetObject("pasteToolStripButton.Image")));
            this.pasteToolStripButton.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.pasteToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.pasteToolStripButton.Name = "pasteToolStripButton";
            this.pasteToolStripButton.Size = new System.Drawing.Size(38, 49);
            this.pasteToolStripButton.Text = "Paste";
            this.pasteToolStripButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            superToolTipInfo1.Body.Size = new System.Drawing.Size(20, 20);
            superToolTipInfo1.Body.Text = "Paste the time bar from the Clipboard on the selected row.";
            superToolTipInfo1.Body.TextMargin = new System.Windows.Forms.Padding(0, 10, 0, 0);
            superToolTipInfo1.Footer.Size = new System.Drawing.Size(20, 20);
            superToolTipInfo1.Header.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            superToolTipInfo1.Header.Size = new System.Drawing.Size(20, 20);
            superToolTipInfo1.Header.Text = "Paste (Ctrl + V)";
            superToolTip1.SetToolTip(this.pasteToolStripButton, superToolTipInfo1);
            this.pasteToolStripButton.Click += new System.EventHandler(this.pasteToolStripButton_Click);
            // 
            // editToolStripPanelItem
            // 
            this.editToolStripPanelItem.CausesValidation = false;
            this.editToolStripPanelItem.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.editToolStripPanelItem.ForeColor = System.Drawing.Color.MidnightBlue;
            this.editToolStripPanelItem.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.cutToolStripButton,
            this.copyToolStripButton,
            this.deleteToolStripButton});
            this.editToolStripPanelItem.Name = "editToolStripPanelItem";
            this.editToolStripPanelItem.Size = new System.Drawing.Size(62, 0);
            this.editToolStripPanelItem.Text = "toolStripPanelItem1";
            this.editToolStripPanelItem.Transparent = true;
            // 
            // cutToolStripButton
            // 
            this.cutToolStripButton.AutoToolTip = false;
            this.cutToolStripButton.Enabled = false;
            this.cutToolStripButton.Image = ((System.Drawing.Image)(resources.GetObject("cutToolStripButton.Image")));
            this.cutToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.cutToolStripButton.Name = "cutToolStripButton";
            this.cutToolStripButton.Size = new System.Drawing.Size(43, 20);
            this.cutToolStripButton.Text = "Cut";
            superToolTipInfo2.Body.Size = new System.Drawing.Size(20, 20);
            superToolTipInfo2.Body.Text = "Cut the selected time bar and put it on the clipboard.";
            superToolTipInfo2.Body.TextMargin = new System.Windows.Forms.Padding(0, 10, 0, 0);
            superToolTipInfo2.Footer.Size = new System.Drawing.Size(20, 20);
            superToolTipInfo2.Header.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            superToolTipInfo2.Header.Size = new System.Drawing.Size(20, 20);
            superToolTipInfo2.Header.Text = "Cut (Ctrl + X)";
            superToolTip1.SetToolTip(this.cutToolStripButton, superToolTipInfo2);
            this.cutToolStripButton.Click += new System.EventHandler(this.cutToolStripButton_Click);
            // 
            // copyToolStripButton
            // 
            this.copyToolStripButton.AutoToolTip = false;
            this.copyToolStripButton.Enabled = false;
            this.copyToolStripButton.Image = ((System.Drawing.Image)(resources.GetObject("copyToolStripButton.Image")));
            this.copyToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.copyToolStripButton.Name = "copyToolStripButton";
            this.copyToolStripButton.Size = new System.Drawing.Size(51, 20);
            this.copyToolStripButton.Text = "Copy";
            superToolTipInfo3.Body.Size = new System.Drawing.Size(20, 20);
            superToolTipInfo3.Body.Text = "Copy the selected time bar and put it on  the Clipboard.";
            superToolTipInfo3.Body.TextMargin = new System.Windows.Forms.Padding(0, 10, 0, 0);
            superToolTipInfo3.Footer.Size = new System.Drawing.Size(20, 20);
            superToolTipInfo3.Footer.Text = "";
            superToolTipInfo3.Header.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            superToolTipInfo3.Header.Size = new System.Drawing.Size(20, 20);
            superToolTipInfo3.Header.Text = "Copy (Ctrl + C)";
            superToolTip1.SetToolTip(this.copyToolStripButton, superToolTipInfo3);
            this.copyToolStripButton.Click += new System.EventHandler(this.copyToolStripButton_Click);
            // 
            // deleteToolStripButton
            // 
            this.deleteToolStripButton.AutoToolTip = false;
            this.deleteToolStripButton.Enabled = false;
            this.deleteToolStripButton.Image = ((System.Drawing.Image)(resources.GetObject("deleteToolStripButton.Image")));
            this.deleteToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.deleteToolStripButton.Name = "deleteToolStripButton";
            this.deleteToolStripButton.Size = new System.Drawing.Size(58, 20);
            this.deleteToolStripButton.Text = "Delete";
            superToolTipInfo4.Body.Size = new System.Drawing.Size(20, 20);
            superToolTipInfo4.Body.Text = "Delete selected time bars.";
            superToolTipInfo4.Body.TextMargin = new System.Windows.Forms.Padding(0, 10, 0, 0);
            superToolTipInfo4.Footer.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            superToolTipInfo4.Footer.Size = new System.Drawing.Size(20, 20);
            superToolTipInfo4.Footer.Text = "";
            superToolTipInfo4.Header.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            superToolTipInfo4.Header.Size = new System.Drawing.Size(20, 20);
            superToolTipInfo4.Header.Text = "Delete (Del)";
            superToolTip1.SetToolTip(this.deleteToolStripButton, superToolTipInfo4);
            this.deleteToolStripButton.Click += new System.EventHandler(this.deleteToolStripButton_Click);
            // 
            // toolStripSeparator
            // 
            this.toolStripSeparator.Name = "toolStripSeparator";
            this.toolStripSeparator.Size = new System.Drawing.Size(6, 0);
            // 
            // lockToolStripButton
            // 
            this.lockToolStripButton.AutoToolTip = false;
            this.lockToolStripButton.Enabled = false;
            this.lockToolStripButton.Image = ((System.Drawing.Image)(resources.GetObject("lockToolStripButton.Image")));
            this.lockToolStripButton.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.lockToolStripButton.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.lockToolStripButton.Name = "lockToolStripButton";
            this.lockToolStripButton.Size = new System.Drawing.Size(66, 0);
            this.lockToolStripButton.Text = "Lock Event";
            this.lockToolStripButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            superToolTipInfo5.Body.Size = new System.Drawing.Size(20, 20);
            superToolTipInfo5.Body.Text = "Lock / Unlock Event";
            superToolTipInfo5.Footer.Size = new System.Drawing.Size(20, 20);
            superToolTipInfo5.Header.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            superToolTipInfo5.Header.Size = new System.Drawing.Size(20, 20);
            superToolTipInfo5.Header.Text = "Lock / Unlock Event";
            superToolTip1.SetToolTip(this.lockToolStripButton, superToolTipInfo5);
            this.lockToolStripButton.Click += new System.EventHandler(this.lockToolStripButton_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 0);
            // 
            // undoToolStripButton
            // 
            this.undoToolStripButton.AutoToolTip = false;
            this.undoToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.undoToolStripButton.Enabled = false;
            this.undoToolStripButton.Image = ((System.Drawing.Image)(resources.GetObject("undoToolStripButton.Image")));
            this.undoToolStripButton.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.undoToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.undoToolStripButton.Name = "undoToolStripButton";
            this.undoToolStripButton.Size = new System.Drawing.Size(23, 20);
            this.undoToolStripButton.Text = "Undo";
            superToolTipInfo6.Body.Size = new System.Drawing.Size(20, 20);
            superToolTipInfo6.Body.Text = "Undo last time event change.";
            superToolTipInfo6.Body.TextMargin = new System.Windows.Forms.Padding(0, 10, 0, 0);
            superToolTipInfo6.Footer.Size = new System.Drawing.Size(20, 20);
            superToolTipInfo6.Header.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            superToolTipInfo6.Header.Size = new System.Drawing.Size(20, 20);
            superToolTipInfo6.Header.Text = "Undo (Ctrl + Z)";
            superToolTip1.SetToolTip(this.undoToolStripButton, superToolTipInfo6);
            this.undoToolStripButton.Click += new System.EventHandler(this.undoToolStripButton_Click);
            // 
            // redoToolStripButton
            // 
            this.redoToolStripButton.AutoToolTip = false;
            this.redoToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.redoToolStripButton.Enabled = false;
            this.redoToolStripButton.Image = ((System.Drawing.Image)(resources.GetObject("redoToolStripButton.Image")));
            this.redoToolStripButton.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.redoToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.redoToolStripButton.Name = "redoToolStripButton";
            this.redoToolStripButton.Size = new System.Drawing.Size(23, 20);
            this.redoToolStripButton.Text = "Redo";
            superToolTipInfo7.Body.Size = new System.Drawing.Size(20, 20);
            superToolTipInfo7.Body.Text = "Repeat undone time event change.";
            superToolTipInfo7.Body.TextMargin = new System.Windows.Forms.Padding(0, 10, 0, 0);
            superToolTipInfo7.Footer.Size = new System.Drawing.Size(20, 20);
            superToolTipInfo7.Header.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            superToolTipInfo7.Header.Size = new System.Drawing.Size(20, 20);
            superToolTipInfo7.Header.Text = "Redo (Ctrl + Y)";
            superToolTip1.SetToolTip(this.redoToolStripButton, superToolTipInfo7);
            this.redoToolStripButton.Click += new System.EventHandler(this.redoToolStripButton_Click);
            // 
            // dateToolStripEx
            // 
            this.dateToolStripEx.Dock = System.Windows.Forms.DockStyle.None;
            this.dateToolStripEx.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.dateToolStripEx.ForeColor = System.Drawing.Color.MidnightBlue;
            this.dateToolStripEx.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.dateToolStripEx.Image = null;
            this.dateToolStripEx.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.todayToolStripButton,
            this.toolStripSeparator6,
            this.prevDayStripButton,
            this.nextDayToolStripButton,
            this.calendarToolStripLabel,
            this.calendarButton});
            this.dateToolStripEx.Location = new System.Drawing.Point(210, 1);
            this.dateToolStripEx.Name = "dateToolStripEx";
            this.dateToolStripEx.Office12Mode = false;
            this.dateToolStripEx.Size = new System.Drawing.Size(305, 0);
            this.dateToolStripEx.TabIndex = 1;
            this.dateToolStripEx.Text = "Date Navigation";
            // 
            // todayToolStripButton
            // 
            this.todayToolStripButton.AutoToolTip = false;
            this.todayToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.todayToolStripButton.Image = ((System.Drawing.Image)(resources.GetObject("todayToolStripButton.Image")));
            this.todayToolStripButton.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.todayToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.todayToolStripButton.Name = "todayToolStripButton";
            this.todayToolStripButton.Size = new System.Drawing.Size(41, 0);
            this.todayToolStripButton.Text = "Today";
            this.todayToolStripButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            superToolTipInfo8.Body.Size = new System.Drawing.Size(20, 20);
            superToolTipInfo8.Body.Text = "Move view to today\'s date.";
            superToolTipInfo8.Body.TextMargin = new System.Windows.Forms.Padding(0, 10, 0, 0);
            superToolTipInfo8.Footer.Size = new System.Drawing.Size(20, 20);
            superToolTipInfo8.Header.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            superToolTipInfo8.Header.Size = new System.Drawing.Size(20, 20);
            superToolTipInfo8.Header.Text = "Today";
            superToolTip1.SetToolTip(this.todayToolStripButton, superToolTipInfo8);
            this.todayToolStripButton.Click += new System.EventHandler(this.todayToolStripButton_Click);
            // 
            // toolStripSeparator6
            // 
            this.toolStripSeparator6.Name = "toolStripSeparator6";
            this.toolStripSeparator6.Size = new System.Drawing.Size(6, 0);
            // 
            // prevDayStripButton
            // 
            this.prevDayStripButton.AutoToolTip = false;
            this.prevDayStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.prevDayStripButton.Image = ((System.Drawing.Image)(resources.GetObject("prevDayStripButton.Image")));
            this.prevDayStripButton.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.prevDayStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.prevDayStripButton.Name = "prevDayStripButton";
            this.prevDayStripButton.Size = new System.Drawing.Size(36, 0);
            this.prevDayStripButton.Text = "Previous Day";
            superToolTipInfo9.Body.Size = new System.Drawing.Size(20, 20);
            superToolTipInfo9.Body.Text = "Move view back by one day.";
            superToolTipInfo9.Body.TextMargin = new System.Windows.Forms.Padding(0, 10, 0, 0);
            superToolTipInfo9.Footer.Size = new System.Drawing.Size(20, 20);
            superToolTipInfo9.Header.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            superToolTipInfo9.Header.Size = new System.Drawing.Size(20, 20);
            superToolTipInfo9.Header.Text = "Previous Day";
            superToolTip1.SetToolTip(this.prevDayStripButton, superToolTipInfo9);
            this.prevDayStripButton.Click += new System.EventHandler(this.prevDayStripButton_Click);
            // 
            // nextDayToolStripButton
            // 
            this.nextDayToolStripButton.AutoToolTip = false;
            this.nextDayToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.nextDayToolStripButton.Image = ((System.Drawing.Image)(resources.GetObject("nextDayToolStripButton.Image")));
            this.nextDayToolStripButton.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.nextDayToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.nextDayToolStripButton.Name = "nextDayToolStripButton";
            this.nextDayToolStripButton.Size = new System.Drawing.Size(36, 0);
            this.nextDayToolStripButton.Text = "Next Day";
            superToolTipInfo10.Body.Size = new System.Drawing.Size(20, 20);
            superToolTipInfo10.Body.Text = "Move view ahead by one day.";
            superToolTipInfo10.Body.TextMargin = new System.Windows.Forms.Padding(0, 10, 0, 0);
            superToolTipInfo10.Footer.Size = new System.Drawing.Size(20, 20);
            superToolTipInfo10.Header.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            superToolTipInfo10.Header.Size = new System.Drawing.Size(20, 20);
            superToolTipInfo10.Header.Text = "Next Day";
            superToolTip1.SetToolTip(this.nextDayToolStripButton, superToolTipInfo10);
            this.nextDayToolStripButton.Click += new System.EventHandler(this.nextDayToolStripButton_Click);
            // 
            // calendarToolStripLabel
            // 
            this.calendarToolStripLabel.Name = "calendarToolStripLabel";
            this.calendarToolStripLabel.Size = new System.Drawing.Size(138, 0);
            this.calendarToolStripLabel.Text = "January 1 - January 2, 2008";
            // 
            // calendarButton
            // 
            this.calendarButton.Image = ((System.Drawing.Image)(resources.GetObject("calendarButton.Image")));
            this.calendarButton.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.calendarButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.calendarButton.Name = "calendarButton";
            this.calendarButton.Size = new System.Drawing.Size(41, 0);
            this.calendarButton.Text = "Select\nDate";
            this.calendarButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.calendarButton.Click += new System.EventHandler(this.calendarButton_Click);
            // 
            // viewStripTabItem
            // 
            this.viewStripTabItem.Name = "viewStripTabItem";
            this.viewStripTabItem.Panel.Controls.Add(this.viewToolStripEx);
            this.viewStripTabItem.Panel.Controls.Add(this.viewOptionsToolStripEx);
            this.viewStripTabItem.Panel.Controls.Add(this.toolStripEx3);
            this.viewStripTabItem.Panel.Controls.Add(this.toolStripExDateView);
            this.viewStripTabItem.Panel.Name = "ribbonPanel2";
            this.viewStripTabItem.Panel.ScrollPosition = 0;
            this.viewStripTabItem.Panel.TabIndex = 3;
            this.viewStripTabItem.Panel.Text = "View";
            this.viewStripTabItem.Position = 1;
            this.viewStripTabItem.Size = new System.Drawing.Size(50, 25);
            this.viewStripTabItem.Text = "View";
            this.viewStripTabItem.Click += new System.EventHandler(this.toolStripTabItem_Click);
            // 
            // viewToolStripEx
            // 
            this.viewToolStripEx.AutoSize = false;
            this.viewToolStripEx.Dock = System.Windows.Forms.DockStyle.None;
            this.viewToolStripEx.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.viewToolStripEx.ForeColor = System.Drawing.Color.MidnightBlue;
            this.viewToolStripEx.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.viewToolStripEx.Image = null;
            this.viewToolStripEx.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.checkboxToolStripPanelItem1,
            this.toolStripSeparator5,
            this.checkboxToolStripPanelItem2,
            this.viewOptionsToolStripPanelItem});
            this.viewToolStripEx.Location = new System.Drawing.Point(0, 1);
            this.viewToolStripEx.Name = "viewToolStripEx";
            this.viewToolStripEx.Office12Mode = false;
            this.viewToolStripEx.Size = new System.Drawing.Size(184, 0);
            this.viewToolStripEx.TabIndex = 3;
            this.viewToolStripEx.Text = "Show / Hide";
            // 
            // checkboxToolStripPanelItem1
            // 
            this.checkboxToolStripPanelItem1.CausesValidation = false;
            this.checkboxToolStripPanelItem1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.checkboxToolStripPanelItem1.ForeColor = System.Drawing.Color.MidnightBlue;
            this.checkboxToolStripPanelItem1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.shiftsToolStripCheckBox,
            this.breaksToolStripCheckBox,
            this.jobsToolStripCheckBox});
            this.checkboxToolStripPanelItem1.Name = "checkboxToolStripPanelItem1";
            this.checkboxToolStripPanelItem1.Size = new System.Drawing.Size(58, 0);
            this.checkboxToolStripPanelItem1.Transparent = true;
            // 
            // shiftsToolStripCheckBox
            // 
            this.shiftsToolStripCheckBox.BackColor = System.Drawing.Color.Transparent;
            this.shiftsToolStripCheckBox.CheckState = System.Windows.Forms.CheckState.Unchecked;
            this.shiftsToolStripCheckBox.Name = "shiftsToolStripCheckBox";
            this.shiftsToolStripCheckBox.Size = new System.Drawing.Size(47, 17);
            this.shiftsToolStripCheckBox.Text = "Shift";
            // 
            // breaksToolStripCheckBox
            // 
            this.breaksToolStripCheckBox.BackColor = System.Drawing.Color.Transparent;
            this.breaksToolStripCheckBox.CheckState = System.Windows.Forms.CheckState.Unchecked;
            this.breaksToolStripCheckBox.Name = "breaksToolStripCheckBox";
            this.breaksToolStripCheckBox.Size = new System.Drawing.Size(54, 17);
            this.breaksToolStripCheckBox.Text = "Break";
            // 
            // jobsToolStripCheckBox
            // 
            this.jobsToolStripCheckBox.BackColor = System.Drawing.Color.Transparent;
            this.jobsToolStripCheckBox.CheckState = System.Windows.Forms.CheckState.Unchecked;
            this.jobsToolStripCheckBox.Name = "jobsToolStripCheckBox";
            this.jobsToolStripCheckBox.Size = new System.Drawing.Size(43, 17);
            this.jobsToolStripCheckBox.Text = "Job";
            // 
            // toolStripSeparator5
            // 
            this.toolStripSeparator5.Name = "toolStripSeparator5";
            this.toolStripSeparator5.Size = new System.Drawing.Size(6, 0);
            // 
            // checkboxToolStripPanelItem2
            // 
            this.checkboxToolStripPanelItem2.CausesValidation = false;
            this.checkboxToolStripPanelItem2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.checkboxToolStripPanelItem2.ForeColor = System.Drawing.Color.MidnightBlue;
            this.checkboxToolStripPanelItem2.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.timeoffsToolStripCheckBox,
            this.unavailablesToolStripCheckBox,
            this.shadowsToolStripCheckBox});
            this.checkboxToolStripPanelItem2.Name = "checkboxToolStripPanelItem2";
            this.checkboxToolStripPanelItem2.Size = new System.Drawing.Size(86, 0);
            this.checkboxToolStripPanelItem2.Text = "toolStripPanelItem1";
            this.checkboxToolStripPanelItem2.Transparent = true;
            // 
            // timeoffsToolStripCheckBox
            // 
            this.timeoffsToolStripCheckBox.BackColor = System.Drawing.Color.Transparent;
            this.timeoffsToolStripCheckBox.CheckState = System.Windows.Forms.CheckState.Unchecked;
            this.timeoffsToolStripCheckBox.Name = "timeoffsToolStripCheckBox";
            this.timeoffsToolStripCheckBox.Size = new System.Drawing.Size(64, 17);
            this.timeoffsToolStripCheckBox.Text = "Time-off";
            // 
            // unavailablesToolStripCheckBox
            // 
            this.unavailablesToolStripCheckBox.BackColor = System.Drawing.Color.Transparent;
            this.unavailablesToolStripCheckBox.CheckState = System.Windows.Forms.CheckState.Unchecked;
            this.unavailablesToolStripCheckBox.Name = "unavailablesToolStripCheckBox";
            this.unavailablesToolStripCheckBox.Size = new System.Drawing.Size(82, 17);
            this.unavailablesToolStripCheckBox.Text = "Unavailable";
            // 
            // shadowsToolStripCheckBox
            // 
            this.shadowsToolStripCheckBox.BackColor = System.Drawing.Color.Transparent;
            this.shadowsToolStripCheckBox.CheckState = System.Windows.Forms.CheckState.Unchecked;
            this.shadowsToolStripCheckBox.Name = "shadowsToolStripCheckBox";
            this.shadowsToolStripCheckBox.Size = new System.Drawing.Size(65, 17);
            this.shadowsToolStripCheckBox.Text = "Shadow";
            // 
            // viewOptionsToolStripPanelItem
            // 
            this.viewOptionsToolStripPanelItem.CausesValidation = false;
            this.viewOptionsToolStripPanelItem.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.viewOptionsToolStripPanelItem.ForeColor = System.Drawing.Color.MidnightBlue;
            this.viewOptionsToolStripPanelItem.Name = "viewOptionsToolStripPanelItem";
            this.viewOptionsToolStripPanelItem.Size = new System.Drawing.Size(23, 0);
            this.viewOptionsToolStripPanelItem.Text = "viewOptionsToolStripPanelItem";
            this.viewOptionsToolStripPanelItem.Transparent = true;
            // 
            // viewOptionsToolStripEx
            // 
            this.viewOptionsToolStripEx.AutoSize = false;
            this.viewOptionsToolStripEx.Dock = System.Windows.Forms.DockStyle.None;
            this.viewOptionsToolStripEx.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.viewOptionsToolStripEx.ForeColor = System.Drawing.Color.MidnightBlue;
            this.viewOptionsToolStripEx.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.viewOptionsToolStripEx.Image = null;
            this.viewOptionsToolStripEx.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.schedViewToolStripPanelItem,
            this.groupingToolStripPanelItem});
            this.viewOptionsToolStripEx.Location = new System.Drawing.Point(186, 1);
            this.viewOptionsToolStripEx.Name = "viewOptionsToolStripEx";
            this.viewOptionsToolStripEx.Office12Mode = false;
            this.viewOptionsToolStripEx.Size = new System.Drawing.Size(268, 0);
            this.viewOptionsToolStripEx.TabIndex = 4;
            this.viewOptionsToolStripEx.Text = "View Options";
            // 
            // schedViewToolStripPanelItem
            // 
            this.schedViewToolStripPanelItem.CausesValidation = false;
            this.schedViewToolStripPanelItem.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.schedViewToolStripPanelItem.ForeColor = System.Drawing.Color.MidnightBlue;
            this.schedViewToolStripPanelItem.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.schedViewToolStripLabel,
            this.schedViewToolStripComboBox});
            this.schedViewToolStripPanelItem.Name = "schedViewToolStripPanelItem";
            this.schedViewToolStripPanelItem.Size = new System.Drawing.Size(127, 0);
            this.schedViewToolStripPanelItem.Text = "toolStripPanelItem1";
            this.schedViewToolStripPanelItem.Transparent = true;
            // 
            // schedViewToolStripLabel
            // 
            this.schedViewToolStripLabel.Name = "schedViewToolStripLabel";
            this.schedViewToolStripLabel.Size = new System.Drawing.Size(78, 13);
            this.schedViewToolStripLabel.Text = "Schedule View";
            // 
            // schedViewToolStripComboBox
            // 
            this.schedViewToolStripComboBox.Items.AddRange(new object[] {
            "6 Hours",
            "12 Hours",
            "1 Day",
            "2 Days",
            "1 Week",
            "2 Week",
            "1 Month"});
            this.schedViewToolStripComboBox.Name = "schedViewToolStripComboBox";
            this.schedViewToolStripComboBox.Size = new System.Drawing.Size(121, 23);
            this.schedViewToolStripComboBox.SelectedIndexChanged += new System.EventHandler(this.schedViewToolStripComboBox_SelectedIndexChanged);
            // 
            // groupingToolStripPanelItem
            // 
            this.groupingToolStripPanelItem.CausesValidation = false;
            this.groupingToolStripPanelItem.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupingToolStripPanelItem.ForeColor = System.Drawing.Color.MidnightBlue;
            this.groupingToolStripPanelItem.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.groupToolStripLabel,
            this.groupingToolStripComboBox});
            this.groupingToolStripPanelItem.Name = "groupingToolStripPanelItem";
            this.groupingToolStripPanelItem.Size = new System.Drawing.Size(127, 0);
            this.groupingToolStripPanelItem.Text = "toolStripPanelItem1";
            this.groupingToolStripPanelItem.Transparent = true;
            // 
            // groupToolStripLabel
            // 
            this.groupToolStripLabel.Name = "groupToolStripLabel";
            this.groupToolStripLabel.Size = new System.Drawing.Size(62, 13);
            this.groupToolStripLabel.Text = "Group View";
            // 
            // groupingToolStripComboBox
            // 
            this.groupingToolStripComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.groupingToolStripComboBox.Items.AddRange(new object[] {
            "None",
            "Supervisor"});
            this.groupingToolStripComboBox.Name = "groupingToolStripComboBox";
            this.groupingToolStripComboBox.Size = new System.Drawing.Size(121, 23);
            this.groupingToolStripComboBox.SelectedIndexChanged += new System.EventHandler(this.groupingToolStripComboBox_SelectedIndexChanged);
            // 
            // toolStripEx3
            // 
            this.toolStripEx3.AutoSize = false;
            this.toolStripEx3.Dock = System.Windows.Forms.DockStyle.None;
            this.toolStripEx3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.toolStripEx3.ForeColor = System.Drawing.Color.MidnightBlue;
            this.toolStripEx3.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStripEx3.Image = null;
            this.toolStripEx3.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.synchToolStripPanelItem});
            this.toolStripEx3.Location = new System.Drawing.Point(456, 1);
            this.toolStripEx3.Name = "toolStripEx3";
            this.toolStripEx3.Office12Mode = false;
            this.toolStripEx3.Size = new System.Drawing.Size(268, 0);
            this.toolStripEx3.TabIndex = 5;
            this.toolStripEx3.Text = "Synchronization";
            // 
            // synchToolStripPanelItem
            // 
            this.synchToolStripPanelItem.CausesValidation = false;
            this.synchToolStripPanelItem.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.synchToolStripPanelItem.ForeColor = System.Drawing.Color.MidnightBlue;
            this.synchToolStripPanelItem.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.synchViewsToolStripCheckBox,
            this.synchScrollToolStripCheckBox});
            this.synchToolStripPanelItem.Name = "synchToolStripPanelItem";
            this.synchToolStripPanelItem.Size = new System.Drawing.Size(233, 0);
            this.synchToolStripPanelItem.Text = "toolStripPanelItem1";
            this.synchToolStripPanelItem.Transparent = true;
            // 
            // synchViewsToolStripCheckBox
            // 
            this.synchViewsToolStripCheckBox.BackColor = System.Drawing.Color.Transparent;
            this.synchViewsToolStripCheckBox.CheckState = System.Windows.Forms.CheckState.Unchecked;
            this.synchViewsToolStripCheckBox.Name = "synchViewsToolStripCheckBox";
            this.synchViewsToolStripCheckBox.Size = new System.Drawing.Size(229, 17);
            this.synchViewsToolStripCheckBox.Text = "Synchronize time bar view with details view";
            this.synchViewsToolStripCheckBox.Click += new System.EventHandler(this.synchViewsToolStripCheckBox_Click);
            // 
            // synchScrollToolStripCheckBox
            // 
            this.synchScrollToolStripCheckBox.BackColor = System.Drawing.Color.Transparent;
            this.synchScrollToolStripCheckBox.CheckState = System.Windows.Forms.CheckState.Unchecked;
            this.synchScrollToolStripCheckBox.Enabled = false;
            this.synchScrollToolStripCheckBox.Name = "synchScrollToolStripCheckBox";
            this.synchScrollToolStripCheckBox.Padding = new System.Windows.Forms.Padding(30, 0, 0, 0);
            this.synchScrollToolStripCheckBox.Size = new System.Drawing.Size(134, 17);
            this.synchScrollToolStripCheckBox.Text = "Vertical Scrolling";
            this.synchScrollToolStripCheckBox.Click += new System.EventHandler(this.synchScrollToolStripCheckBox_Click);
            // 
            // toolStripExDateView
            // 
            this.toolStripExDateView.Dock = System.Windows.Forms.DockStyle.None;
            this.toolStripExDateView.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.toolStripExDateView.ForeColor = System.Drawing.Color.MidnightBlue;
            this.toolStripExDateView.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStripExDateView.Image = null;
            this.toolStripExDateView.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripButton2,
            this.toolStripSeparator2,
            this.prevDayStripButtonView,
            this.nextDayToolStripButtonView,
            this.calendarViewToolStripLabel,
            this.calendarButtonView});
            this.toolStripExDateView.Location = new System.Drawing.Point(726, 1);
            this.toolStripExDateView.Name = "toolStripExDateView";
            this.toolStripExDateView.Office12Mode = false;
            this.toolStripExDateView.Size = new System.Drawing.Size(501, 0);
            this.toolStripExDateView.TabIndex = 6;
            this.toolStripExDateView.Text = "Date Navigation";
            // 
            // toolStripButton2
            // 
            this.toolStripButton2.AutoToolTip = false;
            this.toolStripButton2.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolStripButton2.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButton2.Image")));
            this.toolStripButton2.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.toolStripButton2.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton2.Name = "toolStripButton2";
            this.toolStripButton2.Size = new System.Drawing.Size(41, 0);
            this.toolStripButton2.Text = "Today";
            this.toolStripButton2.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            superToolTipInfo11.Body.Size = new System.Drawing.Size(20, 20);
            superToolTipInfo11.Body.Text = "Move view to today\'s date.";
            superToolTipInfo11.Body.TextMargin = new System.Windows.Forms.Padding(0, 10, 0, 0);
            superToolTipInfo11.Footer.Size = new System.Drawing.Size(20, 20);
            superToolTipInfo11.Header.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            superToolTipInfo11.Header.Size = new System.Drawing.Size(20, 20);
            superToolTipInfo11.Header.Text = "Today";
            superToolTip1.SetToolTip(this.toolStripButton2, superToolTipInfo11);
            this.toolStripButton2.Click += new System.EventHandler(this.todayToolStripButton_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(6, 0);
            // 
            // prevDayStripButtonView
            // 
            this.prevDayStripButtonView.AutoToolTip = false;
            this.prevDayStripButtonView.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.prevDayStripButtonView.Image = ((System.Drawing.Image)(resources.GetObject("prevDayStripButtonView.Image")));
            this.prevDayStripButtonView.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.prevDayStripButtonView.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.prevDayStripButtonView.Name = "prevDayStripButtonView";
            this.prevDayStripButtonView.Size = new System.Drawing.Size(36, 0);
            this.prevDayStripButtonView.Text = "Previous Day";
            superToolTipInfo12.Body.Size = new System.Drawing.Size(20, 20);
            superToolTipInfo12.Body.Text = "Move view back by one day.";
            superToolTipInfo12.Body.TextMargin = new System.Windows.Forms.Padding(0, 10, 0, 0);
            superToolTipInfo12.Footer.Size = new System.Drawing.Size(20, 20);
            superToolTipInfo12.Header.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            superToolTipInfo12.Header.Size = new System.Drawing.Size(20, 20);
            superToolTipInfo12.Header.Text = "Previous Day";
            superToolTip1.SetToolTip(this.prevDayStripButtonView, superToolTipInfo12);
            this.prevDayStripButtonView.Click += new System.EventHandler(this.prevDayStripButton_Click);
            //
            // nextDayToolStripButtonView
            // 
            this.nextDayToolStripButtonView.AutoToolTip = false;
            this.nextDayToolStripButtonView.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.nextDayToolStripButtonView.Image = ((System.Drawing.Image)(resources.GetObject("nextDayToolStripButtonView.Image")));
            this.nextDayToolStripButtonView.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.nextDayToolStripButtonView.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.nextDayToolStripButtonView.Name = "nextDayToolStripButtonView";
            this.nextDayToolStripButtonView.Size = new System.Drawing.Size(36, 0);
            this.nextDayToolStripButtonView.Text = "Next Day";
            superToolTipInfo13.Body.Size = new System.Drawing.Size(20, 20);
            superToolTipInfo13.Body.Text = "Move view ahead by one day.";
            superToolTipInfo13.Body.TextMargin = new System.Windows.Forms.Padding(0, 10, 0, 0);
            superToolTipInfo13.Footer.Size = new System.Drawing.Size(20, 20);
            superToolTipInfo13.Header.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            superToolTipInfo13.Header.Size = new System.Drawing.Size(20, 20);
            superToolTipInfo13.Header.Text = "Next Day";
            superToolTip1.SetToolTip(this.nextDayToolStripButtonView, superToolTipInfo13);
            this.nextDayToolStripButtonView.Click += new System.EventHandler(this.nextDayToolStripButton_Click);
            // 
            // calendarViewToolStripLabel
            // 
            this.calendarViewToolStripLabel.Name = "calendarViewToolStripLabel";
            this.calendarViewToolStripLabel.Size = new System.Drawing.Size(138, 0);
            this.calendarViewToolStripLabel.Text = "January 1 - January 2, 2008";
            // 
            // calendarButtonView
            // 
            this.calendarButtonView.Image = ((System.Drawing.Image)(resources.GetObject("calendarButtonView.Image")));
            this.calendarButtonView.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.calendarButtonView.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.calendarButtonView.Name = "calendarButtonView";
            this.calendarButtonView.Size = new System.Drawing.Size(41, 0);
            this.calendarButtonView.Text = "Select\nDate";
            this.calendarButtonView.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.calendarButtonView.Click += new System.EventHandler(this.calendarButton_Click);
            // 
            // insertToolStripTabItem
            // 
            this.insertToolStripTabItem.Name = "insertToolStripTabItem";
            this.insertToolStripTabItem.Panel.Controls.Add(this.InsertModeToolStripEx);
            this.insertToolStripTabItem.Panel.Controls.Add(this.timeEventsToolStripEx);
            this.insertToolStripTabItem.Panel.Controls.Add(this.toolStripExDateInsert);
            this.insertToolStripTabItem.Panel.Name = "ribbonPanel3";
            this.insertToolStripTabItem.Panel.ScrollPosition = 0;
            this.insertToolStripTabItem.Panel.TabIndex = 4;
            this.insertToolStripTabItem.Panel.Text = "Insert";
            this.insertToolStripTabItem.Position = 2;
            this.insertToolStripTabItem.Size = new System.Drawing.Size(53, 25);
            this.insertToolStripTabItem.Text = "Insert";
            this.insertToolStripTabItem.Click += new System.EventHandler(this.toolStripTabItem_Click);
            // 
            // InsertModeToolStripEx
            // 
            this.InsertModeToolStripEx.AutoSize = false;
            this.InsertModeToolStripEx.Dock = System.Windows.Forms.DockStyle.None;
            this.InsertModeToolStripEx.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.InsertModeToolStripEx.ForeColor = System.Drawing.Color.MidnightBlue;
            this.InsertModeToolStripEx.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.InsertModeToolStripEx.Image = null;
            this.InsertModeToolStripEx.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.selectToolStripButton,
            this.dropInsertToolStripButton,
            this.dragInsertToolStripButton});
            this.InsertModeToolStripEx.Location = new System.Drawing.Point(0, 1);
            this.InsertModeToolStripEx.Name = "InsertModeToolStripEx";
            this.InsertModeToolStripEx.Office12Mode = false;
            this.InsertModeToolStripEx.Size = new System.Drawing.Size(122, 0);
            this.InsertModeToolStripEx.TabIndex = 3;
            this.InsertModeToolStripEx.Text = "Mode";
            // 
            // selectToolStripButton
            // 
            this.selectToolStripButton.AutoToolTip = false;
            this.selectToolStripButton.CheckOnClick = true;
            this.selectToolStripButton.Enabled = false;
            this.selectToolStripButton.Image = ((System.Drawing.Image)(resources.GetObject("selectToolStripButton.Image")));
            this.selectToolStripButton.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.selectToolStripButton.ImageTransparentColor = System.Drawing.Color.White;
            this.selectToolStripButton.Name = "selectToolStripButton";
            this.selectToolStripButton.Size = new System.Drawing.Size(41, 0);
            this.selectToolStripButton.Text = "Select";
            this.selectToolStripButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            superToolTipInfo14.Body.Size = new System.Drawing.Size(20, 20);
            superToolTipInfo14.Body.Text = "Used to select, move or resize events.  Move and resize can only be performed w" +
                "hen in 6 hours, 12 hours, 1 day and 2 days view.";
            superToolTipInfo14.Body.TextMargin = new System.Windows.Forms.Padding(0, 10, 0, 0);
            superToolTipInfo14.Footer.Size = new System.Drawing.Size(20, 20);
            superToolTipInfo14.Header.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            superToolTipInfo14.Header.Size = new System.Drawing.Size(20, 20);
            superToolTipInfo14.Header.Text = "Select";
            superToolTip1.SetToolTip(this.selectToolStripButton, superToolTipInfo14);
            this.selectToolStripButton.Click += new System.EventHandler(this.selectToolStripButton_Click);
            // 
            // dropInsertToolStripButton
            // 
            this.dropInsertToolStripButton.AutoToolTip = false;
            this.dropInsertToolStripButton.CheckOnClick = true;
            this.dropInsertToolStripButton.Enabled = false;
            this.dropInsertToolStripButton.Image = ((System.Drawing.Image)(resources.GetObject("dropInsertToolStripButton.Image")));
            this.dropInsertToolStripButton.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.dropInsertToolStripButton.ImageTransparentColor = System.Drawing.Color.Black;
            this.dropInsertToolStripButton.Name = "dropInsertToolStripButton";
            this.dropInsertToolStripButton.Size = new System.Drawing.Size(36, 0);
            this.dropInsertToolStripButton.Text = "Drop";
            this.dropInsertToolStripButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            superToolTipInfo15.Body.Size = new System.Drawing.Size(20, 20);
            superToolTipInfo15.Body.Text = "Drop Insert can only be performed when in 6 hours, 12 hours, 1 day and 2 days v" +
                "iew.";
            superToolTipInfo15.Body.TextMargin = new System.Windows.Forms.Padding(0, 10, 0, 0);
            superToolTipInfo15.Footer.Size = new System.Drawing.Size(20, 20);
            superToolTipInfo15.Header.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            superToolTipInfo15.Header.Size = new System.Drawing.Size(20, 20);
            superToolTipInfo15.Header.Text = "Drop Insert";
            superToolTip1.SetToolTip(this.dropInsertToolStripButton, superToolTipInfo15);
            this.dropInsertToolStripButton.Click += new System.EventHandler(this.dropInsertToolStripButton_Click);
            // 
            // dragInsertToolStripButton
            // 
            this.dragInsertToolStripButton.AutoToolTip = false;
            this.dragInsertToolStripButton.CheckOnClick = true;
            this.dragInsertToolStripButton.Enabled = false;
            this.dragInsertToolStripButton.Image = ((System.Drawing.Image)(resources.GetObject("dragInsertToolStripButton.Image")));
            this.dragInsertToolStripButton.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.dragInsertToolStripButton.ImageTransparentColor = System.Drawing.Color.Black;
            this.dragInsertToolStripButton.Name = "dragInsertToolStripButton";
            this.dragInsertToolStripButton.Size = new System.Drawing.Size(36, 0);
            this.dragInsertToolStripButton.Text = "Drag";
            this.dragInsertToolStripButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            superToolTipInfo16.Body.Size = new System.Drawing.Size(20, 20);
            superToolTipInfo16.Body.Text = "Drag Insert can only be performed when in 6 hours, 12 hours, 1 day and 2 days v" +
                "iew.";
            superToolTipInfo16.Body.TextMargin = new System.Windows.Forms.Padding(0, 10, 0, 0);
            superToolTipInfo16.Footer.Size = new System.Drawing.Size(20, 20);
            superToolTipInfo16.Header.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            superToolTipInfo16.Header.Size = new System.Drawing.Size(20, 20);
            superToolTipInfo16.Header.Text = "Drag Insert";
            superToolTip1.SetToolTip(this.dragInsertToolStripButton, superToolTipInfo16);
            this.dragInsertToolStripButton.Click += new System.EventHandler(this.dragInsertToolStripButton_Click);
            // 
            // timeEventsToolStripEx
            // 
            this.timeEventsToolStripEx.AutoSize = false;
            this.timeEventsToolStripEx.Dock = System.Windows.Forms.DockStyle.None;
            this.timeEventsToolStripEx.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.timeEventsToolStripEx.ForeColor = System.Drawing.Color.MidnightBlue;
            this.timeEventsToolStripEx.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.timeEventsToolStripEx.Image = null;
            this.timeEventsToolStripEx.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripPanelItem1,
            this.toolStripPanelItem2,
            this.toolStripPanelItem3});
            this.timeEventsToolStripEx.Location = new System.Drawing.Point(124, 1);
            this.timeEventsToolStripEx.Name = "timeEventsToolStripEx";
            this.timeEventsToolStripEx.Office12Mode = false;
            this.timeEventsToolStripEx.Size = new System.Drawing.Size(395, 0);
            this.timeEventsToolStripEx.TabIndex = 4;
            this.timeEventsToolStripEx.Text = "Time Events";
            // 
            // toolStripPanelItem1
            // 
            this.toolStripPanelItem1.CausesValidation = false;
            this.toolStripPanelItem1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.toolStripPanelItem1.ForeColor = System.Drawing.Color.MidnightBlue;
            this.toolStripPanelItem1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.insertToolStripLabel1,
            this.insertComboBox1});
            this.toolStripPanelItem1.Name = "toolStripPanelItem1";
            this.toolStripPanelItem1.Size = new System.Drawing.Size(127, 0);
            this.toolStripPanelItem1.Text = "toolStripPanelItem1";
            this.toolStripPanelItem1.Transparent = true;
            // 
            // insertToolStripLabel1
            // 
            this.insertToolStripLabel1.Name = "insertToolStripLabel1";
            this.insertToolStripLabel1.Size = new System.Drawing.Size(35, 13);
            this.insertToolStripLabel1.Text = "Event";
            // 
            // insertComboBox1
            // 
            this.insertComboBox1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.insertComboBox1.Enabled = false;
            this.insertComboBox1.Name = "insertComboBox1";
            this.insertComboBox1.Size = new System.Drawing.Size(121, 23);
            this.insertComboBox1.SelectedIndexChanged += new System.EventHandler(this.insertComboBox1_SelectedIndexChanged);
            // 
            // toolStripPanelItem2
            // 
            this.toolStripPanelItem2.CausesValidation = false;
            this.toolStripPanelItem2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.toolStripPanelItem2.ForeColor = System.Drawing.Color.MidnightBlue;
            this.toolStripPanelItem2.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.insertToolStripLabel2,
            this.insertComboBox2});
            this.toolStripPanelItem2.Name = "toolStripPanelItem2";
            this.toolStripPanelItem2.Size = new System.Drawing.Size(127, 0);
            this.toolStripPanelItem2.Text = "toolStripPanelItem2";
            this.toolStripPanelItem2.Transparent = true;
            // 
            // insertToolStripLabel2
            // 
            this.insertToolStripLabel2.Name = "insertToolStripLabel2";
            this.insertToolStripLabel2.Size = new System.Drawing.Size(52, 13);
            this.insertToolStripLabel2.Text = "Schedule";
            // 
            // insertComboBox2
            // 
            this.insertComboBox2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.insertComboBox2.Enabled = false;
            this.insertComboBox2.Name = "insertComboBox2";
            this.insertComboBox2.Size = new System.Drawing.Size(121, 23);
            this.insertComboBox2.SelectedIndexChanged += new System.EventHandler(this.insertComboBox2_SelectedIndexChanged);
            // 
            // toolStripPanelItem3
            // 
            this.toolStripPanelItem3.CausesValidation = false;
            this.toolStripPanelItem3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.toolStripPanelItem3.ForeColor = System.Drawing.Color.MidnightBlue;
            this.toolStripPanelItem3.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.insertToolStripLabel3,
            this.insertComboBox3});
            this.toolStripPanelItem3.Name = "toolStripPanelItem3";
            this.toolStripPanelItem3.Size = new System.Drawing.Size(127, 0);
            this.toolStripPanelItem3.Text = "toolStripPanelItem3";
            this.toolStripPanelItem3.Transparent = true;
            // 
            // insertToolStripLabel3
            // 
            this.insertToolStripLabel3.Name = "insertToolStripLabel3";
            this.insertToolStripLabel3.Size = new System.Drawing.Size(66, 13);
            this.insertToolStripLabel3.Text = "Event Name";
            // 
            // insertComboBox3
            // 
            this.insertComboBox3.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.insertComboBox3.Name = "insertComboBox3";
            this.insertComboBox3.Size = new System.Drawing.Size(121, 23);
            this.insertComboBox3.SelectedIndexChanged += new System.EventHandler(this.insertComboBox3_SelectedIndexChanged);
            // 
            // toolStripExDateInsert
            // 
            this.toolStripExDateInsert.Dock = System.Windows.Forms.DockStyle.None;
            this.toolStripExDateInsert.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.toolStripExDateInsert.ForeColor = System.Drawing.Color.MidnightBlue;
            this.toolStripExDateInsert.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStripExDateInsert.Image = null;
            this.toolStripExDateInsert.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripButton6,
            this.toolStripSeparator3,
            this.prevDayStripButtonInsert,
            this.nextDayToolStripButtonInsert,
            this.calendarInsertToolStripLabel,
            this.calendarButtonInsert});
            this.toolStripExDateInsert.Location = new System.Drawing.Point(521, 1);
            this.toolStripExDateInsert.Name = "toolStripExDateInsert";
            this.toolStripExDateInsert.Office12Mode = false;
            this.toolStripExDateInsert.Size = new System.Drawing.Size(305, 0);
            this.toolStripExDateInsert.TabIndex = 5;
            this.toolStripExDateInsert.Text = "Date Navigation";
            // 
            // toolStripButton6
            // 
            this.toolStripButton6.AutoToolTip = false;
            this.toolStripButton6.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolStripButton6.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButton6.Image")));
            this.toolStripButton6.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.toolStripButton6.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton6.Name = "toolStripButton6";
            this.toolStripButton6.Size = new System.Drawing.Size(41, 0);
            this.toolStripButton6.Text = "Today";
            this.toolStripButton6.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            superToolTipInfo17.Body.Size = new System.Drawing.Size(20, 20);
            superToolTipInfo17.Body.Text = "Move view to today\'s date.";
            superToolTipInfo17.Body.TextMargin = new System.Windows.Forms.Padding(0, 10, 0, 0);
            superToolTipInfo17.Footer.Size = new System.Drawing.Size(20, 20);
            superToolTipInfo17.Header.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            superToolTipInfo17.Header.Size = new System.Drawing.Size(20, 20);
            superToolTipInfo17.Header.Text = "Today";
            superToolTip1.SetToolTip(this.toolStripButton6, superToolTipInfo17);
            this.toolStripButton6.Click += new System.EventHandler(this.todayToolStripButton_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(6, 0);
            // 
            // prevDayStripButtonInsert
            // 
            this.prevDayStripButtonInsert.AutoToolTip = false;
            this.prevDayStripButtonInsert.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.prevDayStripButtonInsert.Image = ((System.Drawing.Image)(resources.GetObject("prevDayStripButtonInsert.Image")));
            this.prevDayStripButtonInsert.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.prevDayStripButtonInsert.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.prevDayStripButtonInsert.Name = "prevDayStripButtonInsert";
            this.prevDayStripButtonInsert.Size = new System.Drawing.Size(36, 0);
            this.prevDayStripButtonInsert.Text = "Previous Day";
            superToolTipInfo18.Body.Size = new System.Drawing.Size(20, 20);
            superToolTipInfo18.Body.Text = "Move view back by one day.";
            superToolTipInfo18.Body.TextMargin = new System.Windows.Forms.Padding(0, 10, 0, 0);
            superToolTipInfo18.Footer.Size = new System.Drawing.Size(20, 20);
            superToolTipInfo18.Header.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            superToolTipInfo18.Header.Size = new System.Drawing.Size(20, 20);
            superToolTipInfo18.Header.Text = "Previous Day";
            superToolTip1.SetToolTip(this.prevDayStripButtonInsert, superToolTipInfo18);
            this.prevDayStripButtonInsert.Click += new System.EventHandler(this.prevDayStripButton_Click);
            // 
            // nextDayToolStripButtonInsert
            // 
            this.nextDayToolStripButtonInsert.AutoToolTip = false;
            this.nextDayToolStripButtonInsert.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.nextDayToolStripButtonInsert.Image = ((System.Drawing.Image)(resources.GetObject("nextDayToolStripButtonInsert.Image")));
            this.nextDayToolStripButtonInsert.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.nextDayToolStripButtonInsert.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.nextDayToolStripButtonInsert.Name = "nextDayToolStripButtonInsert";
            this.nextDayToolStripButtonInsert.Size = new System.Drawing.Size(36, 0);
            this.nextDayToolStripButtonInsert.Text = "Next Day";
            superToolTipInfo19.Body.Size = new System.Drawing.Size(20, 20);
            superToolTipInfo19.Body.Text = "Move view ahead by one day.";
            superToolTipInfo19.Body.TextMargin = new System.Windows.Forms.Padding(0, 10, 0, 0);
            superToolTipInfo19.Footer.Size = new System.Drawing.Size(20, 20);
            superToolTipInfo19.Header.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            superToolTipInfo19.Header.Size = new System.Drawing.Size(20, 20);
            superToolTipInfo19.Header.Text = "Next Day";
            superToolTip1.SetToolTip(this.nextDayToolStripButtonInsert, superToolTipInfo19);
            this.nextDayToolStripButtonInsert.Click += new System.EventHandler(this.nextDayToolStripButton_Click);
            // 
            // calendarInsertToolStripLabel
            // 
            this.calendarInsertToolStripLabel.Name = "calendarInsertToolStripLabel";
            this.calendarInsertToolStripLabel.Size = new System.Drawing.Size(138, 0);
            this.calendarInsertToolStripLabel.Text = "January 1 - January 2, 2008";
            // 
            // calendarButtonInsert
            // 
            this.calendarButtonInsert.Image = ((System.Drawing.Image)(resources.GetObject("calendarButtonInsert.Image")));
            this.calendarButtonInsert.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.calendarButtonInsert.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.calendarButtonInsert.Name = "calendarButtonInsert";
            this.calendarButtonInsert.Size = new System.Drawing.Size(41, 0);
            this.calendarButtonInsert.Text = "Select\nDate";
            this.calendarButtonInsert.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.calendarButtonInsert.Click += new System.EventHandler(this.calendarButton_Click);
            // 
            // configurationToolStripTabItem
            // 
            this.configurationToolStripTabItem.Name = "configurationToolStripTabItem";
            this.configurationToolStripTabItem.Panel.Controls.Add(this.configToolStripEx);
            this.configurationToolStripTabItem.Panel.Controls.Add(this.adherenceToolStripEx);
            this.configurationToolStripTabItem.Panel.Controls.Add(this.toolStripExDateConfiguration);
            this.configurationToolStripTabItem.Panel.Name = "ribbonPanel4";
            this.configurationToolStripTabItem.Panel.ScrollPosition = 0;
            this.configurationToolStripTabItem.Panel.TabIndex = 5;
            this.configurationToolStripTabItem.Panel.Text = "Configuration";
            this.configurationToolStripTabItem.Position = 3;
            this.configurationToolStripTabItem.Size = new System.Drawing.Size(89, 25);
            this.configurationToolStripTabItem.Text = "Configuration";
            this.configurationToolStripTabItem.Click += new System.EventHandler(this.toolStripTabItem_Click);
            // 
            // configToolStripEx
            // 
            this.configToolStripEx.AutoSize = false;
            this.configToolStripEx.Dock = System.Windows.Forms.DockStyle.None;
            this.configToolStripEx.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.configToolStripEx.ForeColor = System.Drawing.Color.MidnightBlue;
            this.configToolStripEx.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.configToolStripEx.Image = null;
            this.configToolStripEx.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.selectEmployeesToolStripButton,
            this.configureEmployeesToolStripButton,
            this.schedConfigToolStripButton,
            this.configWizToolStripButton});
            this.configToolStripEx.Location = new System.Drawing.Point(0, 1);
            this.configToolStripEx.Name = "configToolStripEx";
            this.configToolStripEx.Office12Mode = false;
            this.configToolStripEx.Size = new System.Drawing.Size(276, 0);
            this.configToolStripEx.TabIndex = 8;
            this.configToolStripEx.Text = "Schedules";
            // 
            // selectEmployeesToolStripButton
            // 
            this.selectEmployeesToolStripButton.AutoToolTip = false;
            this.selectEmployeesToolStripButton.Enabled = false;
            this.selectEmployeesToolStripButton.Image = ((System.Drawing.Image)(resources.GetObject("selectEmployeesToolStripButton.Image")));
            this.selectEmployeesToolStripButton.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.selectEmployeesToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.selectEmployeesToolStripButton.Name = "selectEmployeesToolStripButton";
            this.selectEmployeesToolStripButton.Size = new System.Drawing.Size(62, 0);
            this.selectEmployeesToolStripButton.Text = "Select\nEmployees";
            this.selectEmployeesToolStripButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            superToolTipInfo20.Body.Size = new System.Drawing.Size(20, 20);
            superToolTipInfo20.Body.Text = "Select employees to assign to each currently loaded schedule.";
            superToolTipInfo20.Body.TextMargin = new System.Windows.Forms.Padding(0, 10, 0, 0);
            superToolTipInfo20.Footer.Size = new System.Drawing.Size(20, 20);
            superToolTipInfo20.Header.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            superToolTipInfo20.Header.Size = new System.Drawing.Size(20, 20);
            superToolTipInfo20.Header.Text = "Select Employees";
            superToolTip1.SetToolTip(this.selectEmployeesToolStripButton, superToolTipInfo20);
            this.selectEmployeesToolStripButton.Click += new System.EventHandler(this.selectEmployeesToolStripButton_Click);
            // 
            // configureEmployeesToolStripButton
            // 
            this.configureEmployeesToolStripButton.AutoToolTip = false;
            this.configureEmployeesToolStripButton.Enabled = false;
            this.configureEmployeesToolStripButton.Image = ((System.Drawing.Image)(resources.GetObject("configureEmployeesToolStripButton.Image")));
            this.configureEmployeesToolStripButton.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.configureEmployeesToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.configureEmployeesToolStripButton.Name = "configureEmployeesToolStripButton";
            this.configureEmployeesToolStripButton.Size = new System.Drawing.Size(62, 0);
            this.configureEmployeesToolStripButton.Text = "Configure\nEmployees";
            this.configureEmployeesToolStripButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            superToolTipInfo21.Body.Size = new System.Drawing.Size(20, 20);
            superToolTipInfo21.Body.Text = "Configure Employees";
            superToolTipInfo21.Body.TextMargin = new System.Windows.Forms.Padding(0, 10, 0, 0);
            superToolTipInfo21.Footer.Size = new System.Drawing.Size(20, 20);
            superToolTipInfo21.Header.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            superToolTipInfo21.Header.Size = new System.Drawing.Size(20, 20);
            superToolTipInfo21.Header.Text = "Configure Employees";
            superToolTip1.SetToolTip(this.configureEmployeesToolStripButton, superToolTipInfo21);
            this.configureEmployeesToolStripButton.Click += new System.EventHandler(this.configureEmployeesToolStripButton_Click);
            // 
            // schedConfigToolStripButton
            // 
            this.schedConfigToolStripButton.AutoToolTip = false;
            this.schedConfigToolStripButton.Enabled = false;
            this.schedConfigToolStripButton.Image = ((System.Drawing.Image)(resources.GetObject("schedConfigToolStripButton.Image")));
            this.schedConfigToolStripButton.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.schedConfigToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.schedConfigToolStripButton.Name = "schedConfigToolStripButton";
            this.schedConfigToolStripButton.Size = new System.Drawing.Size(56, 0);
            this.schedConfigToolStripButton.Text = "Schedule";
            this.schedConfigToolStripButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            superToolTipInfo22.Body.Size = new System.Drawing.Size(20, 20);
            superToolTipInfo22.Body.Text = "Schedule Configuration";
            superToolTipInfo22.Body.TextMargin = new System.Windows.Forms.Padding(0, 10, 0, 0);
            superToolTipInfo22.Footer.Size = new System.Drawing.Size(20, 20);
            superToolTipInfo22.Header.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            superToolTipInfo22.Header.Size = new System.Drawing.Size(20, 20);
            superToolTipInfo22.Header.Text = "Schedule Configuration";
            superToolTip1.SetToolTip(this.schedConfigToolStripButton, superToolTipInfo22);
            this.schedConfigToolStripButton.Click += new System.EventHandler(this.schedConfigToolStripButton_Click);
            // 
            // configWizToolStripButton
            // 
            this.configWizToolStripButton.AutoToolTip = false;
            this.configWizToolStripButton.Image = ((System.Drawing.Image)(resources.GetObject("configWizToolStripButton.Image")));
            this.configWizToolStripButton.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.configWizToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.configWizToolStripButton.Name = "configWizToolStripButton";
            this.configWizToolStripButton.Size = new System.Drawing.Size(56, 0);
            this.configWizToolStripButton.Text = "Schedule\nWizard";
            this.configWizToolStripButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            superToolTipInfo23.Body.Size = new System.Drawing.Size(20, 20);
            superToolTipInfo23.Body.Text = "Configuration Wizard";
            superToolTipInfo23.Body.TextMargin = new System.Windows.Forms.Padding(0, 10, 0, 0);
            superToolTipInfo23.Footer.Size = new System.Drawing.Size(20, 20);
            superToolTipInfo23.Header.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            superToolTipInfo23.Header.Size = new System.Drawing.Size(20, 20);
            superToolTipInfo23.Header.Text = "Configuration Wizard";
            superToolTip1.SetToolTip(this.configWizToolStripButton, superToolTipInfo23);
            this.configWizToolStripButton.Click += new System.EventHandler(this.configWizToolStripButton_Click);
            // 
            // adherenceToolStripEx
            // 
            this.adherenceToolStripEx.AutoSize = false;
            this.adherenceToolStripEx.Dock = System.Windows.Forms.DockStyle.None;
            this.adherenceToolStripEx.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.adherenceToolStripEx.ForeColor = System.Drawing.Color.MidnightBlue;
            this.adherenceToolStripEx.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.adherenceToolStripEx.Image = null;
            this.adherenceToolStripEx.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.stateGroupToolStripButton,
            this.adherenceConfigurationToolStripButton});
            this.adherenceToolStripEx.Location = new System.Drawing.Point(278, 1);
            this.adherenceToolStripEx.Name = "adherenceToolStripEx";
            this.adherenceToolStripEx.Office12Mode = false;
            this.adherenceToolStripEx.Size = new System.Drawing.Size(149, 0);
            this.adherenceToolStripEx.TabIndex = 9;
            this.adherenceToolStripEx.Text = "Adherence";
            // 
            // stateGroupToolStripButton
            // 
            this.stateGroupToolStripButton.Image = ((System.Drawing.Image)(resources.GetObject("stateGroupToolStripButton.Image")));
            this.stateGroupToolStripButton.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.stateGroupToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.stateGroupToolStripButton.Name = "stateGroupToolStripButton";
            this.stateGroupToolStripButton.Size = new System.Drawing.Size(45, 0);
            this.stateGroupToolStripButton.Text = "State\nGroups";
            this.stateGroupToolStripButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.stateGroupToolStripButton.Click += new System.EventHandler(this.stateGroupToolStripButton_Click);
            // 
            // adherenceConfigurationToolStripButton
            // 
            this.adherenceConfigurationToolStripButton.Image = ((System.Drawing.Image)(resources.GetObject("adherenceConfigurationToolStripButton.Image")));
            this.adherenceConfigurationToolStripButton.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.adherenceConfigurationToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.adherenceConfigurationToolStripButton.Name = "adherenceConfigurationToolStripButton";
            this.adherenceConfigurationToolStripButton.Size = new System.Drawing.Size(73, 0);
            this.adherenceConfigurationToolStripButton.Text = "Adherence\nConfiguration";
            this.adherenceConfigurationToolStripButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.adherenceConfigurationToolStripButton.Click += new System.EventHandler(this.adherenceConfigurationToolStripButton_Click);
            // 
            // toolStripExDateConfiguration
            // 
            this.toolStripExDateConfiguration.Dock = System.Windows.Forms.DockStyle.None;
            this.toolStripExDateConfiguration.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.toolStripExDateConfiguration.ForeColor = System.Drawing.Color.MidnightBlue;
            this.toolStripExDateConfiguration.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStripExDateConfiguration.Image = null;
            this.toolStripExDateConfiguration.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripButton10,
            this.toolStripSeparator4,
            this.prevDayStripButtonConfiguration,
            this.nextDayToolStripButtonConfiguration,
            this.calendarConfigurationToolStripLabel,
            this.calendarButtonConfiguration});
            this.toolStripExDateConfiguration.Location = new System.Drawing.Point(429, 1);
            this.toolStripExDateConfiguration.Name = "toolStripExDateConfiguration";
            this.toolStripExDateConfiguration.Office12Mode = false;
            this.toolStripExDateConfiguration.Size = new System.Drawing.Size(305, 0);
            this.toolStripExDateConfiguration.TabIndex = 10;
            this.toolStripExDateConfiguration.Text = "Date Navigation";
            // 
            // toolStripButton10
            // 
            this.toolStripButton10.AutoToolTip = false;
            this.toolStripButton10.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolStripButton10.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButton10.Image")));
            this.toolStripButton10.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.toolStripButton10.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton10.Name = "toolStripButton10";
            this.toolStripButton10.Size = new System.Drawing.Size(41, 0);
            this.toolStripButton10.Text = "Today";
            this.toolStripButton10.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            superToolTipInfo24.Body.Size = new System.Drawing.Size(20, 20);
            superToolTipInfo24.Body.Text = "Move view to today\'s date.";
            superToolTipInfo24.Body.TextMargin = new System.Windows.Forms.Padding(0, 10, 0, 0);
            superToolTipInfo24.Footer.Size = new System.Drawing.Size(20, 20);
            superToolTipInfo24.Header.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            superToolTipInfo24.Header.Size = new System.Drawing.Size(20, 20);
            superToolTipInfo24.Header.Text = "Today";
            superToolTip1.SetToolTip(this.toolStripButton10, superToolTipInfo24);
            this.toolStripButton10.Click += new System.EventHandler(this.todayToolStripButton_Click);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.toolStripSeparator4.Size = new System.Drawing.Size(6, 0);
            // 
            // prevDayStripButtonConfiguration
            // 
            this.prevDayStripButtonConfiguration.AutoToolTip = false;
            this.prevDayStripButtonConfiguration.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.prevDayStripButtonConfiguration.Image = ((System.Drawing.Image)(resources.GetObject("prevDayStripButtonConfiguration.Image")));
            this.prevDayStripButtonConfiguration.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.prevDayStripButtonConfiguration.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.prevDayStripButtonConfiguration.Name = "prevDayStripButtonConfiguration";
            this.prevDayStripButtonConfiguration.Size = new System.Drawing.Size(36, 0);
            this.prevDayStripButtonConfiguration.Text = "Previous Day";
            superToolTipInfo25.Body.Size = new System.Drawing.Size(20, 20);
            superToolTipInfo25.Body.Text = "Move view back by one day.";
            superToolTipInfo25.Body.TextMargin = new System.Windows.Forms.Padding(0, 10, 0, 0);
            superToolTipInfo25.Footer.Size = new System.Drawing.Size(20, 20);
            superToolTipInfo25.Header.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            superToolTipInfo25.Header.Size = new System.Drawing.Size(20, 20);
            superToolTipInfo25.Header.Text = "Previous Day";
            superToolTip1.SetToolTip(this.prevDayStripButtonConfiguration, superToolTipInfo25);
            this.prevDayStripButtonConfiguration.Click += new System.EventHandler(this.prevDayStripButton_Click);
            // 
            // nextDayToolStripButtonConfiguration
            // 
            this.nextDayToolStripButtonConfiguration.AutoToolTip = false;
            this.nextDayToolStripButtonConfiguration.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.nextDayToolStripButtonConfiguration.Image = ((System.Drawing.Image)(resources.GetObject("nextDayToolStripButtonConfiguration.Image")));
            this.nextDayToolStripButtonConfiguration.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.nextDayToolStripButtonConfiguration.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.nextDayToolStripButtonConfiguration.Name = "nextDayToolStripButtonConfiguration";
            this.nextDayToolStripButtonConfiguration.Size = new System.Drawing.Size(36, 0);
            this.nextDayToolStripButtonConfiguration.Text = "Next Day";
            superToolTipInfo26.Body.Size = new System.Drawing.Size(20, 20);
            superToolTipInfo26.Body.Text = "Move view ahead by one day.";
            superToolTipInfo26.Body.TextMargin = new System.Windows.Forms.Padding(0, 10, 0, 0);
            superToolTipInfo26.Footer.Size = new System.Drawing.Size(20, 20);
            superToolTipInfo26.Header.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            superToolTipInfo26.Header.Size = new System.Drawing.Size(20, 20);
            superToolTipInfo26.Header.Text = "Next Day";
            superToolTip1.SetToolTip(this.nextDayToolStripButtonConfiguration, superToolTipInfo26);
            this.nextDayToolStripButtonConfiguration.Click += new System.EventHandler(this.nextDayToolStripButton_Click);
            // 
            // calendarConfigurationToolStripLabel
            // 
            this.calendarConfigurationToolStripLabel.Name = "calendarConfigurationToolStripLabel";
            this.calendarConfigurationToolStripLabel.Size = new System.Drawing.Size(138, 0);
            this.calendarConfigurationToolStripLabel.Text = "January 1 - January 2, 2008";
            // 
            // calendarButtonConfiguration
            // 
            this.calendarButtonConfiguration.Image = ((System.Drawing.Image)(resources.GetObject("calendarButtonConfiguration.Image")));
            this.calendarButtonConfiguration.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.calendarButtonConfiguration.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.calendarButtonConfiguration.Name = "calendarButtonConfiguration";
            this.calendarButtonConfiguration.Size = new System.Drawing.Size(41, 0);
            this.calendarButtonConfiguration.Text = "Select\nDate";
            this.calendarButtonConfiguration.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.calendarButtonConfiguration.Click += new System.EventHandler(this.calendarButton_Click);
            // 
            // toolsToolStripTabItem
            // 
            this.toolsToolStripTabItem.Name = "toolsToolStripTabItem";
            this.toolsToolStripTabItem.Panel.Controls.Add(this.bulkToolStripEx);
            this.toolsToolStripTabItem.Panel.Controls.Add(this.scheduleBuildtoolStripEx);
            this.toolsToolStripTabItem.Panel.Controls.Add(this.adminToolStripEx);
            this.toolsToolStripTabItem.Panel.Controls.Add(this.toolStripExDateTools);
            this.toolsToolStripTabItem.Panel.Name = "ribbonPanel5";
            this.toolsToolStripTabItem.Panel.ScrollPosition = 0;
            this.toolsToolStripTabItem.Panel.TabIndex = 7;
            this.toolsToolStripTabItem.Panel.Text = "Tools";
            this.toolsToolStripTabItem.Position = 4;
            this.toolsToolStripTabItem.Size = new System.Drawing.Size(53, 25);
            this.toolsToolStripTabItem.Text = "Tools";
            this.toolsToolStripTabItem.Click += new System.EventHandler(this.toolStripTabItem_Click);
            // 
            // bulkToolStripEx
            // 
            this.bulkToolStripEx.AutoSize = false;
            this.bulkToolStripEx.Dock = System.Windows.Forms.DockStyle.None;
            this.bulkToolStripEx.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bulkToolStripEx.ForeColor = System.Drawing.Color.MidnightBlue;
            this.bulkToolStripEx.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.bulkToolStripEx.Image = null;
            this.bulkToolStripEx.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.massDeleteToolStripButton,
            this.massRecurrtoolStripButton,
            this.massTimeoffToolStripButton});
            this.bulkToolStripEx.Location = new System.Drawing.Point(0, 1);
            this.bulkToolStripEx.Name = "bulkToolStripEx";
            this.bulkToolStripEx.Office12Mode = false;
            this.bulkToolStripEx.Size = new System.Drawing.Size(182, 0);
            this.bulkToolStripEx.TabIndex = 6;
            this.bulkToolStripEx.Text = "Bulk Operations";
            // 
            // massDeleteToolStripButton
            // 
            this.massDeleteToolStripButton.AutoToolTip = false;
            this.massDeleteToolStripButton.Enabled = false;
            this.massDeleteToolStripButton.Image = ((System.Drawing.Image)(resources.GetObject("massDeleteToolStripButton.Image")));
            this.massDeleteToolStripButton.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.massDeleteToolStripButton.ImageTransparentColor = System.Drawing.Color.White;
            this.massDeleteToolStripButton.Name = "massDeleteToolStripButton";
            this.massDeleteToolStripButton.Size = new System.Drawing.Size(42, 0);
            this.massDeleteToolStripButton.Text = "Delete";
            this.massDeleteToolStripButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            superToolTipInfo27.Body.Size = new System.Drawing.Size(20, 20);
            superToolTipInfo27.Body.Text = "Mass Delete";
            superToolTipInfo27.Body.TextMargin = new System.Windows.Forms.Padding(0, 10, 0, 0);
            superToolTipInfo27.Footer.Size = new System.Drawing.Size(20, 20);
            superToolTipInfo27.Header.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            superToolTipInfo27.Header.Size = new System.Drawing.Size(20, 20);
            superToolTipInfo27.Header.Text = "Mass Delete";
            superToolTip1.SetToolTip(this.massDeleteToolStripButton, superToolTipInfo27);
            this.massDeleteToolStripButton.Click += new System.EventHandler(this.massDeleteToolStripButton_Click);
            // 
            // massRecurrtoolStripButton
            // 
            this.massRecurrtoolStripButton.AutoToolTip = false;
            this.massRecurrtoolStripButton.Enabled = false;
            this.massRecurrtoolStripButton.Image = ((System.Drawing.Image)(resources.GetObject("massRecurrtoolStripButton.Image")));
            this.massRecurrtoolStripButton.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.massRecurrtoolStripButton.ImageTransparentColor = System.Drawing.Color.Black;
            this.massRecurrtoolStripButton.Name = "massRecurrtoolStripButton";
            this.massRecurrtoolStripButton.Size = new System.Drawing.Size(67, 0);
            this.massRecurrtoolStripButton.Text = "Recurrence";
            this.massRecurrtoolStripButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            superToolTipInfo28.Body.Size = new System.Drawing.Size(20, 20);
            superToolTipInfo28.Body.Text = "Mass Recurrence";
            superToolTipInfo28.Body.TextMargin = new System.Windows.Forms.Padding(0, 10, 0, 0);
            superToolTipInfo28.Footer.Size = new System.Drawing.Size(20, 20);
            superToolTipInfo28.Header.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            superToolTipInfo28.Header.Size = new System.Drawing.Size(20, 20);
            superToolTipInfo28.Header.Text = "Mass Recurrence";
            superToolTip1.SetToolTip(this.massRecurrtoolStripButton, superToolTipInfo28);
            this.massRecurrtoolStripButton.Click += new System.EventHandler(this.massRecurrtoolStripButton_Click);
            // 
            // massTimeoffToolStripButton
            // 
            this.massTimeoffToolStripButton.AutoToolTip = false;
            this.massTimeoffToolStripButton.Enabled = false;
            this.massTimeoffToolStripButton.Image = ((System.Drawing.Image)(resources.GetObject("massTimeoffToolStripButton.Image")));
            this.massTimeoffToolStripButton.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.massTimeoffToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.massTimeoffToolStripButton.Name = "massTimeoffToolStripButton";
            this.massTimeoffToolStripButton.Size = new System.Drawing.Size(51, 0);
            this.massTimeoffToolStripButton.Text = "Time Off";
            this.massTimeoffToolStripButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            superToolTipInfo29.Body.Size = new System.Drawing.Size(20, 20);
            superToolTipInfo29.Body.Text = "Mass Time-off";
            superToolTipInfo29.Body.TextMargin = new System.Windows.Forms.Padding(0, 10, 0, 0);
            superToolTipInfo29.Footer.Size = new System.Drawing.Size(20, 20);
            superToolTipInfo29.Header.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            superToolTipInfo29.Header.Size = new System.Drawing.Size(20, 20);
            superToolTipInfo29.Header.Text = "Mass Time-off";
            superToolTip1.SetToolTip(this.massTimeoffToolStripButton, superToolTipInfo29);
            this.massTimeoffToolStripButton.Click += new System.EventHandler(this.massTimeoffToolStripButton_Click);
            // 
            // scheduleBuildtoolStripEx
            // 
            this.scheduleBuildtoolStripEx.AutoSize = false;
            this.scheduleBuildtoolStripEx.Dock = System.Windows.Forms.DockStyle.None;
            this.scheduleBuildtoolStripEx.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.scheduleBuildtoolStripEx.ForeColor = System.Drawing.Color.MidnightBlue;
            this.scheduleBuildtoolStripEx.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.scheduleBuildtoolStripEx.Image = null;
            this.scheduleBuildtoolStripEx.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.schedBldrToolStripButton,
            this.schedBldrWizToolStripButton,
            this.acceptScheduleToolStripButton,
            this.rejectScheduleToolStripButton});
            this.scheduleBuildtoolStripEx.Location = new System.Drawing.Point(184, 1);
            this.scheduleBuildtoolStripEx.Name = "scheduleBuildtoolStripEx";
            this.scheduleBuildtoolStripEx.Office12Mode = false;
            this.scheduleBuildtoolStripEx.Size = new System.Drawing.Size(219, 0);
            this.scheduleBuildtoolStripEx.TabIndex = 7;
            this.scheduleBuildtoolStripEx.Text = "Schedule Builder";
            // 
            // schedBldrToolStripButton
            // 
            this.schedBldrToolStripButton.AutoToolTip = false;
            this.schedBldrToolStripButton.Enabled = false;
            this.schedBldrToolStripButton.Image = ((System.Drawing.Image)(resources.GetObject("schedBldrToolStripButton.Image")));
            this.schedBldrToolStripButton.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.schedBldrToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.schedBldrToolStripButton.Name = "schedBldrToolStripButton";
            this.schedBldrToolStripButton.Size = new System.Drawing.Size(46, 0);
            this.schedBldrToolStripButton.Text = "Manual";
            this.schedBldrToolStripButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            superToolTipInfo30.Body.Size = new System.Drawing.Size(20, 20);
            superToolTipInfo30.Body.Text = "Schedule Builder";
            superToolTipInfo30.Body.TextMargin = new System.Windows.Forms.Padding(0, 10, 0, 0);
            superToolTipInfo30.Footer.Size = new System.Drawing.Size(20, 20);
            superToolTipInfo30.Header.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            superToolTipInfo30.Header.Size = new System.Drawing.Size(20, 20);
            superToolTipInfo30.Header.Text = "Schedule Builder";
            superToolTip1.SetToolTip(this.schedBldrToolStripButton, superToolTipInfo30);
            this.schedBldrToolStripButton.Click += new System.EventHandler(this.schedBldrToolStripButton_Click);
            // 
            // schedBldrWizToolStripButton
            // 
            this.schedBldrWizToolStripButton.AutoToolTip = false;
            this.schedBldrWizToolStripButton.Enabled = false;
            this.schedBldrWizToolStripButton.Image = ((System.Drawing.Image)(resources.GetObject("schedBldrWizToolStripButton.Image")));
            this.schedBldrWizToolStripButton.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.schedBldrWizToolStripButton.ImageTransparentColor = System.Drawing.Color.Black;
            this.schedBldrWizToolStripButton.Name = "schedBldrWizToolStripButton";
            this.schedBldrWizToolStripButton.Size = new System.Drawing.Size(44, 0);
            this.schedBldrWizToolStripButton.Text = "Wizard";
            this.schedBldrWizToolStripButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            superToolTipInfo31.Body.Size = new System.Drawing.Size(20, 20);
            superToolTipInfo31.Body.Text = "Schedule Builder Wizard";
            superToolTipInfo31.Body.TextMargin = new System.Windows.Forms.Padding(0, 10, 0, 0);
            superToolTipInfo31.Footer.Size = new System.Drawing.Size(20, 20);
            superToolTipInfo31.Header.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            superToolTipInfo31.Header.Size = new System.Drawing.Size(20, 20);
            superToolTipInfo31.Header.Text = "Schedule Builder Wizard";
            superToolTip1.SetToolTip(this.schedBldrWizToolStripButton, superToolTipInfo31);
            this.schedBldrWizToolStripButton.Click += new System.EventHandler(this.schedBldrWizToolStripButton_Click);
            // 
            // acceptScheduleToolStripButton
            // 
            this.acceptScheduleToolStripButton.Enabled = false;
            this.acceptScheduleToolStripButton.Image = ((System.Drawing.Image)(resources.GetObject("acceptScheduleToolStripButton.Image")));
            this.acceptScheduleToolStripButton.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.acceptScheduleToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.acceptScheduleToolStripButton.Name = "acceptScheduleToolStripButton";
            this.acceptScheduleToolStripButton.Size = new System.Drawing.Size(45, 0);
            this.acceptScheduleToolStripButton.Text = "Accept";
            this.acceptScheduleToolStripButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.acceptScheduleToolStripButton.Click += new System.EventHandler(this.acceptScheduleToolStripButton_Click);
            // 
            // RejectScheduleToolStripButton
            // 
            this.rejectScheduleToolStripButton.Enabled = false;
            this.rejectScheduleToolStripButton.Image = ((System.Drawing.Image)(resources.GetObject("rejectScheduleToolStripButton.Image")));
            this.rejectScheduleToolStripButton.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.rejectScheduleToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.rejectScheduleToolStripButton.Name = "rejectScheduleToolStripButton";
            this.rejectScheduleToolStripButton.Size = new System.Drawing.Size(42, 0);
            this.rejectScheduleToolStripButton.Text = "Reject";
            this.rejectScheduleToolStripButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.rejectScheduleToolStripButton.Click += new System.EventHandler(this.rejectScheduleToolStripButton_Click);
            // 
            // adminToolStripEx
            // 
            this.adminToolStripEx.AutoSize = false;
            this.adminToolStripEx.Dock = System.Windows.Forms.DockStyle.None;
            this.adminToolStripEx.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.adminToolStripEx.ForeColor = System.Drawing.Color.MidnightBlue;
            this.adminToolStripEx.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.adminToolStripEx.Image = null;
            this.adminToolStripEx.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.schedulingToolStripButton,
            this.forecastToolStripButton});
            this.adminToolStripEx.Location = new System.Drawing.Point(405, 1);
            this.adminToolStripEx.Name = "adminToolStripEx";
            this.adminToolStripEx.Office12Mode = false;
            this.adminToolStripEx.Size = new System.Drawing.Size(153, 0);
            this.adminToolStripEx.TabIndex = 8;
            this.adminToolStripEx.Text = "Administration";
            // 
            // schedulingToolStripButton
            // 
            this.schedulingToolStripButton.AutoToolTip = false;
            this.schedulingToolStripButton.Checked = true;
            this.schedulingToolStripButton.CheckOnClick = true;
            this.schedulingToolStripButton.CheckState = System.Windows.Forms.CheckState.Checked;
            this.schedulingToolStripButton.Image = ((System.Drawing.Image)(resources.GetObject("schedulingToolStripButton.Image")));
            this.schedulingToolStripButton.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.schedulingToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.schedulingToolStripButton.Name = "schedulingToolStripButton";
            this.schedulingToolStripButton.Size = new System.Drawing.Size(64, 0);
            this.schedulingToolStripButton.Text = "Scheduling";
            this.schedulingToolStripButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            superToolTipInfo32.Body.Size = new System.Drawing.Size(20, 20);
            superToolTipInfo32.Body.Text = "Scheduling";
            superToolTipInfo32.Footer.Size = new System.Drawing.Size(20, 20);
            superToolTipInfo32.Header.Size = new System.Drawing.Size(20, 20);
            superToolTipInfo32.Header.Text = "Scheduling";
            superToolTip1.SetToolTip(this.schedulingToolStripButton, superToolTipInfo32);
            this.schedulingToolStripButton.Click += new System.EventHandler(this.schedulingToolStripButton_Click);
            // 
            // forecastToolStripButton
            // 
            this.forecastToolStripButton.AutoToolTip = false;
            this.forecastToolStripButton.CheckOnClick = true;
            this.forecastToolStripButton.Image = ((System.Drawing.Image)(resources.GetObject("forecastToolStripButton.Image")));
            this.forecastToolStripButton.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.forecastToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.forecastToolStripButton.Name = "forecastToolStripButton";
            this.forecastToolStripButton.Size = new System.Drawing.Size(66, 0);
            this.forecastToolStripButton.Text = "Forecasting";
            this.forecastToolStripButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            superToolTipInfo33.Body.Size = new System.Drawing.Size(20, 20);
            superToolTipInfo33.Body.Text = "Forecasting";
            superToolTipInfo33.Body.TextMargin = new System.Windows.Forms.Padding(0, 10, 0, 0);
            superToolTipInfo33.Footer.Size = new System.Drawing.Size(20, 20);
            superToolTipInfo33.Header.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            superToolTipInfo33.Header.Size = new System.Drawing.Size(20, 20);
            superToolTipInfo33.Header.Text = "Forecasting";
            superToolTip1.SetToolTip(this.forecastToolStripButton, superToolTipInfo33);
            this.forecastToolStripButton.Click += new System.EventHandler(this.forecastToolStripButton_Click);
            // 
            // toolStripExDateTools
            // 
            this.toolStripExDateTools.Dock = System.Windows.Forms.DockStyle.None;
            this.toolStripExDateTools.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.toolStripExDateTools.ForeColor = System.Drawing.Color.MidnightBlue;
            this.toolStripExDateTools.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStripExDateTools.Image = null;
            this.toolStripExDateTools.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripButton14,
            this.toolStripSeparator7,
            this.prevDayStripButtonTools,
            this.nextDayToolStripButtonTools,
            this.calendarToolsToolStripLabel,
            this.calendarButtonTools});
            this.toolStripExDateTools.Location = new System.Drawing.Point(560, 1);
            this.toolStripExDateTools.Name = "toolStripExDateTools";
            this.toolStripExDateTools.Office12Mode = false;
            this.toolStripExDateTools.Size = new System.Drawing.Size(305, 0);
            this.toolStripExDateTools.TabIndex = 9;
            this.toolStripExDateTools.Text = "Date Navigation";
            // 
            // toolStripButton14
            // 
            this.toolStripButton14.AutoToolTip = false;
            this.toolStripButton14.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolStripButton14.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButton14.Image")));
            this.toolStripButton14.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.toolStripButton14.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton14.Name = "toolStripButton14";
            this.toolStripButton14.Size = new System.Drawing.Size(41, 0);
            this.toolStripButton14.Text = "Today";
            this.toolStripButton14.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            superToolTipInfo34.Body.Size = new System.Drawing.Size(20, 20);
            superToolTipInfo34.Body.Text = "Move view to today\'s date.";
            superToolTipInfo34.Body.TextMargin = new System.Windows.Forms.Padding(0, 10, 0, 0);
            superToolTipInfo34.Footer.Size = new System.Drawing.Size(20, 20);
            superToolTipInfo34.Header.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            superToolTipInfo34.Header.Size = new System.Drawing.Size(20, 20);
            superToolTipInfo34.Header.Text = "Today";
            superToolTip1.SetToolTip(this.toolStripButton14, superToolTipInfo34);
            this.toolStripButton14.Click += new System.EventHandler(this.todayToolStripButton_Click);
            // 
            // toolStripSeparator7
            // 
            this.toolStripSeparator7.Name = "toolStripSeparator7";
            this.toolStripSeparator7.Size = new System.Drawing.Size(6, 0);
            // 
            // prevDayStripButtonTools
            // 
            this.prevDayStripButtonTools.AutoToolTip = false;
            this.prevDayStripButtonTools.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.prevDayStripButtonTools.Image = ((System.Drawing.Image)(resources.GetObject("prevDayStripButtonTools.Image")));
            this.prevDayStripButtonTools.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.prevDayStripButtonTools.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.prevDayStripButtonTools.Name = "prevDayStripButtonTools";
            this.prevDayStripButtonTools.Size = new System.Drawing.Size(36, 0);
            this.prevDayStripButtonTools.Text = "Previous Day";
            superToolTipInfo35.Body.Size = new System.Drawing.Size(20, 20);
            superToolTipInfo35.Body.Text = "Move view back by one day.";
            superToolTipInfo35.Body.TextMargin = new System.Windows.Forms.Padding(0, 10, 0, 0);
            superToolTipInfo35.Footer.Size = new System.Drawing.Size(20, 20);
            superToolTipInfo35.Header.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            superToolTipInfo35.Header.Size = new System.Drawing.Size(20, 20);
            superToolTipInfo35.Header.Text = "Previous Day";
            superToolTip1.SetToolTip(this.prevDayStripButtonTools, superToolTipInfo35);
            this.prevDayStripButtonTools.Click += new System.EventHandler(this.prevDayStripButton_Click);
            // 
            // nextDayToolStripButtonTools
            // 
            this.nextDayToolStripButtonTools.AutoToolTip = false;
            this.nextDayToolStripButtonTools.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.nextDayToolStripButtonTools.Image = ((System.Drawing.Image)(resources.GetObject("nextDayToolStripButtonTools.Image")));
            this.nextDayToolStripButtonTools.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.nextDayToolStripButtonTools.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.nextDayToolStripButtonTools.Name = "nextDayToolStripButtonTools";
            this.nextDayToolStripButtonTools.Size = new System.Drawing.Size(36, 0);
            this.nextDayToolStripButtonTools.Text = "Next Day";
            superToolTipInfo36.Body.Size = new System.Drawing.Size(20, 20);
            superToolTipInfo36.Body.Text = "Move view ahead by one day.";
            superToolTipInfo36.Body.TextMargin = new System.Windows.Forms.Padding(0, 10, 0, 0);
            superToolTipInfo36.Footer.Size = new System.Drawing.Size(20, 20);
            superToolTipInfo36.Header.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            superToolTipInfo36.Header.Size = new System.Drawing.Size(20, 20);
            superToolTipInfo36.Header.Text = "Next Day";
            superToolTip1.SetToolTip(this.nextDayToolStripButtonTools, superToolTipInfo36);
            this.nextDayToolStripButtonTools.Click += new System.EventHandler(this.nextDayToolStripButton_Click);
            // 
            // calendarToolsToolStripLabel
            // 
            this.calendarToolsToolStripLabel.Name = "calendarToolsToolStripLabel";
            this.calendarToolsToolStripLabel.Size = new System.Drawing.Size(138, 0);
            this.calendarToolsToolStripLabel.Text = "January 1 - January 2, 2008";
            // 
            // calendarButtonTools
            // 
            this.calendarButtonTools.Image = ((System.Drawing.Image)(resources.GetObject("calendarButtonTools.Image")));
            this.calendarButtonTools.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.calendarButtonTools.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.calendarButtonTools.Name = "calendarButtonTools";
            this.calendarButtonTools.Size = new System.Drawing.Size(41, 0);
            this.calendarButtonTools.Text = "Select\nDate";
            this.calendarButtonTools.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.calendarButtonTools.Click += new System.EventHandler(this.calendarButton_Click);
            // 
            // employeePortalToolStripTabItem
            // 
            this.employeePortalToolStripTabItem.Name = "employeePortalToolStripTabItem";
            this.employeePortalToolStripTabItem.Panel.Controls.Add(this.requestsToolStripEx);
            this.employeePortalToolStripTabItem.Panel.Controls.Add(this.toolStripExDatePortal);
            this.employeePortalToolStripTabItem.Panel.Name = "ribbonPanel6";
            this.employeePortalToolStripTabItem.Panel.ScrollPosition = 0;
            this.employeePortalToolStripTabItem.Panel.TabIndex = 6;
            this.employeePortalToolStripTabItem.Panel.Text = "Employee Portal";
            this.employeePortalToolStripTabItem.Position = 5;
            this.employeePortalToolStripTabItem.Size = new System.Drawing.Size(103, 25);
            this.employeePortalToolStripTabItem.Text = "Employee Portal";
            this.employeePortalToolStripTabItem.Click += new System.EventHandler(this.toolStripTabItem_Click);
            // 
            // requestsToolStripEx
            // 
            this.requestsToolStripEx.AutoSize = false;
            this.requestsToolStripEx.Dock = System.Windows.Forms.DockStyle.None;
            this.requestsToolStripEx.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.requestsToolStripEx.ForeColor = System.Drawing.Color.MidnightBlue;
            this.requestsToolStripEx.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.requestsToolStripEx.Image = null;
            this.requestsToolStripEx.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.requestModeToolStripButton,
            this.previewToolStripButton,
            this.approveToolStripButton,
            this.denyToolStripButton});
            this.requestsToolStripEx.Location = new System.Drawing.Point(0, 1);
            this.requestsToolStripEx.Name = "requestsToolStripEx";
            this.requestsToolStripEx.Office12Mode = false;
            this.requestsToolStripEx.Size = new System.Drawing.Size(151, 0);
            this.requestsToolStripEx.TabIndex = 6;
            this.requestsToolStripEx.Text = "Employee Requests";
            // 
            // requestModeToolStripButton
            // 
            this.requestModeToolStripButton.AutoToolTip = false;
            this.requestModeToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.requestModeToolStripButton.Image = ((System.Drawing.Image)(resources.GetObject("requestModeToolStripButton.Image")));
            this.requestModeToolStripButton.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.requestModeToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.requestModeToolStripButton.Name = "requestModeToolStripButton";
            this.requestModeToolStripButton.Size = new System.Drawing.Size(36, 0);
            this.requestModeToolStripButton.Text = "Request Mode";
            superToolTipInfo37.Body.Size = new System.Drawing.Size(20, 20);
            superToolTipInfo37.Body.Text = "Request Mode";
            superToolTipInfo37.Body.TextMargin = new System.Windows.Forms.Padding(0, 10, 0, 0);
            superToolTipInfo37.Footer.Size = new System.Drawing.Size(20, 20);
            superToolTipInfo37.Header.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            superToolTipInfo37.Header.Size = new System.Drawing.Size(20, 20);
            superToolTipInfo37.Header.Text = "Request Mode";
            superToolTip1.SetToolTip(this.requestModeToolStripButton, superToolTipInfo37);
            this.requestModeToolStripButton.Click += new System.EventHandler(this.requestModeToolStripButton_Click);
            // 
            // previewToolStripButton
            // 
            this.previewToolStripButton.AutoToolTip = false;
            this.previewToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.previewToolStripButton.Enabled = false;
            this.previewToolStripButton.Image = ((System.Drawing.Image)(resources.GetObject("previewToolStripButton.Image")));
            this.previewToolStripButton.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.previewToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.previewToolStripButton.Name = "previewToolStripButton";
            this.previewToolStripButton.Size = new System.Drawing.Size(36, 0);
            this.previewToolStripButton.Text = "Preview";
            superToolTipInfo38.Body.Size = new System.Drawing.Size(20, 20);
            superToolTipInfo38.Body.Text = "Preview";
            superToolTipInfo38.Body.TextMargin = new System.Windows.Forms.Padding(0, 10, 0, 0);
            superToolTipInfo38.Footer.Size = new System.Drawing.Size(20, 20);
            superToolTipInfo38.Header.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            superToolTipInfo38.Header.Size = new System.Drawing.Size(20, 20);
            superToolTipInfo38.Header.Text = "Preview";
            superToolTip1.SetToolTip(this.previewToolStripButton, superToolTipInfo38);
            this.previewToolStripButton.Click += new System.EventHandler(this.previewToolStripButton_Click);
            // 
            // approveToolStripButton
            // 
            this.approveToolStripButton.AutoToolTip = false;
            this.approveToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.approveToolStripButton.Enabled = false;
            this.approveToolStripButton.Image = ((System.Drawing.Image)(resources.GetObject("approveToolStripButton.Image")));
            this.approveToolStripButton.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.approveToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.approveToolStripButton.Name = "approveToolStripButton";
            this.approveToolStripButton.Size = new System.Drawing.Size(36, 0);
            this.approveToolStripButton.Text = "Approve";
            superToolTipInfo39.Body.Size = new System.Drawing.Size(20, 20);
            superToolTipInfo39.Body.Text = "Approve";
            superToolTipInfo39.Body.TextMargin = new System.Windows.Forms.Padding(0, 10, 0, 0);
            superToolTipInfo39.Footer.Size = new System.Drawing.Size(20, 20);
            superToolTipInfo39.Header.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            superToolTipInfo39.Header.Size = new System.Drawing.Size(20, 20);
            superToolTipInfo39.Header.Text = "Approve";
            superToolTip1.SetToolTip(this.approveToolStripButton, superToolTipInfo39);
            this.approveToolStripButton.Click += new System.EventHandler(this.approveToolStripButton_Click);
            // 
            // denyToolStripButton
            // 
            this.denyToolStripButton.AutoToolTip = false;
            this.denyToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.denyToolStripButton.Enabled = false;
            this.denyToolStripButton.Image = ((System.Drawing.Image)(resources.GetObject("denyToolStripButton.Image")));
            this.denyToolStripButton.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.denyToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.denyToolStripButton.Name = "denyToolStripButton";
            this.denyToolStripButton.Size = new System.Drawing.Size(36, 0);
            this.denyToolStripButton.Text = "Deny";
            superToolTipInfo40.Body.Size = new System.Drawing.Size(20, 20);
            superToolTipInfo40.Body.Text = "Deny";
            superToolTipInfo40.Body.TextMargin = new System.Windows.Forms.Padding(0, 10, 0, 0);
            superToolTipInfo40.Footer.Size = new System.Drawing.Size(20, 20);
            superToolTipInfo40.Header.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            superToolTipInfo40.Header.Size = new System.Drawing.Size(20, 20);
            superToolTipInfo40.Header.Text = "Deny";
            superToolTip1.SetToolTip(this.denyToolStripButton, superToolTipInfo40);
            this.denyToolStripButton.Click += new System.EventHandler(this.denyToolStripButton_Click);
            // 
            // toolStripExDatePortal
            // 
            this.toolStripExDatePortal.Dock = System.Windows.Forms.DockStyle.None;
            this.toolStripExDatePortal.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.toolStripExDatePortal.ForeColor = System.Drawing.Color.MidnightBlue;
            this.toolStripExDatePortal.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStripExDatePortal.Image = null;
            this.toolStripExDatePortal.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripButton22,
            this.toolStripSeparator9,
            this.prevDayStripButtonPortal,
            this.nextDayToolStripButtonPortal,
            this.calendarPortalToolStripLabel,
            this.calendarButtonPortal});
            this.toolStripExDatePortal.Location = new System.Drawing.Point(153, 1);
            this.toolStripExDatePortal.Name = "toolStripExDatePortal";
            this.toolStripExDatePortal.Office12Mode = false;
            this.toolStripExDatePortal.Size = new System.Drawing.Size(501, 0);
            this.toolStripExDatePortal.TabIndex = 10;
            this.toolStripExDatePortal.Text = "Date Navigation";
            // 
            // toolStripButton22
            // 
            this.toolStripButton22.AutoToolTip = false;
            this.toolStripButton22.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolStripButton22.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButton22.Image")));
            this.toolStripButton22.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.toolStripButton22.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton22.Name = "toolStripButton22";
            this.toolStripButton22.Size = new System.Drawing.Size(41, 0);
            this.toolStripButton22.Text = "Today";
            this.toolStripButton22.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            superToolTipInfo41.Body.Size = new System.Drawing.Size(20, 20);
            superToolTipInfo41.Body.Text = "Move view to today\'s date.";
            superToolTipInfo41.Body.TextMargin = new System.Windows.Forms.Padding(0, 10, 0, 0);
            superToolTipInfo41.Footer.Size = new System.Drawing.Size(20, 20);
            superToolTipInfo41.Header.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            superToolTipInfo41.Header.Size = new System.Drawing.Size(20, 20);
            superToolTipInfo41.Header.Text = "Today";
            superToolTip1.SetToolTip(this.toolStripButton22, superToolTipInfo41);
            this.toolStripButton22.Click += new System.EventHandler(this.todayToolStripButton_Click);
            // 
            // toolStripSeparator9
            // 
            this.toolStripSeparator9.Name = "toolStripSeparator9";
            this.toolStripSeparator9.Size = new System.Drawing.Size(6, 0);
            // 
            // prevDayStripButtonPortal
            // 
            this.prevDayStripButtonPortal.AutoToolTip = false;
            this.prevDayStripButtonPortal.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.prevDayStripButtonPortal.Image = ((System.Drawing.Image)(resources.GetObject("prevDayStripButtonPortal.Image")));
            this.prevDayStripButtonPortal.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.prevDayStripButtonPortal.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.prevDayStripButtonPortal.Name = "prevDayStripButtonPortal";
            this.prevDayStripButtonPortal.Size = new System.Drawing.Size(36, 0);
            this.prevDayStripButtonPortal.Text = "Previous Day";
            superToolTipInfo42.Body.Size = new System.Drawing.Size(20, 20);
            superToolTipInfo42.Body.Text = "Move view back by one day.";
            superToolTipInfo42.Body.TextMargin = new System.Windows.Forms.Padding(0, 10, 0, 0);
            superToolTipInfo42.Footer.Size = new System.Drawing.Size(20, 20);
            superToolTipInfo42.Header.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            superToolTipInfo42.Header.Size = new System.Drawing.Size(20, 20);
            superToolTipInfo42.Header.Text = "Previous Day";
            superToolTip1.SetToolTip(this.prevDayStripButtonPortal, superToolTipInfo42);
            this.prevDayStripButtonPortal.Click += new System.EventHandler(this.prevDayStripButton_Click);
            // 
            // nextDayToolStripButtonPortal
            // 
            this.nextDayToolStripButtonPortal.AutoToolTip = false;
            this.nextDayToolStripButtonPortal.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.nextDayToolStripButtonPortal.Image = ((System.Drawing.Image)(resources.GetObject("nextDayToolStripButtonPortal.Image")));
            this.nextDayToolStripButtonPortal.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.nextDayToolStripButtonPortal.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.nextDayToolStripButtonPortal.Name = "nextDayToolStripButtonPortal";
            this.nextDayToolStripButtonPortal.Size = new System.Drawing.Size(36, 0);
            this.nextDayToolStripButtonPortal.Text = "Next Day";
            superToolTipInfo43.Body.Size = new System.Drawing.Size(20, 20);
            superToolTipInfo43.Body.Text = "Move view ahead by one day.";
            superToolTipInfo43.Body.TextMargin = new System.Windows.Forms.Padding(0, 10, 0, 0);
            superToolTipInfo43.Footer.Size = new System.Drawing.Size(20, 20);
            superToolTipInfo43.Header.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            superToolTipInfo43.Header.Size = new System.Drawing.Size(20, 20);
            superToolTipInfo43.Header.Text = "Next Day";
            superToolTip1.SetToolTip(this.nextDayToolStripButtonPortal, superToolTipInfo43);
            this.nextDayToolStripButtonPortal.Click += new System.EventHandler(this.nextDayToolStripButton_Click);
            // 
            // calendarPortalToolStripLabel
            // 
            this.calendarPortalToolStripLabel.Name = "calendarPortalToolStripLabel";
            this.calendarPortalToolStripLabel.Size = new System.Drawing.Size(138, 0);
            this.calendarPortalToolStripLabel.Text = "January 1 - January 2, 2008";
            // 
            // calendarButtonPortal
            // 
            this.calendarButtonPortal.Image = ((System.Drawing.Image)(resources.GetObject("calendarButtonPortal.Image")));
            this.calendarButtonPortal.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.calendarButtonPortal.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.calendarButtonPortal.Name = "calendarButtonPortal";
            this.calendarButtonPortal.Size = new System.Drawing.Size(41, 0);
            this.calendarButtonPortal.Text = "Select\nDate";
            this.calendarButtonPortal.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.calendarButtonPortal.Click += new System.EventHandler(this.calendarButton_Click);
            // 
            // newSchedToolStripButton
            // 
            this.newSchedToolStripButton.Enabled = false;
            this.newSchedToolStripButton.Image = ((System.Drawing.Image)(resources.GetObject("newSchedToolStripButton.Image")));
            this.newSchedToolStripButton.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.newSchedToolStripButton.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.newSchedToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.newSchedToolStripButton.Name = "newSchedToolStripButton";
            this.newSchedToolStripButton.Size = new System.Drawing.Size(157, 36);
            this.newSchedToolStripButton.Text = "New Schedule";
            this.newSchedToolStripButton.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.newSchedToolStripButton.Click += new System.EventHandler(this.newSchedToolStripButton_Click);
            //
            // newScheduleQuickAccessButton
            //
            this.newScheduleQuickAccessButton.Enabled = true;
            this.newScheduleQuickAccessButton.Image = ((System.Drawing.Image)(resources.GetObject("newSchedToolStripButton.Image")));
            this.newScheduleQuickAccessButton.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.SizeToFit;
            this.newScheduleQuickAccessButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.newScheduleQuickAccessButton.Name = "newSchedQuickAccessButton";
            this.newScheduleQuickAccessButton.Size = new System.Drawing.Size(16, 16);
            this.newScheduleQuickAccessButton.Text = "";
            this.newScheduleQuickAccessButton.AccessibleName = "New Schedule";
            superToolTipInfo44.Body.Size = new System.Drawing.Size(20, 20);
            superToolTipInfo44.Body.Text = "Create new schedule";
            superToolTipInfo44.Body.TextMargin = new System.Windows.Forms.Padding(0, 10, 0, 0);
            superToolTipInfo44.Footer.Size = new System.Drawing.Size(20, 20);
            superToolTipInfo44.Header.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            superToolTipInfo44.Header.Size = new System.Drawing.Size(20, 20);
            superToolTipInfo44.Header.Text = "New schedule";
            superToolTip1.SetToolTip(this.newScheduleQuickAccessButton, superToolTipInfo44);
            this.newScheduleQuickAccessButton.Click += new System.EventHandler(this.newSchedQuickAccessButton_Click);
            //
            // loadScheduleQuickAccessButton
            //
            this.loadScheduleQuickAccessButton.Enabled = true;
            this.loadScheduleQuickAccessButton.Image = ((System.Drawing.Image)(resources.GetObject("loadSchedToolStripButton.Image")));
            this.loadScheduleQuickAccessButton.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.SizeToFit;
            this.loadScheduleQuickAccessButton.ImageTransparentColor = System.Drawing.Color.Black;
            this.loadScheduleQuickAccessButton.Name = "loadSchedQuickAccessButton";
            this.loadScheduleQuickAccessButton.Size = new System.Drawing.Size(16, 16);
            this.loadScheduleQuickAccessButton.Text = "";
            this.loadScheduleQuickAccessButton.AccessibleName = "Load Schedules";
            superToolTipInfo45.Body.Size = new System.Drawing.Size(20, 20);
            superToolTipInfo45.Body.Text = "Select the schedule(s) to open";
            superToolTipInfo45.Body.TextMargin = new System.Windows.Forms.Padding(0, 10, 0, 0);
            superToolTipInfo45.Footer.Size = new System.Drawing.Size(20, 20);
            superToolTipInfo45.Header.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            superToolTipInfo45.Header.Size = new System.Drawing.Size(20, 20);
            superToolTipInfo45.Header.Text = "Load schedule";
            superToolTip1.SetToolTip(this.loadScheduleQuickAccessButton, superToolTipInfo45);
            this.loadScheduleQuickAccessButton.Click += new System.EventHandler(this.loadSchedQuickAccessButton_Click);
            //
            // undoQuickAccessButton
            //
            this.undoQuickAccessButton.AutoToolTip = false;
            this.undoQuickAccessButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.undoQuickAccessButton.Enabled = false;
            this.undoQuickAccessButton.Image = ((System.Drawing.Image)(resources.GetObject("undoToolStripButton.Image")));
            this.undoQuickAccessButton.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.SizeToFit;
            this.undoQuickAccessButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.undoQuickAccessButton.Name = "undoQuickAccessButton";
            this.undoQuickAccessButton.Size = new System.Drawing.Size(16, 16);
            this.undoQuickAccessButton.Text = "";
            this.undoQuickAccessButton.AccessibleName = "Undo";
            superToolTip1.SetToolTip(this.undoQuickAccessButton, superToolTipInfo6);
            this.undoQuickAccessButton.Click += new System.EventHandler(this.undoQuickAccessButton_Click);
            //
            // redoQuickAccessButton
            //
            this.redoQuickAccessButton.AutoToolTip = false;
            this.redoQuickAccessButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.redoQuickAccessButton.Enabled = false;
            this.redoQuickAccessButton.Image = ((System.Drawing.Image)(resources.GetObject("redoToolStripButton.Image")));
            this.redoQuickAccessButton.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.SizeToFit;
            this.redoQuickAccessButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.redoQuickAccessButton.Name = "redoQuickAccessButton";
            this.redoQuickAccessButton.Size = new System.Drawing.Size(16, 16);
            this.redoQuickAccessButton.Text = "";
            this.redoQuickAccessButton.AccessibleName = "Redo";
            superToolTip1.SetToolTip(this.redoQuickAccessButton, superToolTipInfo7);

        }
	}
}
