/*
 * Lets a user reorder, show, hide and fix the columns of a monitor grid by editing the column
 * states held in an XceedGridMonitorState. On Load the control builds a four-column editing grid
 * in which each row stands for one state column. BindData then resolves a full and an abbreviated
 * display name for each column and adds the rows as fixed first, then visible, then hidden. The up
 * and down buttons swap row contents, and the right-click menu items change the Visible and Fixed
 * cells; each of these sets IsDirty. Save writes the row order, visibility and fixed flags back
 * into the state table, raises the state change and rebinds, so the grid's row order is the saved
 * column order.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Resources;
using System.Windows.Forms;
using jaltaRen.Common;
using jaltaRen.Configuration.EnterpriseServices.Management.Types;
using jaltaRen.Framework.Common.Collections;
using jaltaRen.WinForm_Applications.ClientShell.Configuration;
using Syncfusion.Windows.Forms.Tools.XPMenus;
using Xceed.Grid;
using Xceed.Utils.Collections;
using jaltaRen.WinForms.Monitors.Resources;
using jaltaRen.WinForm_Applications.ClientShell.Winforms.Monitors;
using jaltaRen.WinForm_Applications.ClientShell.Winforms.Monitors.MonitorStates;
using jaltaRen.Application.Data.Configuration;

namespace jaltaRen.WinForms.Monitors
{
   /// <summary>
   /// Each row's hidden FieldName cell is the key into XceedGridMonitorState.ColumnStates. Save
   /// copies the Visible and Fixed cells to IsVisible and IsSticky, and the row's position becomes
   /// ColumnIndex.
   /// </summary>
   public class Properties_ColumnOrder : UserControl, IPersistedControl
   {
      /// <summary>
      /// Supplies UI strings such as the editing grid's column titles. m_columnRM looks up column
      /// display names by state key; ResourceManager.GetString returns null for a missing name, and
      /// BindData relies on that.
      /// </summary>
      private readonly ResourceManager m_rm;
      private readonly ResourceManager m_columnRM;

      /// <summary>
      /// Holds one ColumnItem per bound state key, in key enumeration order. Slots for keys that
      /// BindData skips stay null, so every loop that reads the array checks for null.
      /// </summary>
      private ColumnItem[] m_items;
      private GridControl m_grid;
      private Button MoveColumnDown;

      /// <summary>
      /// Every editing handler sets this flag and Save clears it; Save does nothing while it is
      /// false.
      /// </summary>
      private bool isDirty;
      private BarItem itemUnfreeze;
      private Button MoveColumnUp;
      private PopupMenu popupMenu1;
      private ParentBarItem parentBarItem2;
      private BarItem itemHide;
      private BarItem itemShow;
      private BarItem itemFreeze;
      private Panel pnlGridPlaceHolder;
      private IContainer components;

      /// <summary>
      /// Default full and abbreviated names per state key. BindData consults this table only after
      /// its state- and controller-specific cases and before the resource lookup by key. Several
      /// keys share one pair, for example FKNode and MediaServer.
      /// </summary>
      private readonly Dictionary<string, Pair<string, string>> mColumnNameMappingTable = new Dictionary<string, Pair<string, string>>
                                                                                             {
                                                                                                {"CallsWaiting", new Pair<string, string>(Columnnames.ContactsWtgFull, Columnnames.ContactsWtg)},
                                                                                                {"CallsPerHour", new Pair<string, string>(Columnnames.ContactsPerHour, Columnnames.ContactsPerHour)},
                                                                                                {"TotalTalk", new Pair<string, string>(Columnnames.TotalConversationTimeFull, Columnnames.TotalConversationTime)},
                                                                                                {"FKNode", new Pair<string, string>(Columnnames.MediaServerFullName, Columnnames.MediaServerAbbreviatedName)},
                                                                                                {"HandledPercentage", new Pair<string, string>(Columnnames.HandledPercentageFullName, Columnnames.HandledPercentageAbbreviatedName)},
                                                                                                {"Unavailable", new Pair<string, string>(Columnnames.UnavailableFullName, Columnnames.UnavailableAbbreviatedName)},
                                                                                                {"AverageTalk", new Pair<string, string>(Columnnames.AverageConversationTimeFullName, Columnnames.AverageConversationTimeAbbreviatedName)},
                                                                                                {"Offered", new Pair<string, string>(Columnnames.OfferedFullName, Columnnames.OfferedAbbreviatedName)},
                                                                                                {"LoggedInNotPresent", new Pair<string, string>(Columnnames.LoggedInNotPresentFullName, Columnnames.LoggedInNotPresentAbbreviatedName)},
                                                                                                {"LoggedOut", new Pair<string, string>(Columnnames.LoggedOutFullName, Columnnames.LoggedOutAbbreviatedName)},
                                                                                                {"MediaServer", new Pair<string, string>(Columnnames.MediaServerFullName, Columnnames.MediaServerAbbreviatedName)},
                                                                                                {"Occupancy", new Pair<string, string>(Columnnames.TotalOccupancy_Full, Columnnames.TotalOccupancy)},
                                                                                                {"IsSecondary", new Pair<string, string>(Columnnames.IsSecondaryFullName, Columnnames.IsSecondaryAbbreviatedName)},
                                                                                                {"AgentState", new Pair<string, string>(Columnnames.AgentState_Full, String.Empty)},
                                                                                                {"Col 3", new Pair<string, string>(Columnnames.UnavailableFullName, Columnnames.UnavailableAbbreviatedName)},
                                                                                                {"Col 4", new Pair<string, string>(Columnnames.LoggedInNotPresentFullName, Columnnames.LoggedInNotPresentAbbreviatedName)},
                                                                                                {"Col 5", new Pair<string, string>(Columnnames.LoggedOffFullName, Columnnames.LoggedOffAbbreviatedName)},
                                                                                                {"Position", new Pair<string, string>(Columnnames.PositionNumber_Full, Columnnames.PositionNumber)},
                                                                                                {"RequestExpiry", new Pair<string, string>(Columnnames.RequestTimeFullName, Columnnames.RequestTimeAbbreviatedName)},
                                                                                                {"DisplayPhoneState", new Pair<string, string>(Columnnames.DisplayPhoneStateFullName, Columnnames.DisplayPhoneStateAbbreviatedName)},
                                                                                                {"FKMediaServer", new Pair<string, string>(Columnnames.MediaServer_Full, Columnnames.MediaServer)},
                                                                                                {"ExtensionName", new Pair<string, string>(Columnnames.Pkey_Full, Columnnames.Pkey_Full)},
                                                                                                {mAppDataSchema.ExtensionNow.LastEventReceivedColumn.ColumnName,new Pair<string, string>(jaltaRen.WinForm_Applications.ClientShell.Properties.Resources.LastEventReceived_Full,jaltaRen.WinForm_Applications.ClientShell.Properties.Resources.LastEventReceivedShort)},
                                                                                                {mAppDataSchema.ExtensionNow.OnFailoverColumn.ColumnName,new Pair<string, string>(jaltaRen.WinForm_Applications.ClientShell.Properties.Resources.OnFailover,jaltaRen.WinForm_Applications.ClientShell.Properties.Resources.OnFailover)}
                                                                                             };

      /// <summary>
      /// The resource managers are ready after construction, but the grid is created only in Load.
      /// </summary>
      public Properties_ColumnOrder()
      {
         // An empty default lets BindData build its ArrayList from ExcludedColumns when no caller
         // sets it, since the ArrayList constructor rejects null.
         ExcludedColumns = new string[] {};
         Xceed.Grid.Licenser.LicenseKey = "XXXXX-XXXXX-XXXXX-XXXX";

         InitializeComponent();
         m_rm = Strings.ResourceManager;
         m_columnRM = Columnnames.ResourceManager;
      }

      /// <summary>
      /// Because this field is static, it is initialized before the instance initializer of
      /// mColumnNameMappingTable reads two column names from its ExtensionNow table, even though it
      /// is declared later.
      /// </summary>
      private static readonly ApplicationData mAppDataSchema = new ApplicationData();
      /// <summary>
      /// Load and BindData attach this event's current delegate to the buttons, menu items and
      /// Visible cells. Only subscribers present at that moment are raised by those clicks, so
      /// subscribe before the control loads.
      /// </summary>
      public event EventHandler ControlIsDirty;

      /// <summary>
      /// Only its runtime type is used. It picks the names for the PKey, HandlePercent and Name
      /// keys, and null selects the Pkey_EmployeeAdherence resource for PKey.
      /// </summary>
      public DeviceControlMonitorController DeviceControlMonitorController { get; set; }
      /// <summary>
      /// Must be set before Load. BindData reads its ColumnStates and its runtime type, and Save
      /// writes back into the same table.
      /// </summary>
      public XceedGridMonitorState XceedGridMonitorState { get; set; }
      /// <summary>
      /// State keys listed here get no grid row, so the user cannot move them and Save leaves their
      /// entries unchanged.
      /// </summary>
      public string[] ExcludedColumns { get; set; }

      /// <summary>
      /// Edits live only in the grid until Save copies them to the state, and any rebind from state
      /// replaces the rows.
      /// </summary>
      public void Cancel()
      {
      }

      /// <summary>
      /// The three passes order the rows as fixed, then visible unfixed, then hidden, each pass in
      /// current grid order; ColumnIndex is then numbered from 0 in that order. For rows A (fixed),
      /// B (hidden) and C (visible), the indices become A=0, C=1, B=2. The groups do not overlap as
      /// long as every fixed row is also visible. The menu handlers keep this by setting Visible on
      /// Fix and by clearing Fixed whenever Visible changes.
      /// </summary>
      public void Save()
      {
         if (IsDirty)
         {
            var dataRowsList = new ArrayList();
            foreach (DataRow row in m_grid.DataRows)
            {
               // Each Visible and Fixed cell holds a bool, because BindData fills both for every
               // row it adds.
               if ((bool)row.Cells["Fixed"].Value)
               {
                  dataRowsList.Add(row);
               }
            }
            foreach (DataRow row in m_grid.DataRows)
            {
               if ((bool)row.Cells["Visible"].Value && !(bool)row.Cells["Fixed"].Value)
               {
                  dataRowsList.Add(row);
               }
            }
            foreach (DataRow row in m_grid.DataRows)
            {
               if (!(bool)row.Cells["Visible"].Value)
               {
                  dataRowsList.Add(row);
               }
            }
            // Only grid rows are numbered, so keys skipped in BindData or listed in
            // ExcludedColumns keep whatever ColumnIndex they already had.
            int index = 0;
            foreach (DataRow row in dataRowsList)
            {
               var strColumnName = row.Cells["FieldName"].Value.ToString();
               var oldColumnState = (ColumnStateInfo)XceedGridMonitorState.ColumnStates[strColumnName];
               oldColumnState.IsSticky = (bool)row.Cells["Fixed"].Value;
               oldColumnState.IsVisible = (bool)row.Cells["Visible"].Value;
               oldColumnState.ColumnIndex = index;
               // Assigning the edited value back keeps the table entry current whether
               // ColumnStateInfo is a class or a struct.
               XceedGridMonitorState.ColumnStates[strColumnName] = oldColumnState;
               index++;
            }
            XceedGridMonitorState.FireStateChanged("MonitorProperties");
            XceedGridMonitorState.MakeStateDirty();
            IsDirty = false;
            // Rebuilding from the just-saved state makes the grid show the grouping and order that
            // the state now holds.
            BindData();
         }
      }

      /// <summary>
      /// ToggleIsVisible and itemHide_Click use this count to keep at least one column visible.
      /// </summary>
      public int GetVisibleColumnCount()
      {
         return CountRowsWith("Visible");
      }

      /// <summary>
      /// After binding, fixed rows sit at the top, so MoveColumnUp uses this count as the boundary
      /// that an unfixed row may not cross.
      /// </summary>
      public int GetFixedColumnCount()
      {
         return CountRowsWith("Fixed");
      }

      /// <summary>
      /// Clean up any resources being used.
      /// </summary>
      protected override void Dispose(bool disposing)
      {
         // components owns the popup menu created in InitializeComponent, so disposing the
         // container also disposes the menu.
         if (disposing && (components != null))
         {
            components.Dispose();
         }
         base.Dispose(disposing);
      }

      /// <summary>
      /// Casts each row's named cell to bool and counts the true ones. Every row must hold a bool
      /// in that cell.
      /// </summary>
      private int CountRowsWith(string aBoolCellName)
      {
         var rows = m_grid.DataRows.Cast<DataRow>();
         var count = rows.Count(aRow => (bool) aRow.Cells[aBoolCellName].Value);
         return count;
      }

      /// <summary>
      /// With SelectionMode.One this clears at most one row. The move handlers call it before
      /// selecting the row that the content moved into.
      /// </summary>
      private void UnSelectAll()
      {
         for (var i = 0; i < m_grid.SelectedRows.Count; i++)
         {
            m_grid.SelectedRows[i].IsSelected = false;
         }
      }

      /// <summary>
      /// FieldName carries the state key and stays hidden, Visible is the only shown check column,
      /// Fixed is hidden data, and both name columns are read-only. These column names are the cell
      /// keys used throughout the class, so renaming one here means renaming it in every handler.
      /// </summary>
      private GridControl SetupGrid()
      {
            var gridControl = new GridControl();
            gridControl.RowSelectorPane.Visible = false;
            gridControl.SelectionMode = SelectionMode.One;
            var gridHeaders = new ColumnManagerRow();
            gridControl.FixedHeaderRows.Add(gridHeaders);

            popupMenu1.SynchronousPopup = true;
            // BindData also attaches this handler to every cell of each row it adds.
            gridControl.MouseDown += grid_MouseDown;
            gridControl.Columns.Add(new Column("FieldName", typeof(string)));
            gridControl.Columns["FieldName"].Visible = false;
            gridControl.Columns.Add(new Column("Visible", typeof(bool)));
            gridControl.Columns["Visible"].VisibleIndex = 0;
            gridControl.Columns["Visible"].CanBeSorted = false;
            // Titles of the shown columns come from m_rm; Fixed gets a literal title because the
            // column stays hidden.
            gridControl.Columns["Visible"].Title = m_rm.GetString("Visible");
            gridControl.Columns["Visible"].Width = 50;
            gridControl.Columns.Add(new Column("Fixed", typeof(bool)));
            gridControl.Columns["Fixed"].CanBeSorted = true;
            gridControl.Columns["Fixed"].Visible = false;
            gridControl.Columns["Fixed"].Title = "Fixed";
            gridControl.Columns["Fixed"].Width = 50;
            gridControl.Columns.Add(new Column("FullDisplayName", typeof(string)));
            gridControl.Columns["FullDisplayName"].CanBeSorted = false;
            gridControl.Columns["FullDisplayName"].VisibleIndex = 1;
            gridControl.Columns["FullDisplayName"].Title = m_rm.GetString("Name");
            gridControl.Columns["FullDisplayName"].Width = 135;
            gridControl.Columns["FullDisplayName"].ReadOnly = true;
            gridControl.Columns.Add(new Column("DisplayName", typeof(string)));
            gridControl.Columns["DisplayName"].CanBeSorted = false;
            gridControl.Columns["DisplayName"].VisibleIndex = 2;
            gridControl.Columns["DisplayName"].Title = m_rm.GetString("Abbr_Name");
            gridControl.Columns["DisplayName"].Width = 120;
            gridControl.Columns["DisplayName"].ReadOnly = true;

            return gridControl;
      }

      /// <summary>
      /// XceedGridMonitorState must already be set, because BindData reads it right after the grid
      /// is created.
      /// </summary>
      private void Properties_ColumnOrder_Load(object sender, EventArgs e)
      {
         // The buttons' own click handlers are hooked in InitializeComponent, so they get only
         // ControlIsDirty here. Each menu item gets its handler plus ControlIsDirty.
         MoveColumnDown.Click += ControlIsDirty;
         MoveColumnUp.Click += ControlIsDirty;
         itemFreeze.Click += ControlIsDirty; 
         itemFreeze.Click += itemFreeze_Click;
         itemHide.Click += itemHide_Click;
         itemHide.Click += ControlIsDirty;
         itemUnfreeze.Click += itemUnfreeze_Click;
         itemUnfreeze.Click += ControlIsDirty;
         itemShow.Click += itemShow_Click;
         itemShow.Click += ControlIsDirty;

         // The grid exists only from this point, so BindData and every handler that touches m_grid
         // must not run before Load.
         m_grid = SetupGrid();
         m_grid.Dock = DockStyle.Fill;
         pnlGridPlaceHolder.Controls.Add(m_grid);

         BindData();
      }

      /// <summary>
      /// Rebuilds every row from ColumnStates. Each key that is not skipped gets a full and an
      /// abbreviated name, the items are sorted and grouped, and keys in ExcludedColumns are left
      /// out of the grid.
      /// </summary>
      private void BindData()
      {
         m_items = null;
         // The array is sized to every key, so the keys skipped below leave null slots after the
         // filled ones.
         m_items = new ColumnItem[XceedGridMonitorState.ColumnStates.Keys.Count];
         var arrayIndex = 0;

         foreach (string key in XceedGridMonitorState.ColumnStates.Keys)
         {
            // These keys never get a row, so their order and visibility cannot be edited here.
            if (key != "ExternalHandleDuration" && key != "AgentStateTalkDuration" &&
                key != "AgentStateIdleDuration" && key != "ExternalInboundCount" &&
                key != "ExternalOutboundCount" && key != "EventStartedAt")
            {
               string abbrName = null;
               string fullName = null;

               // Both spellings match. A controller of a type not tested below leaves both names
               // null, so the fallback after these cases shows the raw key.
               if ((key == "PKey" || key == "Pkey"))
               {
                  if (DeviceControlMonitorController is QueueNowMonitorController)
                  {
                     fullName = Columnnames.PkeyQueueNowFullName;
                     abbrName = Columnnames.PkeyQueueNowAbbreviatedName;
                  }
                  else if (DeviceControlMonitorController is QueueGroupNowMonitorController)
                  {
                     fullName = Columnnames.PkeyQueueGroupFullName;
                     abbrName = Columnnames.PkeyQueueGroupAbbreviatedName;
                  }
                  else if(DeviceControlMonitorController is AgentShiftMonitorController)
                  {
                     fullName = Columnnames.AgentShiftFullName;
                     abbrName = Columnnames.Name_Header;
                  }
                  else if (DeviceControlMonitorController == null)
                  {
                     // Only the abbreviation is set here, so the fallback below copies it to the
                     // full name.
                     abbrName = m_columnRM.GetString("Pkey_EmployeeAdherence");
                  }
               }
               else if (key=="HandlePercent" && DeviceControlMonitorController is QueuePeriodMonitorController)
               {
                     fullName = Columnnames.HandledPercentageFullName;
                     abbrName = Columnnames.HandledPercentageAbbreviatedName;
               }
               else
               {
                  // The cases are checked in order and the first match on key and type wins. The
                  // mapping table and the resource lookup are used only when no case matches.
                  if (key == "Name" && ((DeviceControlMonitorController is QueueGroupNowMonitorController) ||
                                        (DeviceControlMonitorController is QueueNowMonitorController)))
                  {
                     fullName = m_columnRM.GetString("Name_QueueGroup_Full");
                     abbrName = Columnnames.Name_Header;
                  }
                  else if (key == "Reporting" && XceedGridMonitorState is ExtensionNowMonitorState)
                  {
                     fullName = Columnnames.QueueReporting;
                     abbrName = Columnnames.QueueReporting;
                  }
                  else if (key == "State" && XceedGridMonitorState is ExtensionNowMonitorState)
                  {
                     fullName = Columnnames.ExtensionState_Full;
                     abbrName = Columnnames.ExtensionState;
                  }
                  else if (key == "Name" && XceedGridMonitorState is PortState)
                  {
                     fullName = m_columnRM.GetString("Name_Port_Full");
                     abbrName = fullName;
                  }
                  else if (key == "Dialable" && XceedGridMonitorState is VisualQState)
                  {
                     fullName = abbrName = Columnnames.AniContactIdFullName;
                  }
                  else if (key == "Name" && XceedGridMonitorState is VisualQState)
                  {
                     fullName = abbrName = Columnnames.ContactName;
                  }
                  else if (key == "QueueDialable" && XceedGridMonitorState is VisualQState)
                  {
                     fullName = abbrName = Columnnames.QueueDialable1;
                  }
                  else if (key == "DNISNumber" && XceedGridMonitorState is VisualQState)
                  {
                     fullName = abbrName = Columnnames.ToAddress;
                  }
                  else if (key == "DNISName" && XceedGridMonitorState is VisualQState)
                  {
                     fullName = abbrName = Columnnames.ToName;
                  }
                  else if (key == "CollectedDigits" && XceedGridMonitorState is VisualQState)
                  {
                     fullName = abbrName = Columnnames.Subject;
                  }
                  else if (key == "QueueName" && XceedGridMonitorState is VisualQState)
                  {
                     fullName = abbrName = Columnnames.QueueName1;
                  }
                  else if (key == "QueueDialable" && XceedGridMonitorState is VisualQState)
                  {
                     fullName = abbrName = Columnnames.QueueDialable1;
                  }
                  else if (key == "QueueReporting" && XceedGridMonitorState is VisualQState)
                  {
                     fullName = abbrName = Columnnames.QueueReporting1;
                  }
                  else if (key == "LoggedInNotPresentDuration" && XceedGridMonitorState is ExtensionNowMonitorState)
                  {
                     fullName = abbrName = Columnnames.NotPresentTime;
                  }
                  else if (key == "UnavailablePercent" && XceedGridMonitorState is ExtensionNowMonitorState)
                  {
                     fullName = jaltaRen.WinForm_Applications.ClientShell.Properties.Resources.UnavailablePercent_Full;
                     abbrName = jaltaRen.WinForm_Applications.ClientShell.Properties.Resources.UnavailablePercent;
                  }
                  else if (key == "CallsPerHour" && XceedGridMonitorState is ExtensionNowMonitorState)
                  {
                     fullName = Columnnames.CallsPerHour;
                     abbrName = Columnnames.CallsPerHour;
                  }
                  else if (key == "LoggedInNotPresent" && XceedGridMonitorState is QueueNowMonitorState)
                  {
                     fullName = abbrName = jaltaRen.WinForm_Applications.ClientShell.Properties.Resources.MembersNotPresent;
                  }
                  else if (key == "HoldACDDuration" && XceedGridMonitorState is ExtensionNowMonitorState)
                  {
                     fullName = abbrName = jaltaRen.WinForm_Applications.ClientShell.Properties.Resources.ACDHoldTime;
                  }
                  else if (key == "Port" && XceedGridMonitorState is CallbackGlobalState)
                  {
                     // The title is Endpoint or Port depending on the current identity's
                     // IsLicensedForSIPCC flag, which is read on every bind.
                     var bIsLicensedForSipcc =
                        ((Identity) WinForm_Applications.ClientShell.Configuration.App.GetIdentity()).LicenseInfo.IsLicensedForSIPCC;
                     var columnDisplayName = bIsLicensedForSipcc ? Columnnames.Endpoint : Columnnames.Port;
                     abbrName = columnDisplayName;
                     fullName = columnDisplayName;
                  }
                  else if (mColumnNameMappingTable.ContainsKey(key))
                  {
                     var colNames = mColumnNameMappingTable[key];
                     fullName = colNames.First;
                     abbrName = colNames.Second;
                  }
                  else
                  {
                     // Either lookup can return null. For example, a key with only a short
                     // resource entry gets a null full name, which the fallback fills from the
                     // short one.
                     fullName = m_columnRM.GetString(key + "_Full");
                     abbrName = m_columnRM.GetString(key);
                  }
               }

               // With no names at all the key itself is shown, and a single known name fills both
               // columns. A key Foo with no resource entries appears as Foo in both name columns.
               if (fullName == null && abbrName == null)
               {
                  abbrName = key;
                  fullName = key;
               }
               else if (fullName == null)
               {
                  fullName = abbrName;
               }
               else if (abbrName == null)
               {
                  abbrName = fullName;
               }

               // Visibility, fixed flag and index come from the stored state, so the grid opens on
               // the saved layout.
               var theColumnStateInfo = (ColumnStateInfo) XceedGridMonitorState.ColumnStates[key];
               m_items[arrayIndex] = new ColumnItem(abbrName,
                                                    key,
                                                    fullName,
                                                    theColumnStateInfo.IsVisible,
                                                    theColumnStateInfo.IsSticky,
                                                    theColumnStateInfo.ColumnIndex);
               arrayIndex++;
            }
         }
         // The sort uses ColumnItem's own comparison of the values passed above. The grouping
         // loops keep this sorted order within each group.
         Array.Sort(m_items);

         // Clearing first makes a rebind replace the rows instead of appending to them.
         m_grid.DataRows.Clear();
         m_grid.Update();

         m_grid.BeginInit();
         var orderedColumns = new ArrayList();
         
         // The same three-way grouping as Save, so binding and saving agree on where fixed,
         // visible and hidden rows go.
         foreach (var item in m_items)
         {
            if (item != null && item.Fixed)
            {
               orderedColumns.Add(item);
            }
         }
         foreach (var item in m_items)
         {
            if (item != null && !item.Fixed && item.Visible)
            {
               orderedColumns.Add(item);
            }
         }
         foreach (var item in m_items)
         {
            if (item != null && !item.Visible)
            {
               orderedColumns.Add(item);
            }
         }
         // Entries are compared with FieldName, which is the state key.
         var colControl = new ArrayList(ExcludedColumns);
         foreach (ColumnItem item in orderedColumns)
         {
            if (item != null && !colControl.Contains(item.FieldName))
            {
               // Rows are read-only. Changes come only through the Visible cell click, which
               // toggles through ToggleIsVisible and raises ControlIsDirty, and through the button
               // and menu handlers.
               DataRow rowX = m_grid.DataRows.AddNew();
               rowX.ReadOnly = true;
               rowX.Cells["FieldName"].Value = item.FieldName;
               rowX.Cells["Visible"].Value = item.Visible;
               rowX.Cells["Visible"].Click += ToggleIsVisible;
               rowX.Cells["Visible"].Click += ControlIsDirty;
               rowX.Cells["FullDisplayName"].Value = item.FullDisplayName;
               rowX.Cells["DisplayName"].Value = item.DisplayName;
               rowX.Cells["Fixed"].Value = item.Fixed;
               // Gainsboro marks fixed rows and White the rest; every handler that changes Fixed
               // repaints the row the same way.
               rowX.BackColor = item.Fixed ? Color.Gainsboro : Color.White;
               rowX.EndEdit();
               foreach (DataCell cell in rowX.Cells)
               {
                  // Right-clicks on a cell also open the menu.
                  cell.MouseDown += grid_MouseDown;
               }
            }
         }
      m_grid.EndInit();
   }

      /// <summary>
      /// Opens the Hide/Show/Fix/Unfix menu on a right-click. Control.MousePosition is in screen
      /// coordinates, so it is converted to grid client coordinates for the popup. The items then
      /// act on m_grid.SelectedRows[0].
      /// </summary>
      private void grid_MouseDown(object sender, MouseEventArgs e)
      {
         if (e.Button == MouseButtons.Right)
         {
            var point = new Point
            {
               X = MousePosition.X,
               Y = MousePosition.Y
            };

            popupMenu1.Show(m_grid, m_grid.PointToClient(point));
         }
      }

      /// <summary>
      /// Swaps the names, FieldName and Visible values of two rows, so the content moves while the
      /// grid rows stay in place. Fixed does not travel with the content: both rows end fixed only
      /// if both were fixed. Swapping a fixed row with an unfixed one therefore unfixes both.
      /// dataRow1 ends selected and dataRow2 not, and the move handlers then reset the selection.
      /// </summary>
      private static void Swap(DataRow dataRow1, DataRow dataRow2)
      {
         // Stash dest row with current dest
         var bVisible = (bool) dataRow1.Cells["Visible"].Value;
         var bFixed = (bool) dataRow1.Cells["Fixed"].Value &&
                      (bool) dataRow2.Cells["Fixed"].Value;
         var oldDisplayName = (string)dataRow1.Cells["DisplayName"].Value;
         var oldFieldName = (string)dataRow1.Cells["FieldName"].Value;
         var fullDisplayName = (string)dataRow1.Cells["FullDisplayName"].Value;
         dataRow1.BackColor = bFixed ? Color.Gainsboro : Color.White;
         dataRow1.Cells["Fixed"].Value = bFixed;
         dataRow1.Cells["Visible"].Value = dataRow2.Cells["Visible"].Value;
         dataRow1.Cells["DisplayName"].Value = dataRow2.Cells["DisplayName"].Value;
         dataRow1.Cells["FieldName"].Value = dataRow2.Cells["FieldName"].Value;
         dataRow1.Cells["FullDisplayName"].Value = dataRow2.Cells["FullDisplayName"].Value;
         dataRow1.IsSelected = true;
         dataRow2.BackColor = bFixed ? Color.Gainsboro : Color.White;
         dataRow2.Cells["Visible"].Value = bVisible;
         dataRow2.Cells["Fixed"].Value = bFixed;
         dataRow2.Cells["DisplayName"].Value = oldDisplayName;
         dataRow2.Cells["FieldName"].Value = oldFieldName;
         dataRow2.Cells["FullDisplayName"].Value = fullDisplayName;
         dataRow2.IsSelected = false;
      }

      #region Button Handlers

      /// <summary>
      /// Runs on a Visible cell click and acts on the selected row. With one visible row that is
      /// also selected, it returns without change, yet ControlIsDirty, attached separately, is
      /// still raised. Any toggle, including showing a row, also unfixes it.
      /// </summary>
      private void ToggleIsVisible(object sender, EventArgs e)
      {
         if (GetVisibleColumnCount() == 1 && (bool) ((DataRow) m_grid.SelectedRows[0]).Cells["Visible"].Value)
         {
            return;
         }

         IsDirty = true;
         ((DataRow) m_grid.SelectedRows[0]).Cells["Visible"].Value =
            !(bool) ((DataRow) m_grid.SelectedRows[0]).Cells["Visible"].Value;
         ((DataRow) m_grid.SelectedRows[0]).BackColor = Color.White;
         ((DataRow) m_grid.SelectedRows[0]).Cells["Fixed"].Value = false;
      }

      /// <summary>
      /// Moves the selected row's content up one place by swapping it with the row above. A fixed
      /// row moves unless it is row 0. An unfixed row moves only if the row above lies outside the
      /// fixed block: with two fixed rows, an unfixed row at index 2 stays, and one at index 3
      /// moves to 2.
      /// </summary>
      private void MoveColumnUp_Click(object sender, EventArgs e)
      {
         IsDirty = true;
         var newSelectedRowIndex = 0;
         for (var i = 0; i < m_grid.DataRows.Count; i++)
         {
            if (m_grid.DataRows[i].IsSelected)
            {
               var bIsSticky = (bool) m_grid.DataRows[i].Cells["Fixed"].Value;
               if (bIsSticky)
               {
                  if (i > 0)
                  {
                     // sticky is special --> don't go below other stickies
                     newSelectedRowIndex = i;
                     Swap(m_grid.DataRows[i], m_grid.DataRows[i - 1]);
                     break;
                  }
                  return;
               }
               if (i > GetFixedColumnCount())
               {
                  newSelectedRowIndex = i;
                  Swap(m_grid.DataRows[i], m_grid.DataRows[i - 1]);
                  break;
               }
                  return;
            }
         }

         // Every successful move sets an index of at least 1, so zero here means no row was
         // selected.
         if (newSelectedRowIndex == 0)
         {
            return;
         }
         // Scrolls the view up one row, clamped at the first row. Selection goes to the row above,
         // which now holds the moved content.
         var newFirstRowIndex = m_grid.FirstVisibleRow.Index - 1;
         if (newFirstRowIndex < 0)
         {
            newFirstRowIndex = 0;
         }
         UnSelectAll();
         m_grid.DataRows[newSelectedRowIndex - 1].IsSelected = true;
         m_grid.FirstVisibleRow = m_grid.DataRows[newFirstRowIndex];
      }

      /// <summary>
      /// Moves the selected row's content down one place, and the last row stays put. This
      /// direction has no fixed-block rule, so moving a fixed row onto an unfixed one unfixes both
      /// through Swap.
      /// </summary>
      private void MoveColumnDown_Click(object sender, EventArgs e)
      {
         IsDirty = true;
         var newSelectedRowIndex = 0;
         for (var i = 0; i < m_grid.DataRows.Count; i++)
         {
            if (m_grid.DataRows[i].IsSelected)
            {
               if (i < m_grid.DataRows.Count - 1)
               {
                  newSelectedRowIndex = i;
                  Swap(m_grid.DataRows[i], m_grid.DataRows[i + 1]);
                  break;
               }
                  return;
            }
         }

         // Scrolls the view down one row and selects the row below, which now holds the moved
         // content.
         var newFirstRowIndex = m_grid.FirstVisibleRow.Index + 1;
         if (newFirstRowIndex < 0)
         {
            newFirstRowIndex = 0;
         }
         UnSelectAll();
         m_grid.DataRows[newSelectedRowIndex + 1].IsSelected = true;
         m_grid.FirstVisibleRow = m_grid.DataRows[newFirstRowIndex];
      }

      /// <summary>
      /// Fixing also makes the row visible, so fixed rows never fall into Save's hidden group. The
      /// row is not moved; it joins the fixed block at the top only after Save rebinds.
      /// </summary>
      private void itemFreeze_Click(object sender, EventArgs e)
      {
         IsDirty = true;
         ((DataRow) m_grid.SelectedRows[0]).Cells["Visible"].Value = true;
         ((DataRow) m_grid.SelectedRows[0]).Cells["Fixed"].Value = true;
         ((DataRow) m_grid.SelectedRows[0]).BackColor = Color.Gainsboro;
      }

      /// <summary>
      /// Clears only the fixed flag; the row keeps its place and its visibility.
      /// </summary>
      private void itemUnfreeze_Click(object sender, EventArgs e)
      {
         IsDirty = true;
         ((DataRow) m_grid.SelectedRows[0]).Cells["Fixed"].Value = false;
         ((DataRow) m_grid.SelectedRows[0]).BackColor = Color.White;
      }

      /// <summary>
      /// Hiding also unfixes the row, so a hidden row never lands in Save's fixed group.
      /// </summary>
      private void itemHide_Click(object sender, EventArgs e)
      {
         // Like the Visible cell click, the Hide item stops at one visible column.
         if (GetVisibleColumnCount() > 1)
         {
            IsDirty = true;
            ((DataRow) m_grid.SelectedRows[0]).Cells["Visible"].Value = false;
            ((DataRow) m_grid.SelectedRows[0]).Cells["Fixed"].Value = false;
            ((DataRow) m_grid.SelectedRows[0]).BackColor = Color.White;
         }
      }

      /// <summary>
      /// Showing a row always unfixes it; Fix must be chosen afterwards to pin it.
      /// </summary>
      private void itemShow_Click(object sender, EventArgs e)
      {
         IsDirty = true;
         ((DataRow) m_grid.SelectedRows[0]).Cells["Visible"].Value = true;
         ((DataRow) m_grid.SelectedRows[0]).Cells["Fixed"].Value = false;
         ((DataRow) m_grid.SelectedRows[0]).BackColor = Color.White;
      }

      #endregion Button Handlers


      #region Workspace Control

      /// <summary>
      /// The title comes from the Strings resources, and the setter discards any assigned value.
      /// </summary>
      public String ControlName
      {
         get { return Strings.ColOrderControlTitle; }
         set { }
      }

      /// <summary>
      /// Setting this raises nothing. In the code shown, ControlIsDirty is raised only through the
      /// handlers attached in Load and BindData.
      /// </summary>
      public bool IsDirty
      {
         get { return isDirty; }
         set { isDirty = value; }
      }

      #endregion

      #region Component Designer generated code

      /// <summary>
      /// Required method for Designer support - do not modify 
      /// the contents of this method with the code editor.
      /// </summary>
      private void InitializeComponent()
      {
         components = new Container();
         ComponentResourceManager resources = new ComponentResourceManager(typeof (Properties_ColumnOrder));
         MoveColumnDown = new Button();
         itemUnfreeze = new BarItem();
         MoveColumnUp = new Button();
         popupMenu1 = new PopupMenu(components);
         parentBarItem2 = new ParentBarItem();
         itemHide = new BarItem();
         itemShow = new BarItem();
         itemFreeze = new BarItem();
         pnlGridPlaceHolder = new Panel();
         SuspendLayout();
         // 
         // MoveColumnDown
         // 
         resources.ApplyResources(MoveColumnDown, "MoveColumnDown");
         MoveColumnDown.Name = "MoveColumnDown";
         MoveColumnDown.Click += MoveColumnDown_Click;
         // 
         // itemUnfreeze
         // 
         itemUnfreeze.CategoryIndex = -1;
         itemUnfreeze.ID = "&Unfix";
         itemUnfreeze.ShortcutText = string.Concat(Columnnames.HandlePercent);
         resources.ApplyResources(itemUnfreeze, "itemUnfreeze");
         // 
         // MoveColumnUp
         // 
         resources.ApplyResources(MoveColumnUp, "MoveColumnUp");
         MoveColumnUp.Name = "MoveColumnUp";
         MoveColumnUp.Click += MoveColumnUp_Click;
         // 
         // popupMenu1
         // 
         popupMenu1.ParentBarItem = parentBarItem2;
         parentBarItem2.CategoryIndex = -1;
         parentBarItem2.ID = Columnnames.HandlePercent;
         parentBarItem2.Items.AddRange(new[]
                                          {
                                             itemHide,
                                             itemShow,
                                             itemFreeze,
                                             itemUnfreeze
                                          });
         parentBarItem2.SeparatorIndices.AddRange(new[]
                                                     {
                                                        (int) resources.GetObject("parentBarItem2.SeparatorIndices")
                                                     });
         parentBarItem2.ShortcutText = string.Concat(Columnnames.HandlePercent);
         // 
         // itemHide
         // 
         itemHide.CategoryIndex = -1;
         itemHide.ID = "Hide";
         itemHide.ShortcutText = string.Concat(Columnnames.HandlePercent);
         resources.ApplyResources(itemHide, "itemHide");
         // 
         // itemShow
         // 
         itemShow.CategoryIndex = -1;
         itemShow.ID = "&Show";
         itemShow.ShortcutText = string.Concat(Columnnames.HandlePercent);
         resources.ApplyResources(itemShow, "itemShow");
         // 
         // itemFreeze
         // 
         itemFreeze.CategoryIndex = -1;
         itemFreeze.ID = "&Fix";
         itemFreeze.ShortcutText = string.Concat(Columnnames.HandlePercent);
         resources.ApplyResources(itemFreeze, "itemFreeze");
         // 
         // pnlGridPlaceHolder
         // 
         resources.ApplyResources(pnlGridPlaceHolder, "pnlGridPlaceHolder");
         pnlGridPlaceHolder.Name = "pnlGridPlaceHolder";
         // 
         // Properties_ColumnOrder
         // 
         Controls.Add(MoveColumnUp);
         Controls.Add(pnlGridPlaceHolder);
         Controls.Add(MoveColumnDown);
         Name = "Properties_ColumnOrder";
         resources.ApplyResources(this, "$this");
         Load += Properties_ColumnOrder_Load;
         ResumeLayout(false);
      }

      #endregion
   }
}
