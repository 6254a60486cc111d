/*
 * Shows the rows of the shared application data's "errorMonitor" member in a grid with device,
 * device type, command, error code and date/time columns. Pressing Delete removes the selected
 * rows from the data and commits the change. The form also raises events that ask the shell to
 * bring it to the front or start a new task, and it keeps a collection of error states for
 * callers.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Media;

using Microsoft.ApplicationBlocks.UIProcess;
using jaltaRen.ApplicationBlockExtensions.UIProcess;

using static jaltaRen.WinForm_Applications.ClientShell.Configuration.App;
using jaltaRen.WinForm_Applications.ClientShell.Winforms;
using jaltaRen.WinForm_Applications.ClientShell.Winforms.FlowControllers;
using jaltaRen.WinForm_Applications.ClientShell.Winforms.Monitors;

using jaltaRen.Common;
using jaltaRen.CallControl.Toolkit.Proserv;
using jaltaRen.Application.Data;
using jaltaRen.Extensions.PluginFramework;
using jaltaRen.Configuration;
using jaltaRen.Application.Data.Configuration;
using jaltaRen.UC.ClientCtrl;
using jaltaRen.Framework.ContactCenterManagement;
using Xceed.Grid;
using Xceed.Grid.Collections;
using Xceed.Utils.XceedMisc;
using jaltaRen.Framework.Common;


namespace jaltaRen.WinForms.Monitors
{
	public class ErrorMonitor : WindowsFormView, IClientForm
	{
		public event BringToFrontHanlder	BringClientFormToFront;
		public event StartNewTaskHandler	OnStartNewTask;
		/// <summary>
		/// Raised only when a handler is attached. The form passes itself as the argument.
		/// </summary>
		public void FireBringClientToFront(){
			if(BringClientFormToFront != null){
				BringClientFormToFront(this);
			}
		}
		/// <summary>
		/// Forwards the sender, navigation graph name and arguments unchanged. It does nothing if
		/// no handler is attached.
		/// </summary>
		public void FireOnStartNewTask(object sender, string navGraph, object args){
			if(OnStartNewTask != null){
				OnStartNewTask(sender, navGraph, args);
			}
		}

		/// <summary>
		/// Created once in the constructor. ErrorStates hands out this same instance, so callers
		/// share one collection.
		/// </summary>
		private readonly ClientFormErrorStateCollection errorStateCollection;
		private System.ComponentModel.IContainer components;
        private GridControl gridControl;
		private Xceed.Grid.DataRow dataRowTemplate1;
		private GroupByRow groupByRow1;
		private ColumnManagerRow columnManagerRow1;
		private ApplicationData dsccc1;
		private DataBoundColumn colDevice;
		private DataBoundColumn colDeviceType;
		private DataBoundColumn colCommand;
		private DataBoundColumn colErrorCode;
		private DataBoundColumn colDateTime;
		private DataCell celldataRowTemplate1Device1;
		private DataCell celldataRowTemplate1DeviceType1;
		private DataCell celldataRowTemplate1Command1;
		private DataCell celldataRowTemplate1ErrorCode1;
		private DataCell celldataRowTemplate1DateTime1;
		private ColumnManagerCell cellcolumnManagerRow1Device;
		private ColumnManagerCell cellcolumnManagerRow1DeviceType;
		private ColumnManagerCell cellcolumnManagerRow1Command;
		private ColumnManagerCell cellcolumnManagerRow1ErrorCode;
		private ColumnManagerCell cellcolumnManagerRow1DateTime;
		
		public ErrorMonitor()
		{
            // The license key is assigned before InitializeComponent builds the grid.
            Xceed.Grid.Licenser.LicenseKey = "<XCEED_GRID_LICENSE_KEY>";
			InitializeComponent();

			// Replaces the dataset created by the designer with the application's shared data, so
			// every view of that data sees the same rows.
			gridControl.DataSource = jaltaRen.WinForm_Applications.ClientShell.Configuration.App.Configuration.GetApplicationData();
			errorStateCollection = new ClientFormErrorStateCollection();
		}

		public ClientFormErrorStateCollection ErrorStates{
			get{
				return errorStateCollection;
			}
		}

		/// <summary>
		/// The loop keeps taking the first selected row, because deleting its data removes it from
		/// the selection. A selected row that is not a data row clears the whole selection, which
		/// ends the loop.
		/// </summary>
		private void gridControl_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if(e.KeyCode == Keys.Delete){
				GridControl grid = sender as GridControl;
				if(grid != null){
					while(grid.SelectedRows.Count > 0){
						Xceed.Grid.DataRow row = grid.SelectedRows[0] as Xceed.Grid.DataRow;
						if(row != null){
							DataRowView dataRow = row.SourceObject as DataRowView;
							if(dataRow!=null){
								dataRow.Row.Delete();
							}
						}
						else{
							grid.SelectedRows.Clear();
						}
					}
					// Committing removes the rows marked deleted from the shared ErrorMonitor
					// table, rather than leaving them pending.
					jaltaRen.WinForm_Applications.ClientShell.Configuration.App.Configuration.GetApplicationData().ErrorMonitor.AcceptChanges();
				}
			}
		}

		/// <summary>
		/// Disposes the designer container before the base form.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ErrorMonitor));
            this.gridControl = new Xceed.Grid.GridControl();
            this.colDevice = new Xceed.Grid.DataBoundColumn();
            this.colDeviceType = new Xceed.Grid.DataBoundColumn();
            this.colCommand = new Xceed.Grid.DataBoundColumn();
            this.colErrorCode = new Xceed.Grid.DataBoundColumn();
            this.colDateTime = new Xceed.Grid.DataBoundColumn();
            this.dataRowTemplate1 = new Xceed.Grid.DataRow();
            this.celldataRowTemplate1Device1 = new Xceed.Grid.DataCell();
            this.celldataRowTemplate1DeviceType1 = new Xceed.Grid.DataCell();
            this.celldataRowTemplate1Command1 = new Xceed.Grid.DataCell();
            this.celldataRowTemplate1ErrorCode1 = new Xceed.Grid.DataCell();
            this.celldataRowTemplate1DateTime1 = new Xceed.Grid.DataCell();
            this.dsccc1 = new jaltaRen.Application.Data.Configuration.ApplicationData();
            this.groupByRow1 = new Xceed.Grid.GroupByRow();
            this.columnManagerRow1 = new Xceed.Grid.ColumnManagerRow();
            this.cellcolumnManagerRow1Device = new Xceed.Grid.ColumnManagerCell();
            this.cellcolumnManagerRow1DeviceType = new Xceed.Grid.ColumnManagerCell();
            this.cellcolumnManagerRow1Command = new Xceed.Grid.ColumnManagerCell();
            this.cellcolumnManagerRow1ErrorCode = new Xceed.Grid.ColumnManagerCell();
            this.cellcolumnManagerRow1DateTime = new Xceed.Grid.ColumnManagerCell();
            ((System.ComponentModel.ISupportInitialize)(this.gridControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataRowTemplate1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dsccc1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.columnManagerRow1)).BeginInit();
            this.SuspendLayout();
            // 
            // gridControl
            // 
            this.gridControl.Columns.Add(this.colDevice);
            this.gridControl.Columns.Add(this.colDeviceType);
            this.gridControl.Columns.Add(this.colCommand);
            this.gridControl.Columns.Add(this.colErrorCode);
            this.gridControl.Columns.Add(this.colDateTime);
            this.gridControl.DataMember = "errorMonitor";
            this.gridControl.DataRowTemplate = this.dataRowTemplate1;
            this.gridControl.DataSource = this.dsccc1;
            resources.ApplyResources(this.gridControl, "gridControl");
            this.gridControl.FixedHeaderRows.Add(this.groupByRow1);
            this.gridControl.FixedHeaderRows.Add(this.columnManagerRow1);
            this.gridControl.Name = "gridControl";
            this.gridControl.KeyDown += new System.Windows.Forms.KeyEventHandler(this.gridControl_KeyDown);
            // 
            // colDevice
            // 
            this.colDevice.SortDirection = Xceed.Grid.SortDirection.None;
            resources.ApplyResources(this.colDevice, "colDevice");
            this.colDevice.Initialize("Device");
            // 
            // colDeviceType
            // 
            this.colDeviceType.SortDirection = Xceed.Grid.SortDirection.None;
            resources.ApplyResources(this.colDeviceType, "colDeviceType");
            this.colDeviceType.Initialize("DeviceType");
            // 
            // colCommand
            // 
            this.colCommand.SortDirection = Xceed.Grid.SortDirection.None;
            resources.ApplyResources(this.colCommand, "colCommand");
            this.colCommand.Initialize("Command");
            // 
            // colErrorCode
            // 
            this.colErrorCode.SortDirection = Xceed.Grid.SortDirection.None;
            resources.ApplyResources(this.colErrorCode, "colErrorCode");
            this.colErrorCode.Initialize("ErrorCode");
            // 
            // colDateTime
            // 
            this.colDateTime.SortDirection = Xceed.Grid.SortDirection.None;
            resources.ApplyResources(this.colDateTime, "colDateTime");
            this.colDateTime.Initialize("DateTime");
            // 
            // dataRowTemplate1
            // 
            this.dataRowTemplate1.Cells.Add(this.celldataRowTemplate1Device1);
            this.dataRowTemplate1.Cells.Add(this.celldataRowTemplate1DeviceType1);
            this.dataRowTemplate1.Cells.Add(this.celldataRowTemplate1Command1);
            this.dataRowTemplate1.Cells.Add(this.celldataRowTemplate1ErrorCode1);
            this.dataRowTemplate1.Cells.Add(this.celldataRowTemplate1DateTime1);
            // 
            // celldataRowTemplate1Device1
            // 
            this.celldataRowTemplate1Device1.Initialize("Device");
            // 
            // celldataRowTemplate1DeviceType1
            // 
            this.celldataRowTemplate1DeviceType1.Initialize("DeviceType");
            // 
            // celldataRowTemplate1Command1
            // 
            this.celldataRowTemplate1Command1.Initialize("Command");
            // 
            // celldataRowTemplate1ErrorCode1
            // 
            this.celldataRowTemplate1ErrorCode1.Initialize("ErrorCode");
            // 
            // celldataRowTemplate1DateTime1
            // 
            this.celldataRowTemplate1DateTime1.Initialize("DateTime");
            // 
            // dsccc1
            // 
            this.dsccc1.DataSetName = "DSCCC";
            this.dsccc1.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
            // 
            // groupByRow1
            // 
            this.groupByRow1.Visible = false;
            // 
            // columnManagerRow1
            // 
            this.columnManagerRow1.Cells.Add(this.cellcolumnManagerRow1Device);
            this.columnManagerRow1.Cells.Add(this.cellcolumnManagerRow1DeviceType);
            this.columnManagerRow1.Cells.Add(this.cellcolumnManagerRow1Command);
            this.columnManagerRow1.Cells.Add(this.cellcolumnManagerRow1ErrorCode);
            this.columnManagerRow1.Cells.Add(this.cellcolumnManagerRow1DateTime);
            // 
            // cellcolumnManagerRow1Device
            // 
            this.cellcolumnManagerRow1Device.Initialize("Device");
            // 
            // cellcolumnManagerRow1DeviceType
            // 
            this.cellcolumnManagerRow1DeviceType.Initialize("DeviceType");
            // 
            // cellcolumnManagerRow1Command
            // 
            this.cellcolumnManagerRow1Command.Initialize("Command");
            // 
            // cellcolumnManagerRow1ErrorCode
            // 
            this.cellcolumnManagerRow1ErrorCode.Initialize("ErrorCode");
            // 
            // cellcolumnManagerRow1DateTime
            // 
            this.cellcolumnManagerRow1DateTime.Initialize("DateTime");
            // 
            // ErrorMonitor
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoValidate = System.Windows.Forms.AutoValidate.EnableAllowFocusChange;
            this.Controls.Add(this.gridControl);
            this.Name = "ErrorMonitor";
            ((System.ComponentModel.ISupportInitialize)(this.gridControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataRowTemplate1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dsccc1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.columnManagerRow1)).EndInit();
            this.ResumeLayout(false);

		}

        #endregion
    }
}
