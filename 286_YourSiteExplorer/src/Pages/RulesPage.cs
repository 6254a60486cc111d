/*
 * Edits one Rules object. The name text box is bound to the rule's Name, a read-only expression
 * box mirrors the routing-rules host's DisplayValue, and two nested designer hosts show routing
 * rules and set-variable actions. LoadState silences routing-rule events while the bindings are
 * built. SetNDHDataSource points both hosts at the same Rules and enables them by access flags,
 * and it runs again after every save. Whenever the set-variable host's data source changes, each
 * variable's Name is overwritten with its Action.
 */
using System;
using System.Windows.Forms;
using jaltaRen.Configuration.BusinessObjects.IntelligentQueue;
using YourSiteExplorer.ObjectModel.Types;
using Csla.Core;
using YourSiteExplorer.NestedDesignerHost.Hosts;
using System.ComponentModel;
using YourSiteExplorer.ObjectModel;

namespace YourSiteExplorer.Pages
{
    using App = YourSiteExplorer.ObjectModel.App;
	public class RulesPage : DataPageBase
	{
		private System.ComponentModel.IContainer components = null;
		private Label lblName;
		private TextBox txtName;
		private TextBox txtExpression;
		private Label lblExpression;
		private TableLayoutPanel tableLayoutPanel;
		private TableLayoutPanel tableLayoutPanel1;
		private NDHRoutingRules ndhRoutingRules1;
		private NDHSetVariable ndhSetVariable1;
		private ComponentFactory.Krypton.Toolkit.KryptonHeader khVariables;
		private ComponentFactory.Krypton.Toolkit.KryptonHeader khRoutingRules;
		private ComponentFactory.Krypton.Toolkit.KryptonHeader kryptonHeader2;




		public RulesPage()
			: base()
		{
			InitializeComponent();
		}
		/// <summary>
		/// The value is null when the base data source is not a Rules instance.
		/// </summary>
		public Rules DataSource
		{
			get
			{
				return (base.DataSource as Rules);
			}
		}
		public override void ResetState()
		{
			base.ResetState();
			// Only the name box is cleared. The expression box and the hosts keep their bindings
			// until the next LoadState.
			this.txtName.Text = string.Empty;
		}

		public override void FocusFirstControl()
		{
			this.txtName.Focus();
		}

		public override void LoadState()
		{
			try
			{
				// Routing-rule events are switched off before binding, and the finally block
				// switches them back on even if binding or host setup throws.
				this.DataSource.StopFiringEventsForRoutingRules(true);
				this.BindingSuspended = true;
				this.AddBoundControl(new BindingInfo(this.txtName, Rules.Properties.Name.Name, false));
				base.LoadState();
				SetNDHDataSource();

				// The old bindings are cleared first because WinForms throws if a second binding
				// targets the same Text property when LoadState runs again.
				this.txtExpression.DataBindings.Clear();
				txtExpression.DataBindings.Add("Text", ndhRoutingRules1, "DisplayValue");
			}
			finally
			{
				this.DataSource.StopFiringEventsForRoutingRules(false);
			}

		}

		/// <summary>
		/// Only a DataSource change is handled. Every other property change is ignored.
		/// </summary>
		private void ndhSetVariable1_PropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			if (e.PropertyName == "DataSource")
			{
				foreach (Variable v in (this.ndhSetVariable1.DataSource))
				{
					// Each variable's Name becomes a copy of its Action string.
					v.Name = v.Action;
				}
			}
		}

		protected override void App_AfterSave(object sender, AfterSaveEventArgs e)
		{
			// The dirty flag is read back from the business object after the save, not reset to
			// false.
			this.PageIsDirty = ((BusinessBase)this.DataSource).IsDirty;
			SetNDHDataSource();
			this.ndhRoutingRules1.Refresh();
			this.ndhSetVariable1.Refresh();
		}

