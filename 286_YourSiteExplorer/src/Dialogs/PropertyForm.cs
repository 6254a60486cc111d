/*
 * Shows a DataPageBase editing page in a dialog with Save and Cancel buttons. Save runs
 * App.BeforeSaveAll on the UI thread, then App.SaveAll on a BackgroundWorker. The completion
 * handler checks the results through MainForm, then either closes with OK or discards an unsaved
 * new entity. When EnabledForWorkflowEditing is set, Load moves the main window's outline,
 * activity-properties and toolbox docking windows onto this form's DockingManager, and FormClosing
 * moves them back. The page's ValidationError event is hooked on Load and unhooked on closing,
 * which keeps the Save button enabled only while DataSource.IsValid.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;

using System.Windows.Forms;

using ComponentFactory.Krypton.Toolkit;

using Syncfusion.Windows.Forms;
using Syncfusion.Windows.Forms.Tools;

using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Framework.Common.Logging;

using YourSiteExplorer.Controls;
using YourSiteExplorer.ObjectModel;
using YourSiteExplorer.ObjectModel.Base;
using YourSiteExplorer.ObjectModel.Types;
using YourSiteExplorer.Pages;

namespace YourSiteExplorer.Dialogs
{
    using App = YourSiteExplorer.ObjectModel.App;
	public class PropertyForm : Office2007Form, ISupportDockingManager
	{
		/// <summary>
		/// Holds the page size plus 64 in height and 10 in width. For example, a 400x300 page gives
		/// 410x364. It is applied only when the four-argument constructor asks to resize.
		/// </summary>
		private readonly Size propertyPageSize;

		private System.ComponentModel.IContainer components = null;
		private Panel panelBottom;
		private KryptonButton buttonSave;
		private KryptonButton buttonCancel;
		private Panel pnlPropertyControl;
		private System.ComponentModel.BackgroundWorker saveWorker;
		private DockingManager dockingManager;
		private DockingClientPanel panelDockingContainer;

		public PropertyForm(  )
		{
			InitializeComponent();

			// Save persists through App unless a caller sets Store to false.
			Store = true;

			dockingManager.RestrictDockFillAutoHideBorder( DockingStyle.Bottom );
		}

		public PropertyForm( string headerText, DataPageBase propertypage )
			: this()
		{
			propertyPageSize = propertypage.Size;
			propertyPageSize.Height += 64;
			propertyPageSize.Width += 10;

			Text = headerText;

			PropertyControl = propertypage;
			pnlPropertyControl.Controls.Add( propertypage );
			propertypage.Dock = DockStyle.Fill;
		}

		public PropertyForm( DataPageBase propertypage )
			: this( string.Empty, propertypage )
		{
			PropertyControl = propertypage;
			pnlPropertyControl.Controls.Add( propertypage );
			propertypage.Dock = DockStyle.Fill;
		}

		public PropertyForm( string headerText, DataPageBase propertypage, IEntity entity )
			: this( headerText, propertypage )
		{
			// Wrapping the entity gives the page its data and gives the save path a target
			// container.
			PropertyControl.DataSourceContainer = new BusinessObjectContainer( entity );
		}

		public PropertyForm( string headerText, DataPageBase propertypage, IEntity entity, bool resizeDialogToPropertypage )
			: this( headerText, propertypage, entity )
		{
			// The page is undocked while the form takes the padded size, then docked to fill
			// again.
			if ( resizeDialogToPropertypage )
			{
				propertypage.Dock = DockStyle.None;
				Size = propertyPageSize;
				propertypage.Dock = DockStyle.Fill;
			}
		}

		#region Properties
		public bool EnabledForWorkflowEditing { get; set; }

		public bool Store{ get; set; }

		#region PropertyControl
		public DataPageBase PropertyControl { get; set; }
		#endregion PropertyControl

		#region DockingManager
		public DockingManager DockingManager { get { return dockingManager;} set { dockingManager = value; } }
		#endregion DockingManager

		#endregion Properties

		#region Event handlers

		void DataSource_ValidationError( object sender, ValidationErrorEventArgs e )
		{
			// IsValid is read again on every validation error, so Save stays disabled while the
			// data is invalid.
			buttonSave.Enabled = PropertyControl.DataSource.IsValid;
		}

		#region buttonSave_Click
		void buttonSave_Click( object sender, EventArgs e )
		{
			try
			{
				// With Store off, nothing is saved here; the dialog only returns OK to its caller.
				if ( !Store )
				{
					DialogResult = DialogResult.OK;
					Close();
					return;
				}

				ShowBusy(true);
				// DoEvents lets the wait cursor appear before the synchronous before-save hook
				// runs.
				Application.DoEvents();

				var beforeSaveEventArgs = new BeforeSaveEventArgs
				                          {
				                          	StartTime = DateTime.Now,
				                          	BeforeSaveResponse = { BusinessObjectContainer = PropertyControl.DataSourceContainer }
				                          };
				App.BeforeSaveAll( this, beforeSaveEventArgs );

				var saveEventArgs
					= new SaveEventArgs
						  {
							  SaveRequest = beforeSaveEventArgs,
							  TargetContainer = PropertyControl.DataSourceContainer
						  };

				// A before-save handler can set Cancel. In that case no save runs, MainForm
				// reports the outcome and the dialog stays open.
				if ( !beforeSaveEventArgs.Cancel )
				{
					saveWorker.RunWorkerAsync( saveEventArgs );
				}
				else
				{
					ShowBusy( false );
					MainForm.ValidateSaveResults( this, saveEventArgs );
				}
			}
			catch( Exception exception )
			{
				ShowBusy( false );
				Logger.Log( Level.Error, "PropertyForm:" + exception );
				global::jaltaRen.Framework.ContactCenterManagement.Windows.Forms.Dialogs.Tasks.TaskDialog.ShowStandardErrorDialog( exception, global::YourSiteExplorer.Properties.Resources.ErrorSaveFailed, false, this, Text );
			}
		}

		/// <summary>
		/// Runs on the worker thread. It points the response at the target container, saves
		/// everything, then attaches the container's category collection so the saved message can
		/// use it. The args go back through e.Result.
		/// </summary>
		private void OnSaveWorkerStart( object sender, DoWorkEventArgs e )
		{
			var saveEventArgs = ( SaveEventArgs )e.Argument;

			saveEventArgs.SaveResponse.Container = saveEventArgs.TargetContainer;

			App.SaveAll( this, saveEventArgs );

			//Topping off SaveEventArgs object for showing saved msg later
			if( saveEventArgs.TargetContainer != null &&
				App.GetCategoryForContainer( saveEventArgs.TargetContainer ) != null &&
				App.GetCategoryForContainer( saveEventArgs.TargetContainer ).DataSource != null )
			{
				saveEventArgs.SaveResponse.EntityCollection = App
					.GetCategoryForContainer( saveEventArgs.TargetContainer )
					.DataSource as IEntityCollection;
			}

			e.Result = saveEventArgs;
		}

		private void OnSaveWorkerComplete( object sender, RunWorkerCompletedEventArgs e )
		{
			// When the worker throws, the error is shown, any unsaved new entity is discarded and
			// the dialog stays open.
			if ( e.Error != null )
			{
				Logger.Log( Level.Error, "Unknown error during save on property form {0}", e.Error );
				ShowBusy( false );
				global::jaltaRen.Framework.ContactCenterManagement.Windows.Forms.Dialogs.Tasks.TaskDialog.ShowStandardErrorDialog( e.Error, global::YourSiteExplorer.Properties.Resources.ErrorSaveFailed, false, this, Text );
				RemoveUnSavedCollection();
				return;
			}

			var saveEventArgs = ( SaveEventArgs )e.Result;

			saveEventArgs.SaveResponse.CompleteTime = DateTime.Now;

			// Cancel read after SaveAll decides the outcome: a set flag means nothing was saved.
			var itemWasSaved = !saveEventArgs.Cancel;

			try
			{
				if ( e.Error != null )
				{
					Logger.Log( Level.Error, "Unknown error during save on property form {0}", e.Error );
				}
				MainForm.ValidateSaveResults( this, saveEventArgs );
			}
			finally
			{
				// The finally block resets the cursor and then closes or cleans up, even if
				// ValidateSaveResults throws.
				ShowBusy( false );

				if ( !itemWasSaved )
				{
					RemoveUnSavedCollection();
				}
				else
				{
					DialogResult = DialogResult.OK;
					Close();
				}
			}
		}

		/// <summary>
		/// UseWaitCursor is application-wide, so every form shows the wait cursor during a save.
		/// </summary>
		private static void ShowBusy( bool busy )
		{
			Application.UseWaitCursor = busy;
		}
		#endregion buttonSave_Click

		/// <summary>
		/// If the first item is new and never saved, it is removed from its category's collection
		/// so it does not linger. Otherwise, including an empty data source, Refresh reloads the
		/// container and drops edits. The first item must be an IEntity because of the cast.
		/// </summary>
		private void RemoveUnSavedCollection(  )
		{
			var businessObjectContainer = PropertyControl.DataSourceContainer;
			if( businessObjectContainer != null )
			{
				var dataSource = businessObjectContainer.DataSource;
				if( dataSource.Count > 0 && ( ( IEntity )dataSource[ 0 ] ).IsNew )
				{
					var category = App.GetCategoryForContainer( businessObjectContainer );
					if( category != null )
					{
						category.DataSource.Remove( dataSource[ 0 ] );
					}
				}
				else
				{
					businessObjectContainer.Refresh();
				}
			}
		}

		void buttonCancel_Click( object sender, EventArgs e )
		{
			RemoveUnSavedCollection();
			// ResetState runs after the cleanup so the page drops its own edit state before
			// closing.
			PropertyControl.ResetState();
			this.DialogResult = DialogResult.Cancel;
			this.Close();
		}

		private void PropertyForm_FormClosing( object sender, FormClosingEventArgs e )
		{
			if ( EnabledForWorkflowEditing )
			{
				// Undoes the Load step in reverse: this manager leaves the target list and the
				// main manager hosts the docking windows again. Both managers stay locked until
				// every window has moved.
				var mainForm = ( MainForm )App.ApplicationContext.MainForm;

				mainForm.DockingManager.LockDockPanelsUpdate( );
				mainForm.DockingManager.SuspendLayout( );

				DockingManager.LockDockPanelsUpdate();
				DockingManager.SuspendLayout();

				mainForm.NotifyIQDockingWindows( false );

				mainForm.DockingManager.RemoveFromTargetManagersList(DockingManager);
				mainForm.SetIQDockingWindowCurrentManager( mainForm.DockingManager );
				mainForm.InitializingOutlineDocking( mainForm.DockingManager, false, 225 );
				mainForm.InitializeActivityPropertiesDocking( mainForm.DockingManager, false, 225 );
				mainForm.InitializeToolboxDocking( mainForm.DockingManager, false, 225 );

				DockingManager.ResumeLayout();
				DockingManager.UnlockDockPanelsUpdate();

				mainForm.DockingManager.ResumeLayout( );
				mainForm.DockingManager.UnlockDockPanelsUpdate( );
			}
			if( PropertyControl.DataSource != null )
			{
				PropertyControl.DataSource.ValidationError -= DataSource_ValidationError;
				// Any close that ends with a Cancel result discards unsaved data, not only a click
				// on the Cancel button.
				if( DialogResult == DialogResult.Cancel )
				{
					RemoveUnSavedCollection();
				}
			}
		}

		private void PropertyForm_Load( object sender, EventArgs e )
		{
			// Subscribing before LoadState and PageLoad means validation errors raised while the
			// page loads already update the Save button.
			PropertyControl.DataSource.ValidationError += DataSource_ValidationError;

			PropertyControl.LoadState();
			PropertyControl.PageLoad();

			buttonSave.Enabled = PropertyControl.DataSource.IsValid;

			if ( EnabledForWorkflowEditing )
			{
				var mainForm = ( MainForm )App.ApplicationContext.MainForm;


				// Both managers suspend layout and updates while the docking windows move, so they
				// are rearranged in one batch. The activity-properties window is the only one
				// initialized with true here.
				DockingManager.SuspendLayout();
				DockingManager.SuspendHooks();
				mainForm.DockingManager.LockDockPanelsUpdate( );
				mainForm.DockingManager.SuspendLayout( );

				mainForm.NotifyIQDockingWindows( false );

				mainForm.DockingManager.AddToTargetManagersList(DockingManager);
				mainForm.SetIQDockingWindowCurrentManager( DockingManager );
				mainForm.InitializingOutlineDocking( DockingManager, false, 300 );
				mainForm.InitializeActivityPropertiesDocking( DockingManager, true, 300 );
				mainForm.InitializeToolboxDocking( DockingManager, false, 300 );


				mainForm.DockingManager.ResumeLayout( );
				mainForm.DockingManager.UnlockDockPanelsUpdate( );

				DockingManager.ResumeHooks();
				DockingManager.ResumeLayout();
				mainForm.NotifyIQDockingWindows( false );
			}
		}

		private void PropertyForm_Shown( object sender, EventArgs e )
		{
			try
			{
				// Errors from the page's shown and activate steps are only logged, so the dialog
				// still opens.
				PropertyControl.PageShown();
				PropertyControl.Activate();
			}
			catch ( Exception exc )
			{
				Logger.Log( this, exc );
			}
		}

		// Be sure to dispose property control.
		private void PropertyForm_FormClosed( object sender, FormClosedEventArgs e )
		{
			if ( PropertyControl != null ) PropertyControl.Dispose();
		}

		#endregion Event handlers

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Disposes the designer container, which owns the docking manager.
			if ( disposing && ( components != null ) )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}
		#region Windows Form Designer generated code

		/// <summary>
		/// This method is required for Windows Forms designer support.
		/// </summary>
		private void InitializeComponent( )
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PropertyForm));
			this.panelBottom = new System.Windows.Forms.Panel();
			this.buttonSave = new ComponentFactory.Krypton.Toolkit.KryptonButton();
			this.buttonCancel = new ComponentFactory.Krypton.Toolkit.KryptonButton();
			this.pnlPropertyControl = new System.Windows.Forms.Panel();
			this.saveWorker = new System.ComponentModel.BackgroundWorker();
			this.dockingManager = new Syncfusion.Windows.Forms.Tools.DockingManager(this.components);
			this.panelDockingContainer = new Syncfusion.Windows.Forms.Tools.DockingClientPanel();
			this.panelBottom.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.dockingManager)).BeginInit();
			this.panelDockingContainer.SuspendLayout();
			this.SuspendLayout();
			// 
			// panelBottom
			// 
			resources.ApplyResources(this.panelBottom, "panelBottom");
			this.panelBottom.BackColor = System.Drawing.Color.Transparent;
			this.panelBottom.Controls.Add(this.buttonSave);
			this.panelBottom.Controls.Add(this.buttonCancel);
			this.panelBottom.Name = "panelBottom";
			// 
			// buttonSave
			// 
			resources.ApplyResources(this.buttonSave, "buttonSave");
			this.buttonSave.Name = "buttonSave";
			this.buttonSave.Values.Text = resources.GetString("buttonSave.Values.Text");
			this.buttonSave.Click += new System.EventHandler(this.buttonSave_Click);
			// 
			// buttonCancel
			// 
			resources.ApplyResources(this.buttonCancel, "buttonCancel");
			this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.Values.Text = resources.GetString("buttonCancel.Values.Text");
			this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
			// 
			// pnlPropertyControl
			// 
			this.pnlPropertyControl.BackColor = System.Drawing.Color.Transparent;
			resources.ApplyResources(this.pnlPropertyControl, "pnlPropertyControl");
			this.pnlPropertyControl.Name = "pnlPropertyControl";
			// 
			// saveWorker
			// 
			this.saveWorker.WorkerReportsProgress = true;
			this.saveWorker.WorkerSupportsCancellation = true;
			this.saveWorker.DoWork += new System.ComponentModel.DoWorkEventHandler(this.OnSaveWorkerStart);
			this.saveWorker.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.OnSaveWorkerComplete);
			// 
			// dockingManager
			// 
			this.dockingManager.ActiveCaptionFont = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.World);
			this.dockingManager.DockLayoutStream = ((System.IO.MemoryStream)(resources.GetObject("dockingManager.DockLayoutStream")));
			this.dockingManager.HostControl = this;
			this.dockingManager.InActiveCaptionFont = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.World);
			this.dockingManager.MetroButtonColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
			this.dockingManager.MetroCaptionColor = System.Drawing.Color.White;
			this.dockingManager.MetroColor = System.Drawing.Color.FromArgb(((int)(((byte)(17)))), ((int)(((byte)(158)))), ((int)(((byte)(218)))));
			this.dockingManager.Office2007MdiChildForm = true;
			this.dockingManager.ReduceFlickeringInRtl = false;
			this.dockingManager.VisualStyle = Syncfusion.Windows.Forms.VisualStyle.Office2007;
			this.dockingManager.CaptionButtons.Add(new Syncfusion.Windows.Forms.Tools.CaptionButton(Syncfusion.Windows.Forms.Tools.CaptionButtonType.Close, "CloseButton"));
			this.dockingManager.CaptionButtons.Add(new Syncfusion.Windows.Forms.Tools.CaptionButton(Syncfusion.Windows.Forms.Tools.CaptionButtonType.Pin, "PinButton"));
			this.dockingManager.CaptionButtons.Add(new Syncfusion.Windows.Forms.Tools.CaptionButton(Syncfusion.Windows.Forms.Tools.CaptionButtonType.Menu, "MenuButton"));
			this.dockingManager.CaptionButtons.Add(new Syncfusion.Windows.Forms.Tools.CaptionButton(Syncfusion.Windows.Forms.Tools.CaptionButtonType.Maximize, "MaximizeButton"));
			this.dockingManager.CaptionButtons.Add(new Syncfusion.Windows.Forms.Tools.CaptionButton(Syncfusion.Windows.Forms.Tools.CaptionButtonType.Restore, "RestoreButton"));
			// 
			// panelDockingContainer
			// 
			this.panelDockingContainer.BackColor = System.Drawing.Color.Transparent;
			this.panelDockingContainer.Controls.Add(this.pnlPropertyControl);
			this.panelDockingContainer.Controls.Add(this.panelBottom);
			resources.ApplyResources(this.panelDockingContainer, "panelDockingContainer");
			this.panelDockingContainer.Name = "panelDockingContainer";
			this.panelDockingContainer.SizeToFit = true;
			// 
			// PropertyForm
			// 
			this.AcceptButton = this.buttonSave;
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.buttonCancel;
			this.Controls.Add(this.panelDockingContainer);
			this.MinimizeBox = false;
			this.Name = "PropertyForm";
			this.ShowIcon = false;
			this.UseOffice2007SchemeBackColor = true;
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.PropertyForm_FormClosing);
			this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.PropertyForm_FormClosed);
			this.Load += new System.EventHandler(this.PropertyForm_Load);
			this.Shown += new System.EventHandler(this.PropertyForm_Shown);
			this.panelBottom.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.dockingManager)).EndInit();
			this.panelDockingContainer.ResumeLayout(false);
			this.panelDockingContainer.PerformLayout();
			this.ResumeLayout(false);

		}
		#endregion
	}
}
