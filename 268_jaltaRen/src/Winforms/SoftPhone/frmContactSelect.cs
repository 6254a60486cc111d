/*
 * Shows a borderless popup, owned by the main form, for choosing a number to dial from four tabs:
 * a dial pad, recent calls, imported contacts (each with a collapsed detail grid of extra numbers)
 * and speed-call entries. The constructor binds the contact grids to the importer's dataset and
 * copies the speed-call table into a local config dataset. It fills the recent-calls grid by
 * parsing pipe-separated strings and loads a minimum-digit and prefix dialing rule for the current
 * node. After DoDial fires, callers read SelectedContact, which cleans the selected row's number.
 * Typing in a find box regroups that grid's rows by a true/false match key and hides the
 * non-matching group.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using jaltaRen.Framework.Common.Logging;
using Xceed.Grid;
using jaltaRen.WinForm_Applications.ClientShell.Configuration;
using DataRow = Xceed.Grid.DataRow;
using GroupBase = Xceed.Grid.GroupBase;
using Row = Xceed.Grid.Row;
using Xceed.Grid.Editors;

namespace jaltaRen.WinForms.SoftPhone {
    public class frmContactSelect : System.Windows.Forms.Form {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private TabControl tabContacts;
        private TabPage dialPadPage;
        private TabPage contactsPage;
        private TabPage speedCallPage;
        private DialPad dialPad1;
        private TableLayoutPanel tableLayoutPanel1;
        private Label label2;
        private TextBox txtContactFind;
        private GridControl contactGrid;
        private DataBoundColumn colEntryID;
        private DataBoundColumn colName;
        private DataBoundColumn colNumber;
        private DataRow dataRowTemplate1;
        private DataCell celldataRowTemplate1EntryID;
        private DataCell celldataRowTemplate1Name;
        private DataCell celldataRowTemplate1Number;
        /// <summary>
        /// One of the two type values for which formatNumber prepends the dialing prefix.
        /// </summary>
        private readonly String c_strFromContacts = "From Contacts";
        private DetailGrid additionalNumbersDetail;
        private DataBoundColumn colEntryID1;
        private DataBoundColumn colNumber2;
        private DataRow dataRowTemplate3;
        private DataCell celldataRowTemplate3EntryID;
        private DataCell celldataRowTemplate3Number;
        private ColumnManagerRow columnManagerRow3;
        private ColumnManagerCell cellcolumnManagerRow3EntryID;
        private ColumnManagerCell cellcolumnManagerRow3Number;
        private GroupByRow groupByRow1;
        private ColumnManagerRow columnManagerRow1;
        private ColumnManagerCell cellcolumnManagerRow1EntryID;
        private ColumnManagerCell cellcolumnManagerRow1Name;
        private ColumnManagerCell cellcolumnManagerRow1Number;
        private GridControl speedCallGrid;
        private DataBoundColumn colPKey;
        private DataBoundColumn colName1;
        private DataBoundColumn colNumber1;
        private DataRow dataRowTemplate2;
        private DataCell celldataRowTemplate2PKey;
        private DataCell celldataRowTemplate2Name;
        private DataCell celldataRowTemplate2Number;
        private GroupByRow groupByRow2;
        private ColumnManagerRow columnManagerRow2;
        private ColumnManagerCell cellcolumnManagerRow2PKey;
        private ColumnManagerCell cellcolumnManagerRow2Name;
        private ColumnManagerCell cellcolumnManagerRow2Number;
        private TableLayoutPanel tableLayoutPanel2;
        private Label label1;
        private TextBox txtSpeedCallFind;
        private SoftPhoneConfigData phoneConfigData;
        private Xceed.Grid.Group group1;
        private GroupManagerRow groupManagerRow1;
        private Xceed.Grid.Group group2;
        private GroupManagerRow groupManagerRow2;
        private ColumnManagerCell cellcolumnManagerRow1EntryID1;
        private DataCell celldataRowTemplate1EntryID1;
        private ColumnManagerCell cellcolumnManagerRow1Name1;
        private DataCell celldataRowTemplate1Name1;
        private ColumnManagerCell cellcolumnManagerRow1Number1;
        private DataCell celldataRowTemplate1Number1;
        private ColumnManagerCell cellcolumnManagerRow1FK_Contacts_AdditionalNumbers1;
        private DataCell celldataRowTemplate1FK_Contacts_AdditionalNumbers1;
        private ColumnManagerCell cellcolumnManagerRow2PKey1;
        private DataCell celldataRowTemplate2PKey1;
        private ColumnManagerCell cellcolumnManagerRow2Name1;
        private DataCell celldataRowTemplate2Name1;
        private ColumnManagerCell cellcolumnManagerRow2Number1;
        private DataCell celldataRowTemplate2Number1;
        private TabPage recentNumberPage;
        private GridControl gridRecentNumbers;
        private Column colName2;
        private DataRow dataRowTemplate4;
        private DataCell celldataRowTemplate4column1;
        private GroupByRow groupByRow3;
        private ColumnManagerRow columnManagerRow4;
        private ColumnManagerCell cellcolumnManagerRow4column1;
        private Column colNumber3;
        private DataCell celldataRowTemplate4column11;
        private ColumnManagerCell cellcolumnManagerRow4column11;
        private Column colType2;
        private DataCell celldataRowTemplate4column12;
        private ColumnManagerCell cellcolumnManagerRow4column12;
        private Column colTime;
        private DataCell celldataRowTemplate4column13;
        private ColumnManagerCell cellcolumnManagerRow4column13;
        private DataBoundColumn colFK_Contacts_AdditionalNumbers;
        private DataCell celldataRowTemplate1FK_Contacts_AdditionalNumbers;
        private DataBoundColumn colName3;
        private DataCell celldataRowTemplate3Name;
        private ColumnManagerCell cellcolumnManagerRow3Name;
        private ColumnManagerCell cellcolumnManagerRow1FK_Contacts_AdditionalNumbers;

        /// <summary>
        /// KeyPress reports the Enter key as a carriage return.
        /// </summary>
        private const char dialPadEnterKey = '\r';
        /// <summary>
        /// Escape arrives in KeyPress as character 0x1B.
        /// </summary>
        private const char dialPadEscapeKey = '\u001B';

        /// <summary>
        /// A value of -1 means no dialing rule was loaded, so formatNumber adds no prefix. It stays
        /// -1 when the rule lookup in the constructor throws.
        /// </summary>
        private readonly int m_minDigits = -1;

        /// <summary>
        /// Prepended by formatNumber when the dialing rule applies. It stays empty if the rule
        /// lookup fails.
        /// </summary>
        private readonly string m_prefixDigits = String.Empty;

        public frmContactSelect(SoftPhoneState state) {
            InitializeComponent();
            // Merges the caller's config into phoneConfigData, which InitializeComponent binds
            // speedCallGrid to through its tblSpeedCall table. AcceptChanges then marks the merged
            // rows as unchanged.
            phoneConfigData.Merge(state.ConfigData);
            phoneConfigData.AcceptChanges();

            contactGrid.DataMember = "Contacts";
            contactGrid.DataSource = state.Importer.Data;

            // The detail grid follows the FK_Contacts_AdditionalNumbers relation of the Contacts
            // table, so each contact row expands into its extra numbers.
            additionalNumbersDetail.DataMember = "Contacts.FK_Contacts_AdditionalNumbers";
            additionalNumbersDetail.DataSource = state.Importer.Data;

            populateRecentNumbersList(state);

            // Runs only when the importer's runtime type exactly equals the type named here. If
            // that type can't be loaded, Type.GetType yields null and the block is skipped. The
            // detail Name column then shows codes "0" to "12" as localized number-type labels.
            if (state.Importer.GetType() == Type.GetType("jaltaRen.Contacts.ABAccessor, OutlookABAccessor")) {
                var comboBox = new GridComboBox {
                    DataSource = getContactNumberTypeList(),
                    DisplayMember = "Value",
                    ValueMember = "Key"
                };
                colName3.CellViewer = comboBox;
                // Asks the grid to refresh its detail grids after the cell viewer change.
                contactGrid.UpdateDetailGrids();
            }
            // Copying TopMost from the owner keeps the popup from sinking below the main form.
            Owner = jaltaRen.WinForm_Applications.ClientShell.Configuration.App.ApplicationContext.MainForm;
            TopMost = Owner.TopMost;
            try {
                // Any exception here, such as a missing entry for this node, is logged at Info
                // level. The rule fields then keep their defaults of -1 and empty, which turns off
                // prefixing.
                KeyValuePair<int, string> nodeInfo = state.GetEnterpriseData().DialingRulesInfo[state.SoftPhoneNode];
                m_minDigits = nodeInfo.Key;
                m_prefixDigits = nodeInfo.Value;
            }
            catch (Exception ex) {
                Logger.Log(Level.Info, "frmContactSelect::ctor {0} {1}", ex.Message, ex.StackTrace);
            }
        }

        /// <summary>
        /// Each entry is read as number|name|direction|time. Entries with fewer than four parts or
        /// an empty number are skipped, and extra parts are ignored. For example,
        /// "200|Desk|1|09:30" becomes a row with number 200, name Desk, the incoming label and time
        /// 09:30.
        /// </summary>
        private void populateRecentNumbersList(SoftPhoneState state) {
            foreach (string recentCall in state.RecentNumbers) {
                string[] recentCallPart = recentCall.Split('|');
                if (recentCallPart.Length >= 4 && recentCallPart[0] != String.Empty) {
                    DataRow newRow = gridRecentNumbers.DataRows.AddNew();
                    newRow.Cells[colNumber3.FieldName].Value = recentCallPart[0];
                    newRow.Cells[colName2.FieldName].Value = recentCallPart[1];
                    // Only "0" maps to outgoing; every other direction value is shown as incoming.
                    // formatNumber later compares this label text to decide on the prefix.
                    newRow.Cells[colType2.FieldName].Value = recentCallPart[2] == "0" ? MyResources.CallDirectionOut : MyResources.CallDirectionIn;
                    newRow.Cells[colTime.FieldName].Value = recentCallPart[3];
                    // Commits the new row to the grid.
                    newRow.EndEdit();
                }
            }
        }

        private static IList<KeyValuePair<string, string>> getContactNumberTypeList() {
           // Keys "0" to "12" are the stored codes and values are localized labels, used as
           // ValueMember and DisplayMember. The capacity of 13 matches the entry count.
           var list = new List<KeyValuePair<string, string>>(13) {
                new KeyValuePair<string, string>("0",MyResources.ContactNumberTypePrimary),
                new KeyValuePair<string, string>("1",MyResources.ContactNumberTypeBusiness),
                new KeyValuePair<string, string>("2",MyResources.ContactNumberTypeBusiness2),
                new KeyValuePair<string, string>("3",MyResources.ContactNumberTypeHome),
                new KeyValuePair<string, string>("4",MyResources.ContactNumberTypeHome2),
                new KeyValuePair<string, string>("5",MyResources.ContactNumberTypeCar),
                new KeyValuePair<string, string>("6",MyResources.ContactNumberTypeMobile),
                new KeyValuePair<string, string>("7",MyResources.ContactNumberTypeOther),
                new KeyValuePair<string, string>("8",MyResources.ContactNumberTypeCallback),
                new KeyValuePair<string, string>("9",MyResources.ContactNumberTypeRadio),
                new KeyValuePair<string, string>("10",MyResources.ContactNumberTypeTelex),
                new KeyValuePair<string, string>("11",MyResources.ContactNumberTypeTTY),
                new KeyValuePair<string, string>("12",MyResources.ContactNumberTypeAssistant)
            };

            return list;
        }

        /// <summary>
        /// Returns an empty string when the dial pad tab is active or the visible grid has no
        /// selection. Only the recent-calls tab passes a real type (its direction label). Contacts
        /// and speed calls pass an empty type.
        /// </summary>
        public string SelectedContact {
            get {
                string strDial = string.Empty;
                if (tabContacts.SelectedTab == contactsPage) {
                    if (contactGrid.SelectedRows.Count > 0) {
                        strDial = formatNumber(((DataRow)contactGrid.SelectedRows[0]).Cells[colNumber.FieldName].Value.ToString(), string.Empty);
                    }
                }
                else if (tabContacts.SelectedTab == speedCallPage) {
                    if (speedCallGrid.SelectedRows.Count > 0) {
                        strDial = formatNumber(((DataRow)speedCallGrid.SelectedRows[0]).Cells[colNumber1.FieldName].Value.ToString(), string.Empty);
                    }
                }
                else if (tabContacts.SelectedTab == recentNumberPage) {
                    if (gridRecentNumbers.SelectedRows.Count > 0) {
                        strDial = formatNumber(((DataRow)gridRecentNumbers.SelectedRows[0]).Cells[colNumber3.FieldName].Value.ToString(), ((DataRow)gridRecentNumbers.SelectedRows[0]).Cells[colType2.FieldName].Value.ToString());
                    }
                }
                return strDial;
            }
        }

        /// <summary>
        /// Keeps only digits, '*' and '#'. For example, "(020) 7-946*1#" becomes "0207946*1#" with
        /// count 10. Char.IsDigit also accepts non-ASCII decimal digits.
        /// </summary>
        private string formatNumber(string strNumber, string strType) {
            char[] chars = new char[strNumber.Length];
            int count = 0;
            for (int i = 0; i < strNumber.Length; i++) {
                if (Char.IsDigit(strNumber, i) || strNumber[i] == '*' || strNumber[i] == '#') {
                    chars[count] = strNumber[i];
                    count++;
                }
            }
            // The prefix is added only when a rule is loaded, the cleaned length exceeds
            // m_minDigits, and the type is incoming or c_strFromContacts. With a minimum of 4 and
            // prefix "9", an incoming "12345" (5 > 4) gives "912345", but "1234" is returned
            // unchanged.
            if (m_minDigits >= 0 && count > m_minDigits) {
                if (strType == MyResources.CallDirectionIn || strType == c_strFromContacts) {
                    return m_prefixDigits + new string(chars, 0, count);
                }
            }
            return (new string(chars, 0, count));
        }

        /// <summary>
        /// The group key is true when the row's Name starts with the find text, ignoring case. An
        /// empty find text matches every row. Rows that don't match can't become current or
        /// selected, so SelectedContact can't pick a hidden row.
        /// </summary>
        private void speedCallGrid_QueryGroupKeys(object sender, QueryGroupKeysEventArgs e) {
            bool keep = true;
            keep = ((DataRow)e.DataRow).Cells["Name"].Value.ToString().StartsWith(txtSpeedCallFind.Text, System.StringComparison.InvariantCultureIgnoreCase);
            e.GroupKeys[0] = keep;
            ((Row)e.DataRow).CanBeCurrent = keep;
            ((Row)e.DataRow).CanBeSelected = keep;
        }

        private void txtSpeedCallFind_TextChanged(object sender, EventArgs e) {
            // UpdateGrouping must run first, so each row's key is recomputed from the new text.
            // Then each group whose key is false is hidden.
            speedCallGrid.UpdateGrouping();
            foreach (Group group in speedCallGrid.Groups) {
                group.Visible = (bool)group.Key;
            }
        }

        private void txtContactFind_TextChanged(object sender, EventArgs e) {
            // Same filtering as the speed-call box, applied to the contact grid through
            // contactGrid_QueryGroupKeys.
            contactGrid.UpdateGrouping();
            foreach (Group group in contactGrid.Groups) {
                group.Visible = (bool)group.Key;
            }
        }

        private void contactGrid_QueryGroupKeys(object sender, QueryGroupKeysEventArgs e) {
            bool keep = true;
            keep = ((DataRow)e.DataRow).Cells["Name"].Value.ToString().StartsWith(txtContactFind.Text, System.StringComparison.InvariantCultureIgnoreCase);
            e.GroupKeys[0] = keep;
            ((Row)e.DataRow).CanBeCurrent = keep;
            ((Row)e.DataRow).CanBeSelected = keep;
        }

        /// <summary>
        /// The dial pad takes keystrokes only while its tab is shown. On other tabs KeyPreview is
        /// switched on so the form's KeyPress still sees Enter and Escape.
        /// </summary>
        private void tabContacts_Selected(object sender, TabControlEventArgs e) {
            if (e.TabPage == dialPadPage) {
                dialPad1.CatchKeyEvents = true;
            }
            else {
                dialPad1.CatchKeyEvents = false;
                KeyPreview = true;
            }
        }

        /// <summary>
        /// Subscriptions are passed straight to dialPad1's own event, so this form never raises
        /// DigitDialed itself.
        /// </summary>
        public event EventHandler<DialedDigitEventArgs> DigitDialed {
            add { dialPad1.DigitDialed += value; }
            remove { dialPad1.DigitDialed -= value; }
        }

        public event EventHandler DoDial;
        /// <summary>
        /// Handlers run while the form is still open. That way they can read SelectedContact before
        /// Close runs.
        /// </summary>
        protected void OnDoDial() { if (DoDial != null) DoDial(this, EventArgs.Empty); }

        /// <summary>
        /// Closing on deactivation makes the popup dismiss itself as soon as focus moves elsewhere.
        /// </summary>
        private void frmContactSelect_Deactivate(object sender, EventArgs e) {
            Close();
        }

        /// <summary>
        /// Enter raises DoDial and then closes; Escape closes without dialing. Every other key
        /// stays unhandled so the focused control, such as a find box, receives it.
        /// </summary>
        private void frmContactSelect_KeyPress(object sender, KeyPressEventArgs e) {
            switch (e.KeyChar) {
                case dialPadEnterKey:
                    e.Handled = true;
                    OnDoDial();
                    Close();
                    break;
                case dialPadEscapeKey:
                    e.Handled = true;
                    Close();
                    break;
                default:
                    e.Handled = false;
                    break;
            }
        }

        /// <summary>
        /// Wired to the row templates of the contact, detail, speed-call and recent grids, and to
        /// several of their cells. A double-click therefore dials the selection and closes the
        /// form, just like Enter.
        /// </summary>
        private void contactRow_DoubleClick(object sender, EventArgs e) {
            OnDoDial();
            Close();
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing ) {
            // Disposes the container's components only on an explicit Dispose, not from the
            // finalizer.
            if( disposing && components != null ) {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmContactSelect));
            this.tabContacts = new System.Windows.Forms.TabControl();
            this.dialPadPage = new System.Windows.Forms.TabPage();
            this.dialPad1 = new jaltaRen.WinForms.SoftPhone.DialPad();
            this.recentNumberPage = new System.Windows.Forms.TabPage();
            this.gridRecentNumbers = new Xceed.Grid.GridControl();
            this.colName2 = new Xceed.Grid.Column();
            this.colNumber3 = new Xceed.Grid.Column();
            this.colType2 = new Xceed.Grid.Column();
            this.colTime = new Xceed.Grid.Column();
            this.dataRowTemplate4 = new Xceed.Grid.DataRow();
            this.celldataRowTemplate4column1 = new Xceed.Grid.DataCell();
            this.celldataRowTemplate4column11 = new Xceed.Grid.DataCell();
            this.celldataRowTemplate4column12 = new Xceed.Grid.DataCell();
            this.celldataRowTemplate4column13 = new Xceed.Grid.DataCell();
            this.groupByRow3 = new Xceed.Grid.GroupByRow();
            this.columnManagerRow4 = new Xceed.Grid.ColumnManagerRow();
            this.cellcolumnManagerRow4column1 = new Xceed.Grid.ColumnManagerCell();
            this.cellcolumnManagerRow4column11 = new Xceed.Grid.ColumnManagerCell();
            this.cellcolumnManagerRow4column12 = new Xceed.Grid.ColumnManagerCell();
            this.cellcolumnManagerRow4column13 = new Xceed.Grid.ColumnManagerCell();
            this.contactsPage = new System.Windows.Forms.TabPage();
            this.contactGrid = new Xceed.Grid.GridControl();
            this.colEntryID = new Xceed.Grid.DataBoundColumn();
            this.colName = new Xceed.Grid.DataBoundColumn();
            this.colNumber = new Xceed.Grid.DataBoundColumn();
            this.dataRowTemplate1 = new Xceed.Grid.DataRow();
            this.celldataRowTemplate1EntryID = new Xceed.Grid.DataCell();
            this.celldataRowTemplate1Name = new Xceed.Grid.DataCell();
            this.celldataRowTemplate1Number = new Xceed.Grid.DataCell();
            this.additionalNumbersDetail = new Xceed.Grid.DetailGrid();
            this.colEntryID1 = new Xceed.Grid.DataBoundColumn();
            this.colNumber2 = new Xceed.Grid.DataBoundColumn();
            this.dataRowTemplate3 = new Xceed.Grid.DataRow();
            this.celldataRowTemplate3EntryID = new Xceed.Grid.DataCell();
            this.celldataRowTemplate3Number = new Xceed.Grid.DataCell();
            this.columnManagerRow3 = new Xceed.Grid.ColumnManagerRow();
            this.cellcolumnManagerRow3EntryID = new Xceed.Grid.ColumnManagerCell();
            this.cellcolumnManagerRow3Number = new Xceed.Grid.ColumnManagerCell();
            this.groupByRow1 = new Xceed.Grid.GroupByRow();
            this.columnManagerRow1 = new Xceed.Grid.ColumnManagerRow();
            this.cellcolumnManagerRow1EntryID = new Xceed.Grid.ColumnManagerCell();
            this.cellcolumnManagerRow1Name = new Xceed.Grid.ColumnManagerCell();
            this.cellcolumnManagerRow1Number = new Xceed.Grid.ColumnManagerCell();
            this.group2 = new Xceed.Grid.Group();
            this.groupManagerRow2 = new Xceed.Grid.GroupManagerRow();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.label2 = new System.Windows.Forms.Label();
            this.txtContactFind = new System.Windows.Forms.TextBox();
            this.speedCallPage = new System.Windows.Forms.TabPage();
            this.speedCallGrid = new Xceed.Grid.GridControl();
            this.colPKey = new Xceed.Grid.DataBoundColumn();
            this.colName1 = new Xceed.Grid.DataBoundColumn();
            this.colNumber1 = new Xceed.Grid.DataBoundColumn();
            this.dataRowTemplate2 = new Xceed.Grid.DataRow();
            this.celldataRowTemplate2PKey = new Xceed.Grid.DataCell();
            this.celldataRowTemplate2Name = new Xceed.Grid.DataCell();
            this.celldataRowTemplate2Number = new Xceed.Grid.DataCell();
            this.phoneConfigData = new jaltaRen.WinForms.SoftPhone.SoftPhoneConfigData();
            this.groupByRow2 = new Xceed.Grid.GroupByRow();
            this.columnManagerRow2 = new Xceed.Grid.ColumnManagerRow();
            this.cellcolumnManagerRow2PKey = new Xceed.Grid.ColumnManagerCell();
            this.cellcolumnManagerRow2Name = new Xceed.Grid.ColumnManagerCell();
            this.cellcolumnManagerRow2Number = new Xceed.Grid.ColumnManagerCell();
            this.group1 = new Xceed.Grid.Group();
            this.groupManagerRow1 = new Xceed.Grid.GroupManagerRow();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.txtSpeedCallFind = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.cellcolumnManagerRow1EntryID1 = new Xceed.Grid.ColumnManagerCell();
            this.celldataRowTemplate1EntryID1 = new Xceed.Grid.DataCell();
            this.cellcolumnManagerRow1Name1 = new Xceed.Grid.ColumnManagerCell();
            this.celldataRowTemplate1Name1 = new Xceed.Grid.DataCell();
            this.cellcolumnManagerRow1Number1 = new Xceed.Grid.ColumnManagerCell();
            this.celldataRowTemplate1Number1 = new Xceed.Grid.DataCell();
            this.cellcolumnManagerRow1FK_Contacts_AdditionalNumbers1 = new Xceed.Grid.ColumnManagerCell();
            this.celldataRowTemplate1FK_Contacts_AdditionalNumbers1 = new Xceed.Grid.DataCell();
            this.cellcolumnManagerRow2PKey1 = new Xceed.Grid.ColumnManagerCell();
            this.celldataRowTemplate2PKey1 = new Xceed.Grid.DataCell();
            this.cellcolumnManagerRow2Name1 = new Xceed.Grid.ColumnManagerCell();
            this.celldataRowTemplate2Name1 = new Xceed.Grid.DataCell();
            this.cellcolumnManagerRow2Number1 = new Xceed.Grid.ColumnManagerCell();
            this.celldataRowTemplate2Number1 = new Xceed.Grid.DataCell();
            this.colName3 = new Xceed.Grid.DataBoundColumn();
            this.cellcolumnManagerRow3Name = new Xceed.Grid.ColumnManagerCell();
            this.celldataRowTemplate3Name = new Xceed.Grid.DataCell();
            this.colFK_Contacts_AdditionalNumbers = new Xceed.Grid.DataBoundColumn();
            this.cellcolumnManagerRow1FK_Contacts_AdditionalNumbers = new Xceed.Grid.ColumnManagerCell();
            this.celldataRowTemplate1FK_Contacts_AdditionalNumbers = new Xceed.Grid.DataCell();
            this.tabContacts.SuspendLayout();
            this.dialPadPage.SuspendLayout();
            this.recentNumberPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridRecentNumbers)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataRowTemplate4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.columnManagerRow4)).BeginInit();
            this.contactsPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.contactGrid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataRowTemplate1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.additionalNumbersDetail)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataRowTemplate3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.columnManagerRow3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.columnManagerRow1)).BeginInit();
            this.tableLayoutPanel1.SuspendLayout();
            this.speedCallPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.speedCallGrid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataRowTemplate2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.phoneConfigData)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.columnManagerRow2)).BeginInit();
            this.tableLayoutPanel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabContacts
            // 
            this.tabContacts.Controls.Add(this.dialPadPage);
            this.tabContacts.Controls.Add(this.recentNumberPage);
            this.tabContacts.Controls.Add(this.contactsPage);
            this.tabContacts.Controls.Add(this.speedCallPage);
            resources.ApplyResources(this.tabContacts, "tabContacts");
            this.tabContacts.Name = "tabContacts";
            this.tabContacts.SelectedIndex = 0;
            this.tabContacts.Selected += new System.Windows.Forms.TabControlEventHandler(this.tabContacts_Selected);
            // 
            // dialPadPage
            // 
            this.dialPadPage.BackColor = System.Drawing.Color.Transparent;
            this.dialPadPage.Controls.Add(this.dialPad1);
            resources.ApplyResources(this.dialPadPage, "dialPadPage");
            this.dialPadPage.Name = "dialPadPage";
            this.dialPadPage.UseVisualStyleBackColor = true;
            // 
            // dialPad1
            // 
            this.dialPad1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(120)))), ((int)(((byte)(120)))), ((int)(((byte)(120)))));
            resources.ApplyResources(this.dialPad1, "dialPad1");
            this.dialPad1.CatchKeyEvents = true;
            this.dialPad1.Name = "dialPad1";
            // 
            // recentNumberPage
            // 
            this.recentNumberPage.BackColor = System.Drawing.Color.Transparent;
            this.recentNumberPage.Controls.Add(this.gridRecentNumbers);
            resources.ApplyResources(this.recentNumberPage, "recentNumberPage");
            this.recentNumberPage.Name = "recentNumberPage";
            this.recentNumberPage.UseVisualStyleBackColor = true;
            // 
            // gridRecentNumbers
            // 
            this.gridRecentNumbers.Columns.Add(this.colName2);
            this.gridRecentNumbers.Columns.Add(this.colNumber3);
            this.gridRecentNumbers.Columns.Add(this.colType2);
            this.gridRecentNumbers.Columns.Add(this.colTime);
            this.gridRecentNumbers.DataRowTemplate = this.dataRowTemplate4;
            resources.ApplyResources(this.gridRecentNumbers, "gridRecentNumbers");
            this.gridRecentNumbers.FixedColumnSplitter.Visible = false;
            this.gridRecentNumbers.FixedHeaderRows.Add(this.groupByRow3);
            this.gridRecentNumbers.FixedHeaderRows.Add(this.columnManagerRow4);
            this.gridRecentNumbers.Name = "gridRecentNumbers";
            this.gridRecentNumbers.ReadOnly = true;
            this.gridRecentNumbers.RowSelectorPane.AllowRowResize = false;
            this.gridRecentNumbers.SelectionMode = System.Windows.Forms.SelectionMode.One;
            // 
            // colName2
            // 
            this.colName2.CanBeGrouped = false;
            this.colName2.CanBeSorted = false;
            resources.ApplyResources(this.colName2, "colName2");
            this.colName2.Initialize("Name", typeof(string));
            // 
            // colNumber3
            // 
            this.colNumber3.CanBeGrouped = false;
            this.colNumber3.CanBeSorted = false;
            resources.ApplyResources(this.colNumber3, "colNumber3");
            this.colNumber3.Initialize("Number", typeof(string));
            // 
            // colType2
            // 
            resources.ApplyResources(this.colType2, "colType2");
            this.colType2.Initialize("Type", typeof(string));
            // 
            // colTime
            // 
            this.colTime.CanBeGrouped = false;
            this.colTime.CanBeSorted = false;
            resources.ApplyResources(this.colTime, "colTime");
            this.colTime.Initialize("Time", typeof(string));
            // 
            // dataRowTemplate4
            // 
            this.dataRowTemplate4.Cells.Add(this.celldataRowTemplate4column1);
            this.dataRowTemplate4.Cells.Add(this.celldataRowTemplate4column11);
            this.dataRowTemplate4.Cells.Add(this.celldataRowTemplate4column12);
            this.dataRowTemplate4.Cells.Add(this.celldataRowTemplate4column13);
            this.dataRowTemplate4.DoubleClick += new System.EventHandler(this.contactRow_DoubleClick);
            // 
            // celldataRowTemplate4column1
            // 
            this.celldataRowTemplate4column1.DoubleClick += new System.EventHandler(this.contactRow_DoubleClick);
            this.celldataRowTemplate4column1.Initialize("Name");
            // 
            // celldataRowTemplate4column11
            // 
            this.celldataRowTemplate4column11.DoubleClick += new System.EventHandler(this.contactRow_DoubleClick);
            this.celldataRowTemplate4column11.Initialize("Number");
            // 
            // celldataRowTemplate4column12
            // 
            this.celldataRowTemplate4column12.Initialize("Type");
            // 
            // celldataRowTemplate4column13
            // 
            this.celldataRowTemplate4column13.Initialize("Time");
            // 
            // groupByRow3
            // 
            this.groupByRow3.Visible = false;
            // 
            // columnManagerRow4
            // 
            this.columnManagerRow4.Cells.Add(this.cellcolumnManagerRow4column1);
            this.columnManagerRow4.Cells.Add(this.cellcolumnManagerRow4column11);
            this.columnManagerRow4.Cells.Add(this.cellcolumnManagerRow4column12);
            this.columnManagerRow4.Cells.Add(this.cellcolumnManagerRow4column13);
            // 
            // cellcolumnManagerRow4column1
            // 
            this.cellcolumnManagerRow4column1.Initialize("Name");
            // 
            // cellcolumnManagerRow4column11
            // 
            this.cellcolumnManagerRow4column11.Initialize("Number");
            // 
            // cellcolumnManagerRow4column12
            // 
            this.cellcolumnManagerRow4column12.Initialize("Type");
            // 
            // cellcolumnManagerRow4column13
            // 
            this.cellcolumnManagerRow4column13.Initialize("Time");
            // 
            // contactsPage
            // 
            this.contactsPage.BackColor = System.Drawing.Color.Transparent;
            this.contactsPage.Controls.Add(this.contactGrid);
            this.contactsPage.Controls.Add(this.tableLayoutPanel1);
            resources.ApplyResources(this.contactsPage, "contactsPage");
            this.contactsPage.Name = "contactsPage";
            this.contactsPage.UseVisualStyleBackColor = true;
            // 
            // contactGrid
            // 
            this.contactGrid.Columns.Add(this.colEntryID);
            this.contactGrid.Columns.Add(this.colName);
            this.contactGrid.Columns.Add(this.colNumber);
            this.contactGrid.Columns.Add(this.colFK_Contacts_AdditionalNumbers);
            this.contactGrid.DataRowTemplate = this.dataRowTemplate1;
            this.contactGrid.DetailGridTemplates.Add(this.additionalNumbersDetail);
            resources.ApplyResources(this.contactGrid, "contactGrid");
            this.contactGrid.FixedColumnSplitter.Visible = false;
            this.contactGrid.FixedHeaderRows.Add(this.groupByRow1);
            this.contactGrid.FixedHeaderRows.Add(this.columnManagerRow1);
            this.contactGrid.GroupTemplates.Add(this.group2);
            this.contactGrid.Name = "contactGrid";
            this.contactGrid.ReadOnly = true;
            this.contactGrid.RowSelectorPane.Visible = false;
            this.contactGrid.SelectionMode = System.Windows.Forms.SelectionMode.One;
            this.contactGrid.QueryGroupKeys += new Xceed.Grid.QueryGroupKeysEventHandler(this.contactGrid_QueryGroupKeys);
            // 
            // colEntryID
            // 
            this.colEntryID.Visible = false;
            resources.ApplyResources(this.colEntryID, "colEntryID");
            this.colEntryID.Initialize("EntryID");
            // 
            // colName
            // 
            resources.ApplyResources(this.colName, "colName");
            this.colName.Initialize("Name");
            // 
            // colNumber
            // 
            resources.ApplyResources(this.colNumber, "colNumber");
            this.colNumber.Initialize("Number");
            // 
            // dataRowTemplate1
            // 
            this.dataRowTemplate1.Cells.Add(this.celldataRowTemplate1EntryID);
            this.dataRowTemplate1.Cells.Add(this.celldataRowTemplate1Name);
            this.dataRowTemplate1.Cells.Add(this.celldataRowTemplate1Number);
            this.dataRowTemplate1.Cells.Add(this.celldataRowTemplate1FK_Contacts_AdditionalNumbers);
            this.dataRowTemplate1.DoubleClick += new System.EventHandler(this.contactRow_DoubleClick);
            // 
            // celldataRowTemplate1EntryID
            // 
            this.celldataRowTemplate1EntryID.Initialize("EntryID");
            // 
            // celldataRowTemplate1Name
            // 
            this.celldataRowTemplate1Name.DoubleClick += new System.EventHandler(this.contactRow_DoubleClick);
            this.celldataRowTemplate1Name.Initialize("Name");
            // 
            // celldataRowTemplate1Number
            // 
            this.celldataRowTemplate1Number.DoubleClick += new System.EventHandler(this.contactRow_DoubleClick);
            this.celldataRowTemplate1Number.Initialize("Number");
            // 
            // additionalNumbersDetail
            // 
            this.additionalNumbersDetail.BottomMargin.Height = ((int)(resources.GetObject("additionalNumbersDetail.BottomMargin.Height")));
            this.additionalNumbersDetail.Collapsed = true;
            this.additionalNumbersDetail.Columns.Add(this.colEntryID1);
            this.additionalNumbersDetail.Columns.Add(this.colName3);
            this.additionalNumbersDetail.Columns.Add(this.colNumber2);
            this.additionalNumbersDetail.DataRowTemplate = this.dataRowTemplate3;
            this.additionalNumbersDetail.HeaderRows.Add(this.columnManagerRow3);
            this.additionalNumbersDetail.ShowTreeLines = false;
            this.additionalNumbersDetail.SideMargin.Width = ((int)(resources.GetObject("additionalNumbersDetail.SideMargin.Width")));
            this.additionalNumbersDetail.TopMargin.Height = ((int)(resources.GetObject("additionalNumbersDetail.TopMargin.Height")));
            // 
            // colEntryID1
            // 
            this.colEntryID1.Visible = false;
            resources.ApplyResources(this.colEntryID1, "colEntryID1");
            this.colEntryID1.Initialize("EntryID");
            // 
            // colNumber2
            // 
            resources.ApplyResources(this.colNumber2, "colNumber2");
            this.colNumber2.Initialize("Number");
            // 
            // dataRowTemplate3
            // 
            this.dataRowTemplate3.Cells.Add(this.celldataRowTemplate3EntryID);
            this.dataRowTemplate3.Cells.Add(this.celldataRowTemplate3Number);
            this.dataRowTemplate3.Cells.Add(this.celldataRowTemplate3Name);
            this.dataRowTemplate3.DoubleClick += new System.EventHandler(this.contactRow_DoubleClick);
            // 
            // celldataRowTemplate3EntryID
            // 
            this.celldataRowTemplate3EntryID.Initialize("EntryID");
            // 
            // celldataRowTemplate3Number
            // 
            this.celldataRowTemplate3Number.DoubleClick += new System.EventHandler(this.contactRow_DoubleClick);
            this.celldataRowTemplate3Number.Initialize("Number");
            // 
            // columnManagerRow3
            // 
            this.columnManagerRow3.Cells.Add(this.cellcolumnManagerRow3EntryID);
            this.columnManagerRow3.Cells.Add(this.cellcolumnManagerRow3Number);
            this.columnManagerRow3.Cells.Add(this.cellcolumnManagerRow3Name);
            this.columnManagerRow3.Visible = false;
            // 
            // cellcolumnManagerRow3EntryID
            // 
            this.cellcolumnManagerRow3EntryID.Initialize("EntryID");
            // 
            // cellcolumnManagerRow3Number
            // 
            this.cellcolumnManagerRow3Number.Initialize("Number");
            // 
            // groupByRow1
            // 
            resources.ApplyResources(this.groupByRow1, "groupByRow1");
            this.groupByRow1.Visible = false;
            // 
            // columnManagerRow1
            // 
            this.columnManagerRow1.Cells.Add(this.cellcolumnManagerRow1EntryID);
            this.columnManagerRow1.Cells.Add(this.cellcolumnManagerRow1Name);
            this.columnManagerRow1.Cells.Add(this.cellcolumnManagerRow1Number);
            this.columnManagerRow1.Cells.Add(this.cellcolumnManagerRow1FK_Contacts_AdditionalNumbers);
            // 
            // cellcolumnManagerRow1EntryID
            // 
            this.cellcolumnManagerRow1EntryID.Initialize("EntryID");
            // 
            // cellcolumnManagerRow1Name
            // 
            this.cellcolumnManagerRow1Name.Initialize("Name");
            // 
            // cellcolumnManagerRow1Number
            // 
            this.cellcolumnManagerRow1Number.Initialize("Number");
            // 
            // group2
            // 
            this.group2.HeaderRows.Add(this.groupManagerRow2);
            this.group2.SideMargin.Visible = false;
            // 
            // groupManagerRow2
            // 
            this.groupManagerRow2.Visible = false;
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.Controls.Add(this.label2, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.txtContactFind, 1, 0);
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // txtContactFind
            // 
            resources.ApplyResources(this.txtContactFind, "txtContactFind");
            this.txtContactFind.Name = "txtContactFind";
            this.txtContactFind.TextChanged += new System.EventHandler(this.txtContactFind_TextChanged);
            // 
            // speedCallPage
            // 
            this.speedCallPage.BackColor = System.Drawing.Color.Transparent;
            this.speedCallPage.Controls.Add(this.speedCallGrid);
            this.speedCallPage.Controls.Add(this.tableLayoutPanel2);
            resources.ApplyResources(this.speedCallPage, "speedCallPage");
            this.speedCallPage.Name = "speedCallPage";
            this.speedCallPage.UseVisualStyleBackColor = true;
            // 
            // speedCallGrid
            // 
            this.speedCallGrid.Columns.Add(this.colPKey);
            this.speedCallGrid.Columns.Add(this.colName1);
            this.speedCallGrid.Columns.Add(this.colNumber1);
            this.speedCallGrid.DataMember = "tblSpeedCall";
            this.speedCallGrid.DataRowTemplate = this.dataRowTemplate2;
            this.speedCallGrid.DataSource = this.phoneConfigData;
            resources.ApplyResources(this.speedCallGrid, "speedCallGrid");
            this.speedCallGrid.FixedColumnSplitter.Visible = false;
            this.speedCallGrid.FixedHeaderRows.Add(this.groupByRow2);
            this.speedCallGrid.FixedHeaderRows.Add(this.columnManagerRow2);
            this.speedCallGrid.GroupTemplates.Add(this.group1);
            this.speedCallGrid.Name = "speedCallGrid";
            this.speedCallGrid.ReadOnly = true;
            this.speedCallGrid.RowSelectorPane.AllowRowResize = false;
            this.speedCallGrid.SelectionMode = System.Windows.Forms.SelectionMode.One;
            this.speedCallGrid.QueryGroupKeys += new Xceed.Grid.QueryGroupKeysEventHandler(this.speedCallGrid_QueryGroupKeys);
            // 
            // colPKey
            // 
            this.colPKey.SortDirection = Xceed.Grid.SortDirection.Ascending;
            this.colPKey.Visible = false;
            resources.ApplyResources(this.colPKey, "colPKey");
            this.colPKey.Initialize("PKey");
            // 
            // colName1
            // 
            this.colName1.SortDirection = Xceed.Grid.SortDirection.Ascending;
            resources.ApplyResources(this.colName1, "colName1");
            this.colName1.Initialize("Name");
            // 
            // colNumber1
            // 
            this.colNumber1.SortDirection = Xceed.Grid.SortDirection.Ascending;
            resources.ApplyResources(this.colNumber1, "colNumber1");
            this.colNumber1.Initialize("Number");
            // 
            // dataRowTemplate2
            // 
            this.dataRowTemplate2.Cells.Add(this.celldataRowTemplate2PKey);
            this.dataRowTemplate2.Cells.Add(this.celldataRowTemplate2Name);
            this.dataRowTemplate2.Cells.Add(this.celldataRowTemplate2Number);
            this.dataRowTemplate2.DoubleClick += new System.EventHandler(this.contactRow_DoubleClick);
            // 
            // celldataRowTemplate2PKey
            // 
            this.celldataRowTemplate2PKey.Initialize("PKey");
            // 
            // celldataRowTemplate2Name
            // 
            this.celldataRowTemplate2Name.DoubleClick += new System.EventHandler(this.contactRow_DoubleClick);
            this.celldataRowTemplate2Name.Initialize("Name");
            // 
            // celldataRowTemplate2Number
            // 
            this.celldataRowTemplate2Number.DoubleClick += new System.EventHandler(this.contactRow_DoubleClick);
            this.celldataRowTemplate2Number.Initialize("Number");
            // 
            // phoneConfigData
            // 
            this.phoneConfigData.DataSetName = "SoftPhoneConfigData";
            this.phoneConfigData.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
            // 
            // groupByRow2
            // 
            this.groupByRow2.Visible = false;
            // 
            // columnManagerRow2
            // 
            this.columnManagerRow2.Cells.Add(this.cellcolumnManagerRow2PKey);
            this.columnManagerRow2.Cells.Add(this.cellcolumnManagerRow2Name);
            this.columnManagerRow2.Cells.Add(this.cellcolumnManagerRow2Number);
            // 
            // cellcolumnManagerRow2PKey
            // 
            this.cellcolumnManagerRow2PKey.Initialize("PKey");
            // 
            // cellcolumnManagerRow2Name
            // 
            this.cellcolumnManagerRow2Name.Initialize("Name");
            // 
            // cellcolumnManagerRow2Number
            // 
            this.cellcolumnManagerRow2Number.Initialize("Number");
            // 
            // group1
            // 
            this.group1.HeaderRows.Add(this.groupManagerRow1);
            this.group1.SideMargin.Visible = false;
            // 
            // groupManagerRow1
            // 
            this.groupManagerRow1.Visible = false;
            // 
            // tableLayoutPanel2
            // 
            resources.ApplyResources(this.tableLayoutPanel2, "tableLayoutPanel2");
            this.tableLayoutPanel2.Controls.Add(this.txtSpeedCallFind, 0, 0);
            this.tableLayoutPanel2.Controls.Add(this.label1, 0, 0);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            // 
            // txtSpeedCallFind
            // 
            resources.ApplyResources(this.txtSpeedCallFind, "txtSpeedCallFind");
            this.txtSpeedCallFind.Name = "txtSpeedCallFind";
            this.txtSpeedCallFind.TextChanged += new System.EventHandler(this.txtSpeedCallFind_TextChanged);
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // colName3
            // 
            resources.ApplyResources(this.colName3, "colName3");
            this.colName3.Initialize("Name");
            // 
            // cellcolumnManagerRow3Name
            // 
            this.cellcolumnManagerRow3Name.Initialize("Name");
            // 
            // celldataRowTemplate3Name
            // 
            this.celldataRowTemplate3Name.Initialize("Name");
            // 
            // colFK_Contacts_AdditionalNumbers
            // 
            resources.ApplyResources(this.colFK_Contacts_AdditionalNumbers, "colFK_Contacts_AdditionalNumbers");
            this.colFK_Contacts_AdditionalNumbers.Initialize("FK_Contacts_AdditionalNumbers");
            // 
            // cellcolumnManagerRow1FK_Contacts_AdditionalNumbers
            // 
            this.cellcolumnManagerRow1FK_Contacts_AdditionalNumbers.Initialize("FK_Contacts_AdditionalNumbers");
            // 
            // celldataRowTemplate1FK_Contacts_AdditionalNumbers
            // 
            this.celldataRowTemplate1FK_Contacts_AdditionalNumbers.Initialize("FK_Contacts_AdditionalNumbers");
            // 
            // frmContactSelect
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tabContacts);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.KeyPreview = true;
            this.Name = "frmContactSelect";
            this.ShowInTaskbar = false;
            this.Deactivate += new System.EventHandler(this.frmContactSelect_Deactivate);
            this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.frmContactSelect_KeyPress);
            this.tabContacts.ResumeLayout(false);
            this.dialPadPage.ResumeLayout(false);
            this.recentNumberPage.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridRecentNumbers)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataRowTemplate4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.columnManagerRow4)).EndInit();
            this.contactsPage.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.contactGrid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataRowTemplate1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.additionalNumbersDetail)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataRowTemplate3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.columnManagerRow3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.columnManagerRow1)).EndInit();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.speedCallPage.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.speedCallGrid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataRowTemplate2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.phoneConfigData)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.columnManagerRow2)).EndInit();
            this.tableLayoutPanel2.ResumeLayout(false);
            this.tableLayoutPanel2.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