		/// <summary>
		/// The handler is detached while the hosts receive their parent Rules, so any
		/// PropertyChanged raised during assignment is not handled. It is then reattached exactly
		/// once, even across repeated calls.
		/// </summary>
		private void SetNDHDataSource()
		{
			this.ndhSetVariable1.PropertyChanged -= new PropertyChangedEventHandler(ndhSetVariable1_PropertyChanged);
			this.ndhRoutingRules1.ParentRules = this.DataSource;
			this.ndhSetVariable1.ParentRule = this.DataSource;
			// A host is enabled only when neither flag is set. If the read-only flag alone is
			// true, both hosts end up disabled.
			this.ndhRoutingRules1.Enabled = (!App.VwmPortCallflowDeviceReadOnlyEnabled && !App.VwmPortCallflowDeviceNoAccessEnabled);
			this.ndhSetVariable1.Enabled = (!App.VwmPortCallflowDeviceReadOnlyEnabled && !App.VwmPortCallflowDeviceNoAccessEnabled);
			this.ndhSetVariable1.PropertyChanged += new PropertyChangedEventHandler(ndhSetVariable1_PropertyChanged);

		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RulesPage));
            this.lblName = new System.Windows.Forms.Label();
            this.txtName = new System.Windows.Forms.TextBox();
            this.lblExpression = new System.Windows.Forms.Label();
            this.txtExpression = new System.Windows.Forms.TextBox();
            this.tableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.ndhRoutingRules1 = new YourSiteExplorer.NestedDesignerHost.Hosts.NDHRoutingRules();
            this.ndhSetVariable1 = new YourSiteExplorer.NestedDesignerHost.Hosts.NDHSetVariable();
            this.khVariables = new ComponentFactory.Krypton.Toolkit.KryptonHeader();
            this.khRoutingRules = new ComponentFactory.Krypton.Toolkit.KryptonHeader();
            this.kryptonHeader2 = new ComponentFactory.Krypton.Toolkit.KryptonHeader();
            this.panelContentContainer.SuspendLayout();
            this.tableLayoutPanel.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // mUpdateInformationBarTimer
            // 
            this.mUpdateInformationBarTimer.Enabled = false;
            // 
            // kryptonHeader
            // 
            resources.ApplyResources(this.kryptonHeader, "kryptonHeader");
            this.kryptonHeader.StateCommon.Back.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(153)))), ((int)(((byte)(180)))), ((int)(((byte)(209)))));
            this.kryptonHeader.StateCommon.Back.ImageStyle = ComponentFactory.Krypton.Toolkit.PaletteImageStyle.RadialPercent;
            this.kryptonHeader.Values.Description = global::YourSiteExplorer.Properties.Resources.AnswerByPosition;
            this.kryptonHeader.Values.Heading = resources.GetString("kryptonHeader.Values.Heading");
            this.kryptonHeader.Values.Image = ((System.Drawing.Image)(resources.GetObject("kryptonHeader.Values.Image")));
            // 
            // informationBarControl
            // 
            resources.ApplyResources(this.informationBarControl, "informationBarControl");
            // 
            // panelContentContainer
            // 
            resources.ApplyResources(this.panelContentContainer, "panelContentContainer");
            this.panelContentContainer.Controls.Add(this.tableLayoutPanel);
            // 
            // lblName
            // 
            resources.ApplyResources(this.lblName, "lblName");
            this.lblName.Name = "lblName";
            // 
            // txtName
            // 
            resources.ApplyResources(this.txtName, "txtName");
            this.txtName.Name = "txtName";
            // 
            // lblExpression
            // 
            resources.ApplyResources(this.lblExpression, "lblExpression");
            this.lblExpression.Name = "lblExpression";
            // 
            // txtExpression
            // 
            resources.ApplyResources(this.txtExpression, "txtExpression");
            this.txtExpression.BackColor = System.Drawing.SystemColors.Control;
            this.txtExpression.Name = "txtExpression";
            this.txtExpression.ReadOnly = true;
            // 
            // tableLayoutPanel
            // 
            resources.ApplyResources(this.tableLayoutPanel, "tableLayoutPanel");
            this.tableLayoutPanel.Controls.Add(this.tableLayoutPanel1, 0, 0);
            this.tableLayoutPanel.Controls.Add(this.ndhRoutingRules1, 0, 2);
            this.tableLayoutPanel.Controls.Add(this.ndhSetVariable1, 1, 2);
            this.tableLayoutPanel.Controls.Add(this.khVariables, 1, 1);
            this.tableLayoutPanel.Controls.Add(this.khRoutingRules, 0, 1);
            this.tableLayoutPanel.Name = "tableLayoutPanel";
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel.SetColumnSpan(this.tableLayoutPanel1, 2);
            this.tableLayoutPanel1.Controls.Add(this.txtExpression, 1, 1);
            this.tableLayoutPanel1.Controls.Add(this.lblName, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.lblExpression, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.txtName, 1, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // ndhRoutingRules1
            // 
            this.ndhRoutingRules1.DataSource = null;
            resources.ApplyResources(this.ndhRoutingRules1, "ndhRoutingRules1");
            this.ndhRoutingRules1.Name = "ndhRoutingRules1";
            // 
            // ndhSetVariable1
            // 
            this.ndhSetVariable1.DataSource = null;
            resources.ApplyResources(this.ndhSetVariable1, "ndhSetVariable1");
            this.ndhSetVariable1.Name = "ndhSetVariable1";
            // 
            // khVariables
            // 
            resources.ApplyResources(this.khVariables, "khVariables");
            this.khVariables.Name = "khVariables";
            this.khVariables.Values.Description = global::YourSiteExplorer.Properties.Resources.AnswerByPosition;
            this.khVariables.Values.Heading = resources.GetString("khVariables.Values.Heading");
            this.khVariables.Values.Image = ((System.Drawing.Image)(resources.GetObject("khVariables.Values.Image")));
            // 
            // khRoutingRules
            // 
            resources.ApplyResources(this.khRoutingRules, "khRoutingRules");
            this.khRoutingRules.Name = "khRoutingRules";
            this.khRoutingRules.Values.Description = global::YourSiteExplorer.Properties.Resources.AnswerByPosition;
            this.khRoutingRules.Values.Heading = resources.GetString("khRoutingRules.Values.Heading");
            this.khRoutingRules.Values.Image = ((System.Drawing.Image)(resources.GetObject("khRoutingRules.Values.Image")));
            // 
            // kryptonHeader2
            // 
            resources.ApplyResources(this.kryptonHeader2, "kryptonHeader2");
            this.kryptonHeader2.Name = "kryptonHeader2";
            this.kryptonHeader2.Values.Description = global::YourSiteExplorer.Properties.Resources.AnswerByPosition;
            this.kryptonHeader2.Values.Heading = resources.GetString("kryptonHeader2.Values.Heading");
            this.kryptonHeader2.Values.Image = ((System.Drawing.Image)(resources.GetObject("kryptonHeader2.Values.Image")));
            // 
            // RulesPage
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "RulesPage";
            this.panelContentContainer.ResumeLayout(false);
            this.tableLayoutPanel.ResumeLayout(false);
            this.tableLayoutPanel.PerformLayout();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.ResumeLayout(false);

		}
		#endregion
	}
}
