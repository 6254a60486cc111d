/*
 * Tabbed drop-down control that lets the user pick a value of type O. Each tab holds either a
 * caller-supplied value control or a paged, filterable grid built here from an entity collection.
 * Each tab is paired with a reader (Func<Control, O>) that pulls a value out of its control and a
 * writer (Action<Control, O>) that pushes one in. Setting Value writes it into every tab's control
 * and uses the infoValueMatch function to switch to the matching tab. Pressing OK, pressing Enter
 * in a plain control or double-clicking a grid row reads that tab's value into m_Value and raises
 * FireAddedEvent.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Csla;
using Csla.Core;
using YourSiteExplorer;
using YourSiteExplorer.Properties;
using jaltaRen.CustomControls;
using jaltaRen.Configuration.BusinessObjects;
using Syncfusion.Windows.Forms.Tools;
using Syncfusion.Windows.Forms;
using Syncfusion.Windows.Forms.Grid.Grouping;
using Syncfusion.Windows.Forms.Grid;
using jaltaRen.Framework.Common.Utils;
using System.Data;

namespace YourSiteExplorer.NestedDesignerHost
{
    using Resources = YourSiteExplorer.Properties.Resources;

    public class CUCObjectSelector<O> : CellUserControl
    {
        /// <summary>
        /// Rows shown per page in every generated grid.
        /// </summary>
        private static int s_PageSize = 50;
        
        private O m_Value;
        public O Value
        {
            get
            {
                return m_Value;
            }
            set
            {
                m_Value = value;
                // Grids cannot take a value before their GridReady event, so a grid that is not
                // ready is skipped here; gfpl_GridReady pushes the stored m_Value into it later.
                foreach(string valueSelectorKey in d_ValueSelectorInfo.Keys)
                {
                    if (d_ValueSelectorInfo[valueSelectorKey].Item1 is GroupingFilteredPagedList)
                    {
                        if (d_GFPL_GridReady[valueSelectorKey])
                        {
                            d_ValueSelectorInfo[valueSelectorKey].Item3(d_ValueSelectorInfo[valueSelectorKey].Item1, m_Value);
                        }
                    }
                    else
                    {
                        d_ValueSelectorInfo[valueSelectorKey].Item3(d_ValueSelectorInfo[valueSelectorKey].Item1, m_Value);
                    }
                }
                // infoValueMatch maps the value to a tab key; a null or unknown key leaves the
                // current tab selected.
                string m_tabName = f_InfoValueMatch(value);
                if (m_tabName != null && d_ValueSelectorInfo.ContainsKey(m_tabName))
                {
                    m_TabControl.SelectedIndex = d_TabLookup[m_tabName];
                }
            }
        }

        /// <summary>
        /// Ready flags, keyed by tab key, exist only for generated grids; they start false and are
        /// set in gfpl_GridReady.
        /// </summary>
        private Dictionary<string, bool> d_GFPL_GridReady = new Dictionary<string,bool>();

        private TabControlAdv m_TabControl;

        /// <summary>
        /// Tab key to (control shown on the tab, reader returning the value from that control,
        /// writer pushing a value into it); both constructor inputs are merged into this one map.
        /// </summary>
        private Dictionary<string, Tuple<
            Control, 
            Func<Control, O>, 
            Action<Control, O>
            >> d_ValueSelectorInfo;
        private Func<O, string> f_InfoValueMatch;


        private Size m_prefSize;
        public Size DropDownSizePreferred
        {
            get
            {
                return m_prefSize;
            }
        }

        /// <summary>
        /// Tab key to its index in m_TabControl.TabPages, used to select a tab by key.
        /// </summary>
        private Dictionary<string,int> d_TabLookup;

        #region Constructor/Generation
        public CUCObjectSelector(
            Dictionary<string,
            Tuple<Control,
                Func<Control, O>,
                Action<Control, O>>> valueSelectorInfo,
            Dictionary<string,
            Tuple<IEntityCollection,
                List<WhereInfo>,
                List<Csla.Core.IPropertyInfo>,
                Func<Control, O>,
                Action<Control, O>>> entitySelectorInfo,
            Func<O, string> infoValueMatch)
        {
            d_ValueSelectorInfo = new Dictionary<string, Tuple<Control, Func<Control, O>, Action<Control, O>>>();
            f_InfoValueMatch = infoValueMatch;
            this.m_TabControl = new TabControlAdv()
            {
                Dock = DockStyle.Fill,
                ThemesEnabled = true,
                TabStyle = typeof(TabRendererOffice2007),
            };

            // Dictionary.Add throws if a key appears in both valueSelectorInfo and
            // entitySelectorInfo, so tab keys must be unique across the two.
            foreach (string key in valueSelectorInfo.Keys)
            {
                d_ValueSelectorInfo.Add(key, valueSelectorInfo[key]);
            }

            foreach (string key in entitySelectorInfo.Keys)
            {
                // Entity entries are turned into the same shape as value entries by replacing the
                // collection, filters and columns with a generated grid; their reader and writer
                // are kept.
                d_ValueSelectorInfo.Add(key, new Tuple<Control, Func<Control, O>, Action<Control, O>>(
                    GenerateGroupingFilteredPagedList(entitySelectorInfo[key].Item1, entitySelectorInfo[key].Item2, entitySelectorInfo[key].Item3, key),
                    entitySelectorInfo[key].Item4,
                    entitySelectorInfo[key].Item5));
            }

            this.Controls.Add(m_TabControl);
            d_TabLookup = new Dictionary<string, int>();
            foreach (string key in d_ValueSelectorInfo.Keys)
            {
                m_TabControl.TabPages.Add(GenerateTabPage(key, d_ValueSelectorInfo[key].Item1));
                // Each page is appended, so its index is Count - 1 right after the add.
                d_TabLookup.Add(key, m_TabControl.TabPages.Count - 1);
            }

            // The control starts at 300 by 300, the same size reported by DropDownSizePreferred.
            int preferredWidth = 300;
            m_prefSize = new Size(preferredWidth, 300);
            this.Size = m_prefSize;
        }

        /// <summary>
        /// The key is stored in the Tag of the value control, the OK button and the tab page, and
        /// the event handlers read it back from there. A grid fills the page. Any other control is
        /// docked at the top and submits on Enter.
        /// </summary>
        private TabPageAdv GenerateTabPage(string key, Control valueControl)
        {
            TabPageAdv tab = new TabPageAdv(key);
            if (valueControl is GroupingFilteredPagedList)
            {
                valueControl.Dock = DockStyle.Fill;
                valueControl.Visible = true;
            }
            else
            {
                valueControl.Dock = DockStyle.Top;
                valueControl.KeyPress += control_SubmitValue;
            }
            valueControl.Tag = key;
            tab.Controls.Add(valueControl);
            tab.Controls.Add(GenerateButton_OK(key));
            tab.Tag = key;
            return tab;
        }

        /// <summary>
        /// The OK button sits at the bottom of the tab, carries DialogResult.OK and submits that
        /// tab's value when clicked.
        /// </summary>
        private ButtonAdv GenerateButton_OK(object key)
        {
            ButtonAdv btnOK = new ButtonAdv()
            {
                Dock = DockStyle.Bottom,
                Tag = key,
                UseVisualStyle = true,
                Appearance = Syncfusion.Windows.Forms.ButtonAppearance.Metro,
                Text = Resources.OK,
                DialogResult = DialogResult.OK,
            };
            btnOK.Click += btnOK_Click;
            return btnOK;
        }

        #region GroupingFilteredPagedList

        /// <summary>
        /// Builds a read-only grid with check boxes and single selection. It gets one column per
        /// child property of the collection that also appears in columnInfo. Columns follow the
        /// order of GetAllChildPropertyInfos, not of columnInfo, and each header is the resource
        /// string named by the property key. The grid is registered as not ready under key.
        /// </summary>
        private GroupingFilteredPagedList GenerateGroupingFilteredPagedList(
            IEntityCollection collection,
            List<WhereInfo> preFilters,
            List<Csla.Core.IPropertyInfo> columnInfo,
            string key)
        {
            GroupingFilteredPagedList gfpl = new GroupingFilteredPagedList();

            IDictionary<string, Csla.Core.IPropertyInfo> props = collection.GetAllChildPropertyInfos();
            foreach (var childProp in props)
            {
                if (columnInfo.Contains(childProp.Value))
                {
                    GridColumnDescriptor column = new GridColumnDescriptor
                    {
                        MappingName = childProp.Key,
                        Name = childProp.Key,
                        HeaderText = Resources.ResourceManager.GetString(childProp.Key),
                        ReadOnly = true,
                    };
                    // Cells are disabled, so the grid is only for picking rows, never for editing
                    // them.
                    column.Appearance.AnyRecordFieldCell.Enabled = false;
                    gfpl.TableDescriptor.Columns.Add(column);
                    // Every shown column can also be filtered on.
                    gfpl.GroupingFilteredList.GridColumnDescriptorsToFilterOn.Add(column);
                }
            }
            gfpl.AllowMultiSelect = false;
            gfpl.PageSize = s_PageSize;
            gfpl.ShowFilterByBarInPagingControl = false;
            gfpl.ShowCheckBoxes = true;
            gfpl.SynchronizeSelectedAndCheckedRecords = true;
            gfpl.GroupingFilteredList.ShowEditButton = false;
            gfpl.GroupingFilteredList.EnableEditButton = false;
            gfpl.GroupingFilteredList.ShowAddButton = false;
            gfpl.GroupingFilteredList.ColumnAutoSize = true;
            // columnInfo must hold at least one entry, because First() throws on an empty list; an
            // empty FieldName falls back to sorting by "Name".
            string sortByColumn = columnInfo.First().FieldName;
            if (string.IsNullOrEmpty(sortByColumn))
            {
                sortByColumn = "Name";
            }
            gfpl.SortByColumnName = sortByColumn;
            gfpl.HeaderVisible = false;
            d_GFPL_GridReady.Add(key, false);
                    
            // The collection is cleared and then narrowed with preFilters; the result becomes the
            // grid's data source.
            collection.Clear();
            collection = collection.Where(preFilters);
            gfpl.DataSource = collection;

            // The grid submits on a cell double-click; see gfpl_SubmitValue for how the tab key is
            // found.
            gfpl.GroupingFilteredList.Grid.TableControl.CellDoubleClick += gfpl_SubmitValue;
            gfpl.GridReady += gfpl_GridReady;
            gfpl.Tag = key;

            return gfpl;
        }

        /// <summary>
        /// Runs once the grid can accept a value: it writes the current m_Value into the grid and
        /// marks it ready, so later Value sets write to it directly.
        /// </summary>
        private void gfpl_GridReady(object aSender)
        {
            string key = (aSender as GroupingFilteredPagedList).Tag.ToString();
            d_ValueSelectorInfo[key].Item3(d_ValueSelectorInfo[key].Item1, m_Value);
            d_GFPL_GridReady[key] = true;
        }
        #endregion

        #endregion

        #region Events
        private void btnOK_Click(object sender, EventArgs e)
        {
            OnValueSelected((sender as ButtonAdv).Tag.ToString());
        }
        /// <summary>
        /// '\r' is the KeyChar of the Enter key, so only Enter submits the plain control's value.
        /// </summary>
        private void control_SubmitValue(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == '\r')
            {
                OnValueSelected((sender as Control).Tag.ToString());
            }
        }
        /// <summary>
        /// The sender here is the grid's inner table control, which carries no key, so the key
        /// comes from the selected tab's Tag.
        /// </summary>
        private void gfpl_SubmitValue(object sender, EventArgs e)
        {
            OnValueSelected(m_TabControl.SelectedTab.Tag.ToString());
        }

        /// <summary>
        /// The value is read through the tab's reader and stored in the field, not through the
        /// Value setter, so other tabs are not rewritten. Unknown keys are ignored and raise no
        /// event.
        /// </summary>
        private void OnValueSelected(string tabKey)
        {
            if (d_ValueSelectorInfo.ContainsKey(tabKey))
            {
                this.m_Value = d_ValueSelectorInfo[tabKey].Item2(d_ValueSelectorInfo[tabKey].Item1);
                FireAddedEvent(this, new EventArgs());
            }
        }

        #endregion
    }
}
