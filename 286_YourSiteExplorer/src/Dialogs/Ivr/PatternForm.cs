using System;
using System.Collections.Generic;
using System.Linq;
using System.Activities.Presentation.Model;
using System.Data;
using System.Drawing;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using ComponentFactory.Krypton.Toolkit;
using jaltaRen.Common;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.CustomControls.Types;
using jaltaRen.Framework.Common.Collections;
using Elderix.Routing.Workflow.Activities.Inbound.DynamicBranch;
using Elderix.Routing.Workflow.Activities.Inbound.DynamicBranch.Conditions;
using Elderix.Routing.Workflow.Activities.Base;
using Elderix.Routing.Workflow.Common;
using Elderix.Routing.Workflow.Common.Telephony;
using Syncfusion.Windows.Forms;
using Syncfusion.Windows.Forms.Grid.Grouping;

namespace YourSiteExplorer.Dialogs.Ivr {
    public partial class PatternForm : Office2007Form {

        readonly ModelItem m_owner;
        private readonly string m_patternName;
        private readonly string m_patternType;

        private readonly Func<List<string>, BranchCondition> fAddBranch;
        private readonly bool m_addAvailable = true;
        private Regex mValidationExpression;
        readonly DataTable m_patterns = new DataTable();
        private bool m_changes;
        private bool m_editingValue;

        private bool mShowSearchBox = true;
        private bool mShowUtilities = true;
        private bool mShowInstructions = true;

        /// <summary>
        /// Instantiates new PatternForm object.
        /// </summary>
        public PatternForm() {
            InitializeComponent();

            // The field is always null here, so every instance starts with a permissive regex:
            // pound/star, wildcards, single digits, any length, no letters, no plus sign. The
            // other constructors rebuild it afterwards.
            if (mValidationExpression == null) {
                constructRegex(true, true, true, true, false);
            }
            lblInstructions.Text = string.Format("1. {0}\n2. {1}\n3. {2}\n4. {3}", Properties.Resources.MultipleWildcard, Properties.Resources.SingleWildcard, Properties.Resources.MultipleEntries, Properties.Resources.RangeProgramming);
            AllowOKOnEmptyList = false;
        }

        /// <summary>
        /// Creates a new PatternForm.
        /// </summary>
        /// <param name="patternName">The name of the pattern (e.g. 'Parked extensions prefixed with:')</param>
        /// <param name="patternType">The type of pattern (e.g. Number, DNIS, Calling Number, etc.)</param>
        /// <param name="allowPoundStar">Is the # or * character valid in a Digit Pattern?</param>
        /// <param name="allowWildCards">Are wildcards allowed?</param>
        /// <param name="allowSingleDigits">Are single digit matches allowed?</param>
        /// <param name="allowAnyLength">Are entries of any length allowed?</param>
        public PatternForm(string patternName, string patternType, bool allowPoundStar, bool allowWildCards, bool allowSingleDigits, bool allowAnyLength, bool allowCharacters = false)
            : this() {
            m_patternName = patternName;
            m_patternType = patternType;
            // Rebuilds the regex with the caller's rules and allows a leading '+'. This must run
            // before Setup and before any pattern is checked.
            constructRegex(allowPoundStar, allowWildCards, allowSingleDigits, allowAnyLength, allowCharacters, true);

            Setup();
        }

        /// <summary>
        /// Creates a new PatternForm.
        /// </summary>
        /// <param name="patternName">The name of the pattern (e.g. 'Parked extensions prefixed with:')</param>
        /// <param name="patternType">The type of pattern (e.g. Number, DNIS, Calling Number, etc.)</param>
        /// <param name="owner">The ModelItem that owns this PatternCondition.</param>
        /// <param name="addBranch">A function to call when adding a new Branch.</param>
        /// <param name="allowPoundStar">Is the # or * character valid in a Digit Pattern?</param>
        /// <param name="allowWildCards">Are wildcards allowed?</param>
        /// <param name="allowSingleDigits">Are single digit matches allowed?</param>
        /// <param name="allowAnyLength">Are entries of any length allowed?</param>
        public PatternForm(string patternName, string patternType, ModelItem owner, Func<List<string>, BranchCondition> addBranch, bool allowPoundStar, bool allowWildCards, bool allowSingleDigits, bool allowAnyLength, bool allowCharacters = false)
            : this(patternName, patternType, allowPoundStar, allowWildCards, allowSingleDigits, allowAnyLength, allowCharacters) {
            m_owner = owner;
            fAddBranch = addBranch;
            if (fAddBranch == null)
                btnAddBranch.Enabled = false;
        }

        /// <summary>
        /// Creates a new PatternForm.
        /// </summary>
        /// <param name="patternName">The name of the pattern (e.g. 'Parked extensions prefixed with:')</param>
        /// <param name="patternType">The type of pattern (e.g. Number, DNIS, Calling Number, etc.)</param>
        /// <param name="owner">The ModelItem that owns this PatternCondition.</param>
        /// <param name="addBranch">A function to call when adding a new Branch.</param>
        /// <param name="level">The level of reporting functionality this model item is able to allow.</param>
        /// <param name="allowPoundStar">Is the # or * character valid in a Digit Pattern?</param>
        /// <param name="allowWildCards">Are wildcards allowed?</param>
        /// <param name="allowSingleDigits">Are single digit matches allowed?</param>
        /// <param name="allowAnyLength">Are entries of any length allowed?</param>
        public PatternForm(string patternName, string patternType, ModelItem owner, Func<List<string>, BranchCondition> addBranch, ReportingLevel level, bool allowPoundStar, bool allowWildCards, bool allowSingleDigits, bool allowAnyLength, bool allowCharacters = false)
            : this(patternName, patternType, owner, addBranch, allowPoundStar, allowWildCards, allowSingleDigits, allowAnyLength, allowCharacters) {
            ToggleReportingOptions(level);
            // Reads the owner's current reporting flag. An owner without an IsReportable property
            // is treated as not reportable. This needs a non-null owner.
            IsReportable = owner.Properties.Find("IsReportable") != null ? (bool) owner.Properties["IsReportable"].ComputedValue : false;
        }   

        /// <summary>
        /// Creates a new PatternForm.
        /// </summary>
        /// <param name="patternName">The name of the pattern (e.g. 'Parked extensions prefixed with:')</param>
        /// <param name="patternType">The type of pattern (e.g. Number, DNIS, Calling Number, etc.)</param>
        /// <param name="owner">The ModelItem that owns this PatternCondition.</param>
        /// <param name="addBranch">A function to call when adding a new Branch.</param>
        /// <param name="level">The level of reporting functionality this model item is able to allow.</param>
        public PatternForm(string patternName, string patternType, ModelItem owner, Func<List<string>, BranchCondition> addBranch, ReportingLevel level)
            : this(patternName, patternType, owner, addBranch, true, true, true, true) {
                // Unlike the overload above, this one keeps the designer's reporting checkbox
                // state instead of reading it from the owner.
                ToggleReportingOptions(level);
        }

        /// <summary>
        /// Creates a new PatternForm.
        /// </summary>
        /// <param name="ruleType">The Telephony rule type defined in Elderix.Routing.Workflow.Common.Telephony.RuleType.Its name would be projected as pattern name and Pattern Type.</param>
        public PatternForm(RuleTypes ruleType)
            : this() {

            m_patternName = ResourceEnumConverter.ConvertToString(ruleType);
            m_patternType = m_patternName;
            
            // Rule-type forms use the permissive regex without a leading '+', and hide the Add
            // Branch button through m_addAvailable.
            constructRegex(true, true, true, true, false);
            m_addAvailable = false;

            // Reporting is offered for every rule type except these four.
            grpReporting.Visible = ruleType != RuleTypes.Ani
                       && ruleType != RuleTypes.ANIII
                       && ruleType != RuleTypes.COS
                       && ruleType != RuleTypes.Dnis;

            Setup();
        }


        /// <summary>
        /// Creates a new PatternForm.
        /// </summary>
        /// <param name="patternName">The name of the pattern (e.g. 'Parked extensions prefixed with:'), this is the Pattern Type.</param>
        /// <param name="patternType">The type of pattern (e.g. Number, DNIS, Calling Number, etc.)</param>
        /// <param name="owner">The ModelItem that owns this PatternCondition.</param>
        /// <param name="addBranch">A function to call when adding a new Branch.</param>
        /// <param name="isReportable">Indicates if Reporting is enabled for this RuleType</param>
        /// <param name="level">The level of reporting functionality this model item is able to allow.</param>
        /// <param name="allowPoundStar">Is the # or * character valid in a Digit Pattern?</param>
        /// <param name="allowWildCards">Are wildcards allowed?</param>
        /// <param name="allowSingleDigits">Are single digit matches allowed?</param>
        /// <param name="allowAnyLength">Are entries of any length allowed?</param>
        public PatternForm(string patternName, string patternType, ModelItem owner, Func<List<string>, BranchCondition> addBranch, bool isReportable, ReportingLevel level, bool allowPoundStar, bool allowWildCards, bool allowSingleDigits, bool allowAnyLength, bool allowCharacters = false) 
            : this(patternName, patternType, owner, addBranch, allowPoundStar, allowWildCards, allowSingleDigits, allowAnyLength, allowCharacters) {
            IsReportable = isReportable;
            ToggleReportingOptions(level);
        }
        public bool IsReportable {
            get { return chkReporting.Checked; }
            set { chkReporting.Checked = value; }
        }

        public bool AddEachConditionSeparately {
            get { return chkAddEachConditionSeparately.Checked; }
            set
            {
                chkAddEachConditionSeparately.Checked = value;
            }
        }

        public bool AllowAddBranch {
            set {
                btnAddBranch.Visible = value;
            }
        }

        public bool ShowSearchBox {
            get { return mShowSearchBox; }
            set {
                mShowSearchBox = value;
                if (gridPatterns != null)
                    gridPatterns.ShowSearchToolBar = mShowSearchBox;
            }
        }

        public bool ShowUtilitiesBox {
            get { return mShowUtilities; }
            set {
                mShowUtilities = value;
                grpUtilities.Visible = mShowUtilities;
            } 
        }

        public bool ShowInstructionsBox {
            get { return mShowInstructions; }
            set {
                mShowInstructions = value;
                grpInstructions.Visible = mShowInstructions;
            } 
        }


        /// <summary>
        /// This value determines if the OK button becomes active if the patterns list is empty.
        /// </summary>
        public bool AllowOKOnEmptyList { get; set; }

        /// <summary>
        /// Configures the patternForm.
        /// </summary>
        public void Setup() {
            // Setup must run exactly once per instance: adding the same column name a second time
            // throws. The single column is also the primary key, so Rows.Contains can look a
            // pattern up and a duplicate row insert throws.
            m_patterns.TableName = m_patternType;
            m_patterns.Columns.Add(m_patternType);
            m_patterns.PrimaryKey = new[] { m_patterns.Columns[0] };
            hdrPattern.Text = m_patternName;
            hdrPattern.Values.Description = string.Empty;
            
            gridPatterns.Width = 350;
            gridPatterns.Height = 200;
 
      gridPatterns.setColumnDescriptor(m_patternType, m_patternType , m_patternType, "", 300);

            gridPatterns.Grid.TableDescriptor.AllowEdit = true;
            gridPatterns.Grid.TableOptions.AllowDropDownCell = true;
            gridPatterns.Grid.AllowDrop = false;
            gridPatterns.AllowDragAndDropFromAnyCell = false;
            gridPatterns.Grid.TableOptions.ListBoxSelectionMode = SelectionMode.MultiExtended;
            // Cell clicks open the edit panel instead of in-place editing, see
            // TableControl_CellClick.
            gridPatterns.Grid.TableControl.CellClick += TableControl_CellClick;

            gridPatterns.Grid.DataSource = m_patterns;
            // Keeps the grid sorted by the pattern column without adding the sort descriptor
            // twice.
            if (!gridPatterns.Grid.TableControl.TableDescriptor.SortedColumns.Contains(m_patternType)) {
                gridPatterns.Grid.TableControl.TableDescriptor.SortedColumns.Add(m_patternType);
            }

            Text = m_patternType;
            tsImportFromDatabase.Text = string.Format(Properties.Resources.ImportFrom, m_patternType);

            foreach (GridColumnDescriptor column in gridPatterns.Grid.TableDescriptor.Columns)
            {
                column.ReadOnly = false;
            }
            // Rule-type forms set m_addAvailable to false, so they never show Add Branch.
            btnAddBranch.Visible = m_addAvailable;
        }
        /// <summary>
        /// Adds an entry from the txtPattern TextBox.
        /// </summary>
        /// <param name="pattern">The value to add</param>
        /// <returns>Returns True if the pattern entry was valid.</returns>
        public bool Add(string pattern) {
            // Splits a comma list, adds each item, and asks for confirmation before adding a
            // range. It returns true once the whole entry passes checkMetaPattern, even if some
            // items are later rejected as duplicates or declined ranges. A non-numeric range side
            // returns false immediately, and items before it stay added.
            bool entryValid = false;
            if (checkMetaPattern(pattern)) {
                entryValid = true;
                string[] patternRecords = pattern.Split(',');
                foreach (string singlePattern in patternRecords) {
                    if (singlePattern.Contains("-")) {
                        string[] rangePattern = singlePattern.Split('-');
                        string patternFrom = rangePattern[0];
                        string patternTo = rangePattern[1];

                        long numPatternFrom, numPatternTo;
                        if (!long.TryParse(patternFrom, out numPatternFrom) || !long.TryParse(patternTo, out numPatternTo)) {
                            return false;
                        }

                        if (!long.TryParse(patternFrom, out numPatternFrom) || !long.TryParse(patternTo, out numPatternTo)) {
                            return false;
                        }

                        // Reversed or equal ranges, e.g. 600-500, are dropped without a message.
                        if (CheckPattern(patternFrom) && CheckPattern(patternTo) && numPatternFrom < numPatternTo) {
                            // The count shown includes both ends, e.g. 500-599 gives 99 + 1 = 100
                            // numbers. A range is still stored as a single row, not expanded here.
                            long range = (numPatternTo - numPatternFrom);
                            var dialogBox = MessageBox.Show(this, string.Format(Properties.Resources.ConfirmAddingRange, range + 1, m_patternType, patternFrom,
                                                                                patternTo),
                                                            Properties.Resources.AddingRange, MessageBoxButtons.YesNo,
                                                            MessageBoxIcon.Asterisk);

                            if (dialogBox == DialogResult.Yes) {
                                Add(singlePattern, true);
                            }
                        }
                    }
                    else {
                        Add(singlePattern, true);
                    }
                }
            }

            return entryValid;
        }
        /// <summary>
        /// Adds an entry from the txtPattern TextBox.
        /// </summary>
        /// <param name="pattern">The value to add</param>
        /// <param name="showError">Should an error be displayed if pattern is invalid</param>
        /// <returns>Returns True if the pattern entry was valid.</returns>
        public bool Add(string pattern, bool showError) {
            // A value without '-' is a single pattern. One '-' makes a range. More than one '-' is
            // rejected by the final return false.
            string[] patterns = pattern.Split('-');
            if (patterns.Length == 1 ) {
                // Lower-cases the value so "X12" and "x12" map to the same primary-key row.
                pattern = pattern.ToLowerInvariant();
                // A pattern already covered by a sibling branch is refused before the local
                // duplicate check.
                if (PatternExistsInSiblingBranches(pattern, showError))
                    return false;
                // The local check skips values already in the table, because inserting a duplicate
                // key would throw. An existing value returns false without a message.
                if ( m_patterns.Rows.Count == 0 || !m_patterns.Rows.Contains(pattern)) {
                    if (!CheckPattern(pattern)) {
                        if (showError) {
                            MessageBox.Show(this, string.Format(Properties.Resources.InvalidEntryDescription, hdrPattern.Text), string.Format(Properties.Resources.InvalidEntryTitle, hdrPattern.Text), MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                        return false;
                    }

                    DataRow newRow = m_patterns.NewRow();
                    newRow[m_patternType] = pattern;
                    m_patterns.Rows.Add(newRow);
                    txtPattern.Text = string.Empty;
                    lblExample.Text = Properties.Resources.Example;
                    txtPattern.Focus();
                    m_changes = true;
                    return true;
                }
            } else if ( patterns.Length == 2) {
                // Each side of a range is checked against sibling branches, and so may show a
                // duplicate message. The range itself is stored as one row, e.g. "500-599".
                if (patterns.Any(ptrn => PatternExistsInSiblingBranches(ptrn, showError)) || m_patterns.Rows.Contains(pattern))
                    return false;
                var validPatterns =
                    patterns.Where(ptrn => !PatternExistsInSiblingBranches(ptrn, showError))
                            .Where(ptrn => m_patterns.Rows.Count == 0 || !m_patterns.Rows.Contains(ptrn));

                if (validPatterns.Any(ptrn => !CheckPattern(ptrn))) {
                    if (showError) {
                        MessageBox.Show(this, string.Format(Properties.Resources.InvalidEntryDescription, hdrPattern.Text), string.Format(Properties.Resources.InvalidEntryTitle, hdrPattern.Text), MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    return false;
                }
                DataRow newRow = m_patterns.NewRow();
                newRow[m_patternType] = pattern;
                m_patterns.Rows.Add(newRow);
                txtPattern.Text = string.Empty;
                lblExample.Text = Properties.Resources.Example;
                txtPattern.Focus();
                m_changes = true;
                return true;
            }
            return false;
        }

        /// <summary>
        /// Edits the selected record in the patterns DataTable.
        /// </summary>
        /// <param name="pattern">The pattern value.</param>
        public void Edit(string pattern) {

            // Edits go through the grid's current cell rather than the DataTable, so the grid must
            // still have the row selected that ShowPanel read. Unchanged values and values already
            // in the table are ignored.
            if (PatternExistsInSiblingBranches(pattern.ToLowerInvariant(), true))
                return;
            string originalString = this.gridPatterns.Grid.TableModel.CurrentCellInfo.CellView.ControlText;
            if (pattern != originalString && !m_patterns.Rows.Contains(pattern.ToLowerInvariant())) {
                gridPatterns.Grid.TableDescriptor.Columns[0].ReadOnly = false;
                gridPatterns.Grid.TableControl.CurrentCell.BeginEdit();
                this.gridPatterns.Grid.TableModel.CurrentCellInfo.CellView.ControlText = pattern;
                m_changes = true;
                hideAddPanel();
                gridPatterns.Grid.TableControl.CurrentCell.EndEdit();
            }
        }

        /// <summary>
        /// Load an array of patterns and calls Add( string ) for each one in the array.
        /// </summary>
        /// <param name="patterns">An array of patterns to load.</param>
        public void AddRange(string[] patterns) {
            AddRange(patterns, false);
        }

        /// <summary>
        /// Load an array of patterns and calls Add( string ) for each one in the array.
        /// </summary>
        /// <param name="patterns">An array of patterns to load.</param>
        /// <param name="showNotification">Display a Successful message.</param>
        public void AddRange(string[] patterns, bool showNotification) {
            // Counts every rejected item, including duplicates of existing rows and sibling
            // patterns, as a failure. No message is shown per item.
            int failureCount = 0;
            int totalCount = 0;
            foreach (string singlePattern in patterns) {
                if (!Add(singlePattern, false)) {
                    failureCount++;
                }
                totalCount++;
            }

            if (showNotification) {
                if (failureCount > 0) {
                    MessageBox.Show(this, string.Format(Properties.Resources.AddRecordsPartialSuccessDescription, (totalCount - failureCount), totalCount), Properties.Resources.AddRecordsTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                } else {
                    MessageBox.Show(this, string.Format(Properties.Resources.AddRecordsSuccessDescription, totalCount), Properties.Resources.AddRecordsTitle, MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
        }

        /// <summary>
        /// Gets all the items in the grid
        /// </summary>
        /// <returns></returns>
        public List<string> GetItems() {
            // Returns the patterns as stored (lower-case), sorted, and, when
            // AddEachConditionSeparately is checked, with each range expanded into single numbers.
            var list = (from DataRow item in m_patterns.Rows
                        select item.ItemArray[0].ToString()).ToList();

            // Patterns without a wildcard ('?' or 'x') come before wildcard patterns, and each
            // group is in default string order. For example, ["1x", "200", "100"] becomes ["100",
            // "200", "1x"].
            list.Sort((lString1, lString2) => {

                Func<char, bool> patternCheck = delegate(char lChar) {
                    return lChar.Equals('?') || char.ToLowerInvariant(lChar).Equals('x');
                };
                if (lString1.Any(patternCheck) && !lString2.Any(patternCheck)) {
                    return 1;
                }

                if (!lString1.Any(patternCheck) && lString2.Any(patternCheck)) {
                    return -1;
                }

                return Comparer<string>.Default.Compare(lString1, lString2);
            });

            if (AddEachConditionSeparately) {
                List<string> newList = new List<string>();
                try {
                    list.ForEach(lPattern => {
                        if (lPattern.Contains("-")) {
                            string[] range = lPattern.Split('-');
                            long from = long.Parse(range[0]);
                            long to = long.Parse(range[1]);

                            StringBuilder sb = new StringBuilder();
                            // A lower bound with leading zeros sets the width, and every number is
                            // padded with zeros to it. For example, "005-007" yields "005", "006"
                            // and "007", and "005-010" continues with "010".
                            if (range[0].StartsWith("0")) {
                                foreach (char digitStart in range[0].ToCharArray()) {
                                    if (digitStart != '0')
                                        break;
                                    sb.Append('0');
                                }
                            }

                            for (long i = from; i <= to; i++) {
                                newList.Add(sb.Length > 0 ? i.ToString().PadLeft(range[0].Length, '0') : i.ToString());
                            }
                        }
                        else {
                            newList.Add(lPattern);
                        }
                    });
                }
                catch (Exception) {
                    newList.Clear();
                    return list;
                }
                    
                return newList;
            }

            return list;
        }

        /// <summary>
        /// Shows the panel in which users can add items.
        /// </summary>
        /// <param name="point">The point to place the panel.</param>
        /// <param name="editingValue">Are we adding or editing a value.</param>
        public void ShowPanel(Point point, bool editingValue) {
            pnlAdd.Location = point;
            pnlAdd.Visible = true;
            // 42 x 180 is the collapsed panel size. txtPattern_KeyUp grows it to 145 high once the
            // user types.
            pnlAdd.Height = 42;
            pnlAdd.Width = 180;
            pnlAdd.BringToFront();
            txtPattern.Focus();
            m_editingValue = editingValue;
            if (editingValue) {
                // When editing, the panel starts from the grid's current cell text, which Edit
                // later compares against.
                string value = this.gridPatterns.Grid.TableModel.CurrentCellInfo.CellView.ControlText;
                txtPattern.Text = value;
            } else {
                txtPattern.Text = string.Empty;
            }
        }


        /// <summary>
        /// Validates if the pattern passed in is a valid pattern.
        /// </summary>
        /// <param name="pattern">The pattern to validate.</param>
        /// <returns>True if the pattern is valid, false if the pattern is not valid</returns>
        public bool CheckPattern(string pattern) {
            //Only checking the pattern, not the meta pattern.
            var valid = false;
            // A value containing '-' is valid only as exactly one range whose two sides pass
            // checkRange. Any other value must match the regex as a whole.
            if (pattern.Contains('-')) {
                var patterns = pattern.Split('-');
                if (patterns.Length == 2) {
                    //Checks the range.
                    valid = checkRange(pattern);
                }
            } else {
                //Checks the pattern.
                valid = mValidationExpression.IsMatch(pattern);
            }

            return valid;
        }

        public void ExportPatterns(string title) {
            // Export is only offered for this owner type. Every Branch child is cast to
            // ConditionDigitPattern, so a branch holding another condition type throws here. Each
            // branch's patterns are written to the same chosen file in child order.
            if (m_owner.GetCurrentValue() is MediaRecordVariableDigitPatternCompareActivity) {
                ModelItemCollection children = GetOwnerChildBranchActivities();
                using( SaveFileDialog dialog = new SaveFileDialog()) {
                    dialog.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Desktop);
                    dialog.CheckFileExists = false;
                    dialog.CheckPathExists = true;
                    dialog.Filter = "CSV Files (*.csv)|*.csv";
                    dialog.Title = title ?? "Pattern Form";
                 

                    if (!CollectionUtil.IsNullOrEmpty(children)) {
                        System.Windows.Forms.DialogResult result = dialog.ShowDialog();
                        if (result == System.Windows.Forms.DialogResult.OK ) {
                            foreach (ModelItem child in children) {
                                if (child.GetCurrentValue() is Branch) {
                                    Branch branch = (Branch)child.GetCurrentValue();
                                    ConditionDigitPattern condition = (ConditionDigitPattern) branch.Condition;
                                    ActivityHelper.ExportPatterns(dialog.FileName, condition.Patterns);
                                  }
                                }
                            }

                        
                    
                    }
                    else {
                        MessageBox.Show(Properties.Resources.NoItemsToExport_Description, Properties.Resources.NoItemsToExport_Title, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        
                    }
                }
            }
        }
        #region Methods

        /// <summary>
        /// Displays an open file dialog which allows the user to select a file containing CSV patterns.
        /// </summary>
        public void ImportFromFile() {

            // Turns off per-pattern branches, so each CSV line below becomes one branch holding
            // all its patterns.
            AddEachConditionSeparately = false;
            OpenFileDialog openFileDialog = new OpenFileDialog {
                Title = string.Format(Properties.Resources.Import, m_patternType),
                Filter = @"CSV Files (*.csv)|*.csv",
                RestoreDirectory = true,
                Multiselect = false // Only one csv should be imported at a time
            };

            if (openFileDialog.ShowDialog() == DialogResult.OK) {
                using (StreamReader reader = new StreamReader(openFileDialog.FileName)) {
                    List<string> fileLines = new List<string>();
                    string line;

                    // With Add Branch available, every line is its own branch. Rows are cleared
                    // after each line, so patterns from one line never reach the next branch. A
                    // line whose items were all rejected leaves m_changes false and creates no
                    // branch.
                    if (m_addAvailable && fAddBranch != null) {
                        int fileCount = 0;
                        while ((line = reader.ReadLine()) != null) {
                            // m_changes is set by Add only when a row is actually inserted, which
                            // is what decides below whether the line produced a branch.
                            fileLines.AddRange(line.Split(',')); //Only need one csv - otherwise user and add same patterns to both
                            AddRange(fileLines.ToArray());

                            if (m_changes) {
                                addBranch(); //Add a new branch with the patterns
                                fileCount++;
                            }

                            fileLines.Clear();
                            resetForm(); //Prepare pattern form for next csv (if more than one exists)
                        }
                        if (fileCount > 0) {
                            MessageBox.Show(string.Format(Properties.Resources.ImportCSVSuccess, fileCount), Properties.Resources.ImportCSVSuccessTitle, MessageBoxButtons.OK, MessageBoxIcon.Information);
                        } else {
                            MessageBox.Show(Properties.Resources.ErrorImportCSVEmpty, Properties.Resources.ErrorImportCSVEmptyTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }

                    } else {
                        // Without Add Branch, only the first line is read and lines after it are
                        // ignored. The success count is the number of rows accepted.
                        line = reader.ReadLine(); //Only need first csv - cannot have more than one Rule in IVR only screen
                        int rowsBefore = m_patterns.Rows.Count;
                        if (line != null) {
                            fileLines.AddRange(line.Split(','));
                            AddRange(fileLines.ToArray());
                        }
                        int importedCount = m_patterns.Rows.Count - rowsBefore;
                        if (importedCount > 0) {
                            MessageBox.Show(string.Format(Properties.Resources.ImportCSVPatternsSuccess, importedCount), Properties.Resources.ImportCSVPatternsTitle, MessageBoxButtons.OK, MessageBoxIcon.Information);
                        } else {
                            MessageBox.Show(string.Format(Properties.Resources.ImportCSVPatternsEmpty, importedCount), Properties.Resources.ImportCSVPatternsEmptyTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                        EnableOKButton();
                    }
                    reader.Close();

                }
            }
        }


        #endregion

        #region Events

        /// <summary>
        /// Performs an Add.
        /// </summary>
        /// <param name="sender">The btnAdd KryptonButton</param>
        /// <param name="e">EventArgs</param>
        private void btnAdd_Click(object sender, EventArgs e) {
            // The same panel serves adding and editing. m_editingValue, set by ShowPanel, decides
            // which.
            if (!m_editingValue) {
                Add(txtPattern.Text);
            }
            else {
                Edit(txtPattern.Text);
            }
            EnableOKButton();
        }

        /// <summary>
        /// Performs the AddBranch operation and resets the pattern.
        /// </summary>
        /// <param name="sender">The btnAddBranch KryptonButton sending the event.</param>
        /// <param name="e">EventArgs</param>
        private void btnAddBranch_Click(object sender, EventArgs e) {
            if (m_owner != null) {
                addBranch();
                resetForm();
            }
        }

        /// <summary>
        /// Checks to see if we should enable the Add pattern button.
        /// </summary>
        /// <param name="sender">The txtPattern TextBox sending the event.</param>
        /// <param name="e">EventArgs</param>
        private void txtPattern_TextChanged(object sender, EventArgs e) {
            // An empty box or an entry that fails checkMetaPattern keeps Add disabled.
            // txtPattern_KeyUp may re-enable it for a valid range.
            btnAdd.Enabled = (txtPattern.Text != string.Empty && checkMetaPattern(txtPattern.Text));
        }

        /// <summary>
        /// Removes the text in the test result label when the test pattern text box is empty.
        /// </summary>
        /// <param name="sender">The txtTest TextBox sending the event.</param>
        /// <param name="e">The event to test the enable state of the button with.</param>
        private void txtTest_TextChanged(object sender, EventArgs e) {
            // Remove the text.
            lblTestResult.Text = string.Empty;
        }

        /// <summary>
        /// Performs the OK button actions.
        /// </summary>
        /// <param name="sender">The btnOK button sending the event.</param>
        /// <param name="e">EventArgs</param>
        private void btnOK_Click(object sender, EventArgs e) {
            // The result container goes into Tag for the caller, built from GetItems, so ranges
            // are already expanded when AddEachConditionSeparately is checked.
            var container = new PatternContainer(GetItems(), IsReportable, AddEachConditionSeparately);
            Tag = container;
            DialogResult = DialogResult.OK;
            // When Add Branch is active, the branch is created here and the dialog reports Cancel,
            // so a caller acting on OK does not apply the same patterns a second time.
            if (btnAddBranch.Enabled && btnAddBranch.Visible) {
                addBranch();
                DialogResult = DialogResult.Cancel;
            }
            Close();
        }

        private void btnCancel_Click(object sender, EventArgs e) {
            // Prompts only if a row was added or edited since the last reset. Deletions alone do
            // not set m_changes.
            if (m_changes) {
                DialogResult answer = MessageBox.Show(Properties.Resources.DiscardChangesConfirmationDescription, Properties.Resources.DiscardChangesTitle, MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                if (answer == DialogResult.No)
                    return;
            }

            DialogResult = DialogResult.Cancel;
            Close();
        }

        /// <summary>
        /// Setup
        /// </summary>
        /// <param name="sender">The PatternForm sending the event.</param>
        /// <param name="e">EventArgs</param>
        private void PatternForm_Load(object sender, EventArgs e) {
            btnAdd.Enabled = false;
            gridPatterns.GridColumnDescriptorsToFilterOn.Add(new GridColumnDescriptor(m_patternType));
            // A caller may preload the list by setting Tag to a List<string> before showing the
            // form. Any other type throws on the cast. The rows skip validation, and a repeated
            // value throws on the primary key. Preloaded lists also hide the branch-splitting
            // options.
            if (Tag != null) {
                chkAddEachConditionSeparately.Hide();
                grpEditing.Hide();
                List<string> patterns = (List<string>) Tag;
                foreach (string pattern in patterns) {
                    DataRow newRow = m_patterns.NewRow();
                    newRow[m_patternType] = pattern;
                    m_patterns.Rows.Add(newRow);
                }
            }
            // Without an owner there are no sibling branches to add to, so branch creation and
            // splitting are hidden.
            if ( m_owner  == null) {
                AllowAddBranch = false;
                chkAddEachConditionSeparately.Hide();
                grpEditing.Hide();
            }

        }

        /// <summary>
        /// Checks fo an enter key is pressed to perform the add actions.
        /// </summary>
        /// <param name="sender">The txtPattern TextBox sending the event.</param>
        /// <param name="e">KeyEventArgs</param>
        private void txtPattern_KeyDown(object sender, KeyEventArgs e) {
            // Enter acts like the Add button, and only while that button is enabled.
            if (e.KeyData == Keys.Return && btnAdd.Enabled) {
                if (!m_editingValue) {
                    Add(txtPattern.Text);
                }
                else {
                    Edit(txtPattern.Text);
                }
                EnableOKButton();
            }
        }

        /// <summary>
        /// Shows the example.
        /// </summary>
        /// <param name="sender">The txtPattern TextBox sending the event.</param>
        /// <param name="e">KeyEventArgs</param>
        private void txtPattern_KeyUp(object sender, KeyEventArgs e) {
            pnlAdd.Width = 180 ;
            pnlAdd.Height = 145;

            lblExample.Visible = true;
            lblExample.Text = Properties.Resources.Entry;
            if (checkMetaPattern(txtPattern.Text)) {
                if (txtPattern.Text.Contains(",")) {
                    // A comma list is previewed as "a or b or c".
                    foreach (string example in txtPattern.Text.Split(',').Take(txtPattern.Text.Split(',').Length - 1)) {
                        lblExample.Text += string.Format("{0} or ", example);
                    }

                    lblExample.Text += txtPattern.Text.Split(',').Last();
                } else {
                    if (txtPattern.Text.ToLowerInvariant().Contains("x") || txtPattern.Text.Contains("?")) {
                        // The seed comes from the clock, so each keystroke may show different
                        // sample numbers.
                        Random number = new Random((int) (DateTime.Now.Ticks));
                        int minimum = 0;
                        int maximum = 9;
                        // Each round widens the range used for 'x', then the progression is
                        // applied. Round one uses 0..9, round two uses 10..90, and round three
                        // uses 110..9900, because minimum becomes (minimum + 1) * 10 and maximum
                        // is multiplied by it.
                        for (int counter = 0; counter < 5; counter++) {
                            lblExample.Text += string.Format("\n{0}", getExample(txtPattern.Text, number, minimum++, maximum));
                            minimum *= 10;
                            maximum *= minimum;
                        }
                    } else {
                        lblExample.Text += txtPattern.Text;
                    }
                }

                lblExample.Text += "\n" + Properties.Resources.ValidEntry;
            } else {
                // Reached for entries that fail checkMetaPattern, for example "600-500" or a range
                // with a non-digit side. Add is enabled only when checkRange accepts the range.
                if (txtPattern.Text.Contains("-")) {
                    lblExample.Text += string.Format("\n{0}", txtPattern.Text);
                    if (checkRange(txtPattern.Text)) {
                        lblExample.Text += string.Format("\n\n\n{0}", Properties.Resources.AddingRange);
                        btnAdd.Enabled = true;
                        lblExample.Text += "\n" + Properties.Resources.ValidEntry;
                    } else {
                        lblExample.Text += string.Format("\n\n{0}  {1}", Properties.Resources.AddingRange, Properties.Resources.InvalidRange);
                    }
                } else {
                    lblExample.Text += "\n" + Properties.Resources.NotValid;
                }
            }
        }

        /// <summary>
        /// Displays the add panel.
        /// </summary>
        /// <param name="sender">The groupingFilteredList1 sending the event.</param>
        /// <param name="e">AddRowEventArgs</param>
        private void groupingFilteredList1_AddRow(object sender, AddRowEventArgs e) {
            // The panel opens just below the grid's toolbar, whose second item sets the offset.
            Point point = new Point(gridPatterns.Location.X, gridPatterns.Location.Y + gridPatterns.ToolStrip.Items[1].Height);
            ShowPanel(point, false);
        }

        /// <summary>
        /// Hides the add panel.
        /// </summary>
        /// <param name="sender">The pnlAdd panel sending the event.</param>
        /// <param name="e">EventArgs</param>
        private void pnlAdd_Leave(object sender, EventArgs e) {
            hideAddPanel();
        }

        /// <summary>
        /// Hides the add panel.
        /// </summary>
        /// <param name="sender">The pnlAdd panel sending the event.</param>
        /// <param name="e">EventArgs</param>
        private void pnlAdd_LostFocus(object sender, EventArgs e) {
            hideAddPanel();
        }

        /// <summary>
        /// Performs the searches.
        /// </summary>
        /// <param name="sender">The groupingFilteredList1 sending the event.</param>
        /// <param name="e">PerformSearchEventArgs</param>
        private void gridPatterns_PerformSearch(object sender, PerformSearchEventArgs e) {
            // The grid is unbound first so it does not show m_patterns while the copy is filled.
            // The search is case-sensitive and matches substrings, e.g. "12" finds "5120".
            gridPatterns.Grid.DataSource = null;
            DataTable searchTable = new DataTable(m_patternType);
            searchTable.Columns.Add(m_patternType);

            // do the search
            foreach (DataRow row in m_patterns.Rows) {
                if (row[m_patternType].ToString().Contains(e.RawSearchString)) {
                    DataRow searchRow = searchTable.NewRow();
                    searchRow[m_patternType] = row[m_patternType];
                    searchTable.Rows.Add(searchRow);
                }
            }
            // The grid now shows a copy, so add, edit and delete act on m_patterns through the
            // grid only after SearchReset rebinds it.
            gridPatterns.Grid.DataSource = searchTable;
            gridPatterns.setColumnDescriptor(m_patternType, m_patternType  ,  m_patternType, "", 150);
           
        }

        /// <summary>
        /// Reset the search.
        /// </summary>
        /// <param name="sender">The groupingFilteredList1 sending the event.</param>
        /// <param name="e">EventArgs</param>
        private void gridPatterns_SearchReset(object sender, EventArgs e) {
            gridPatterns.Grid.DataSource = m_patterns;
        }

        /// <summary>
        /// Delete the item from the grid.
        /// </summary>
        /// <param name="sender">The grouping filtered list sending the event.</param>
        /// <param name="e">DeleteRowEventArgs</param>
        private void gridPatterns_DeletingRow(object sender, DeleteRowEventArgs e) {
            pnlAdd.Visible = false;
            try {
                // Each deleted grid row is matched back to m_patterns and only its first match is
                // removed. Errors are logged and the grid is rebound anyway.
                foreach (DataRowView view in ((List<object>)e.DeletedRows).ToArray()) {
                    foreach (DataRow row in m_patterns.Rows) {
                        if (view.Row[m_patternType] == row[m_patternType]) {
                            m_patterns.Rows.Remove(row);
                            break;
                        }
                    }
                }
            } catch (Exception ex) {
                Logger.Log(this, Level.ERROR, "Error occurred while deleting row:  {0}", ex);
            }

            bindDataSource();
            EnableOKButton();
        }

        /// <summary>
        /// Prompt the user before deleting the item.
        /// </summary>
        /// <param name="sender">The grouping filtered list sending the event.</param>
        /// <param name="e">QueryConfirmDeleteEventArgs</param>
        private void gridPatterns_QueryConfirmDelete(object sender, QueryConfirmDeleteEventArgs e) {
            e.MessageBoxArgs.Result = MessageBox.Show(this, Properties.Resources.DeleteRecordsConfirmationDescription, Properties.Resources.DeleteRecordsTitle, MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
            // Handled and ConfirmDelete both follow the answer, so the grid deletes only on Yes.
            e.Handled = e.MessageBoxArgs.Result == DialogResult.Yes;
            e.ConfirmDelete = e.MessageBoxArgs.Result == DialogResult.Yes;
        }

        /// <summary>
        /// Show the import panel.
        /// </summary>
        /// <param name="sender">The grouping filtered list sending the event.</param>
        /// <param name="e">EventArgs</param>
        private void gridPatterns_ImportClicked(object sender, EventArgs e) {
            // Only DNIS offers the file-or-database choice. Every other type goes straight to the
            // CSV dialog. The comparison ignores case.
            if (m_patternType.ToLower() != Properties.Resources.DNIS.ToLower()) {
                ImportFromFile();
            } else {
                // Places the import panel just past the first three toolbar items.
                pnlImport.Location = new System.Drawing.Point(gridPatterns.Location.X + gridPatterns.ToolStrip.Items[0].Width + gridPatterns.ToolStrip.Items[1].Width + gridPatterns.ToolStrip.Items[2].Width, gridPatterns.Location.Y + gridPatterns.ToolStrip.Items[2].Height);
                pnlImport.Visible = true;
                pnlImport.Focus();
            }
        }
        /// <summary>
        /// Export the list.
        /// </summary>
        /// <param name="sender">The grouping filtered list sending the event.</param>
        /// <param name="e">EventArgs</param>
        private void gridPatterns_ExportClicked(object sender, EventArgs e) {
            if (GetItems().Count > 0) {
                SaveFileDialog dialog = new SaveFileDialog {
                    Title = string.Format(Properties.Resources.Export, m_patternType),
                    Filter = @"CSV Files (*.csv)|*.csv",
                    CheckFileExists = false,
                };
                if (dialog.ShowDialog(this) == DialogResult.OK) {
                    ActivityHelper.ExportPatterns(dialog.FileName, GetItems());
                }
            } else {
                MessageBox.Show(this, Properties.Resources.NoItemsToExport_Description, Properties.Resources.NoItemsToExport_Title, MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
            }
        }

        /// <summary>
        /// Test load pattern matching.
        /// </summary>
        /// <param name="sender">The test TextBox sending the event.</param>
        /// <param name="e">KeyEventArgs</param>
        private void txtTest_KeyUp(object sender, KeyEventArgs e) {
            if (this.txtTest.Text == string.Empty)
            {
                this.lblTestResult.Text = string.Empty;
                return;
            }

            // Matches against GetItems, so with AddEachConditionSeparately checked, ranges are
            // tested in their expanded form.
            if (test(this.txtTest.Text)) {
                this.lblTestResult.ForeColor = System.Drawing.Color.Green;
                this.lblTestResult.Text = Properties.Resources.TestPass;
            } else {
                this.lblTestResult.ForeColor = System.Drawing.Color.Red;
                this.lblTestResult.Text = Properties.Resources.TestFail;
            }
        }

        /// <summary>
        /// Show the file dialog for importing.
        /// </summary>
        /// <param name="sender">The pnlImport panel sending the event.</param>
        /// <param name="e">EventArgs</param>
        private void tsImportFromFile_Click(object sender, EventArgs e) {
            ImportFromFile();
        }

        /// <summary>
        /// Show the database dialog for importing.
        /// </summary>
        /// <param name="sender">The pnlImport panel sending the event.</param>
        /// <param name="e">EventArgs</param>
        private void tsImportFromDatabase_Click(object sender, EventArgs e) {
            importFromDatabase();
        }

        /// <summary>
        /// Hide import panel.
        /// </summary>
        /// <param name="sender">The pnlImport panel sending the event.</param>
        /// <param name="e">EventArgs</param>
        private void pnlImport_Leave(object sender, EventArgs e) {
            pnlImport.Visible = false;
        }

        /// <summary>
        /// Hide import panel.
        /// </summary>
        /// <param name="sender">The pnlImport panel sending the event.</param>
        /// <param name="e">EventArgs</param>
        private void pnlImport_LostFocus(object sender, EventArgs e) {
            pnlImport.Visible = false;
        }

        /// <summary>
        /// Event for when a cell in the DataGrid is clicked.
        /// Displays the panel for editing values.
        /// </summary>
        /// <param name="sender">The sender of the event.</param>
        /// <param name="e">Cell Click Event Arguments.</param>
        private void TableControl_CellClick(object sender, Syncfusion.Windows.Forms.Grid.GridCellClickEventArgs e) {
            // Makes the column read-only so a click cannot start in-cell editing. hideAddPanel
            // makes it writable again after an edit.
            this.gridPatterns.Grid.TableDescriptor.Columns[0].ReadOnly = true;
            int x = this.gridPatterns.Location.X + this.gridPatterns.Width - this.pnlAdd.Width;
            // The panel's Y position comes from the screen cursor position and is capped at the
            // grid's bottom edge.
            int y = Control.MousePosition.Y - this.gridPatterns.Height - this.gridPatterns.Grid.Table.DefaultRecordRowHeight;
            if (y > this.gridPatterns.Location.Y + this.gridPatterns.Height) {
                y = this.gridPatterns.Location.Y + this.gridPatterns.Height;
            }

            // The edit panel opens only when exactly one record is selected and the click is not
            // on row index 1.
            if (e.RowIndex != 1 && this.gridPatterns.Grid.Table.SelectedRecords.Count == 1) {
                ShowPanel(new Point(x, y), true);
            } else {
                hideAddPanel();
            }
        }
        #endregion

        #region Helper functions

        /// <summary>
        /// Constructs the regex.
        /// </summary>
        /// <param name="allowPoundStar">if set to <c>true</c> [allow pound star].</param>
        /// <param name="allowWildCards">if set to <c>true</c> [allow wild cards].</param>
        /// <param name="allowSingleDigits">if set to <c>true</c> [allow single digits].</param>
        /// <param name="allowAnyLength">if set to <c>true</c> [allow any length].</param>
        private void constructRegex(bool allowPoundStar, bool allowWildCards, bool allowSingleDigits, bool allowAnyLength, bool allowCharacters){
            constructRegex(allowPoundStar, allowWildCards, allowSingleDigits, allowAnyLength, allowCharacters, false);
        }
        /// <summary>
        /// Builds the anchored, case-insensitive regex that a single, non-range entry must match.
        /// Length runs from sMin to sMax digits, and an empty sMax leaves the upper bound open.
        /// With single digits and any length allowed, the quantifier is {1,}. With neither allowed,
        /// it is {2,7}. With single digits allowed but neither wildcards nor any length, it is
        /// {1,1}, so exactly one character.
        /// </summary>
        private void constructRegex(bool allowPoundStar, bool allowWildCards, bool allowSingleDigits, bool allowAnyLength, bool allowCharacters, bool allowPlusSign) {

            string sMin = "2";
            string sMax = string.Empty;
            string sPlusSign = "";

            if (allowSingleDigits) {
                sMin = "1";
            }

            if (!allowAnyLength) {
                sMax = "7";
            }

            // This overrides the earlier values, so a form that allows no wildcards and no length
            // freedom accepts exactly one digit, e.g. "5" but not "55".
            if (allowSingleDigits && !allowWildCards && !allowAnyLength) {
                sMin = "1";
                sMax = "1";
            }
            string quantifier = @"{" + sMin + "," + sMax + "}";
            string charClass = @"[";
            if (allowWildCards) {
                // '?' joins the character class only when wildcards are allowed. 'x' is never in
                // the class and is handled by the alternatives below.
                charClass += @"\?";
            }
            if (allowPoundStar) {
                charClass += @"#\*";
            }
            charClass += @"\d]"; // Decimal digit
            if (allowPlusSign) {
                sPlusSign = @"(\+?)";
            }
            
            string pattern = charClass + quantifier;
            // The wildcard alternatives let an 'x' sit before the run, after it, or at both ends.
            // With a 'x' present, the run may be as short as one character even when sMin is 2.
            // For example, "x5", "5x" and "x5x" are valid while a bare "5" is not.
            // RegexOptions.IgnoreCase makes "X" equivalent to "x".
            if (allowWildCards) {
                pattern = @"(x?" + charClass + quantifier + @"x?)|(x" + charClass +
                          @"{1," + sMax + "})|(" + charClass + @"{1," + sMax +
                          @"}x)|" + "(x" + charClass + @"{1," + sMax + @"}x)";
            }
            
            // Adds words of letters and digits separated by single spaces, e.g. "sales desk 2".
            // This is appended as a further alternative, so digit patterns stay valid.
            if (allowCharacters) {
                pattern += @"|([\p{L}\d]+([ ][\p{L}\d]+)*)"; // Matches a word character + Any character in Unicode Block L; e.g. letter
            }

            // The whole alternation is wrapped so the anchors apply to every branch, with an
            // optional leading '+' when allowPlusSign is set.
            pattern = "^(" + sPlusSign + pattern + ")$";
            mValidationExpression = new Regex(pattern, RegexOptions.IgnoreCase);
        }

        /// <summary>
        /// Checks to see if the multi pattern entry is valid.
        /// </summary>
        /// <param name="metaPattern">The pattern to check (e.g. XXXX, XXXXX, XXXXXX,2000, etc)</param>
        /// <returns>True if metaPattern is valid.</returns>
        private bool checkMetaPattern(string metaPattern) {

            // When editing ensure the value does not contain a comma.
            if (m_editingValue && metaPattern.Contains(',')) {
                return false;
            }

            // Rejects empty items, so "1,,2", ",1" and "1," all fail. A value is accepted only if
            // every comma item passes CheckPattern.
            if (Regex.IsMatch(metaPattern, @"^([^,]+(,[^,]+)*)$")) {
                string[] patterns = metaPattern.Split(',');
                return patterns.All(CheckPattern);
            }
            return false;
        }

        /// <summary>
        /// Checks to see if the range is valid.
        /// </summary>
        /// <param name="pattern">The range to check (e.g. 500 - 600)</param>
        /// <returns>True if the range is valid.</returns>
        private bool checkRange(string pattern) {
            // Expects exactly one '-', as CheckPattern guarantees. Both sides must pass the regex,
            // be digits only and parse as long, with from strictly below to. For example,
            // "500-600" passes, while "600-500" and "5x-60" fail.
            string[] range = pattern.Split('-');
            string patternFrom = range[0];
            string patternTo = range[1];

            if (mValidationExpression.IsMatch(patternFrom) && mValidationExpression.IsMatch(patternTo)) {
                long from, to;
                bool isNumFrom = long.TryParse(patternFrom, out from);
                bool isNumTo = long.TryParse(patternTo, out to);
                if (Regex.IsMatch(patternFrom, @"^(\d{1,})$") &
                    Regex.IsMatch(patternTo, @"^(\d{1,})$")) {
                    return CheckPattern(patternFrom) && CheckPattern(patternTo) && from < to && isNumFrom && isNumTo;
                }
                return false;
            }
            return false;
        }

        /// <summary>
        /// Determines an example from the given pattern.
        /// </summary>
        /// <param name="pattern">The patter describing the example</param>
        /// <param name="random">The Random object used to randomize an example</param>
        /// <param name="minimum">The minimum value of the random number.</param>
        /// <param name="maximum">The maximum value of the random number.</param>
        /// <returns>A string representation of an example digit pattern.</returns>
        private static string getExample(string pattern, Random random, int minimum, int maximum) {
            // Each '?' becomes a random digit from 0 to 8, since Random.Next(9) excludes 9.
            if (pattern.Contains("?")) {
                int ltEqual = pattern.Split('?').Length;
                string[] splitStrings = pattern.Split('?');
                pattern = string.Empty;
                foreach (string section in splitStrings) {
                    if (ltEqual > 1) {
                        pattern += string.Format("{0}{1}", section, random.Next(9));
                    } else {
                        pattern += section;
                    }
                    ltEqual--;
                }
            }

            // Each 'x' becomes a random number in [minimum, maximum), so one 'x' can expand to
            // several digits. The text is lower-cased first, so "X" is replaced too.
            if (pattern.ToLowerInvariant().Contains("x")) {
                int ltEqual = pattern.ToLowerInvariant().Split('x').Length;
                string[] splitStrings = pattern.ToLowerInvariant().Split('x');
                pattern = string.Empty;
                foreach (string section in splitStrings) {
                    if (ltEqual > 1) {
                        pattern += string.Format("{0}{1}", section, random.Next(minimum, maximum));
                    } else {
                        pattern += section;
                    }
                    ltEqual--;
                }
            }
            return pattern;
        }

        /// <summary>
        /// Tests a DNIS against the pattern in this activity.
        /// </summary>
        /// <param name="pattern">The value to test the DNIS as</param>
        /// <returns>True if the DNIS matches the pattern</returns>
        private bool test(string pattern) {
            // The empty token and false flag are passed unchanged to
            // ActivityHelper.PatternMatches, as in the sibling duplicate check.
            return ActivityHelper.PatternMatches(pattern, GetItems(), false, new Token(string.Empty));
        }

        /// <summary>
        /// Binds the Grid with the new data source.
        /// </summary>
        private void bindDataSource() {
            if (gridPatterns != null && gridPatterns.Grid != null) {
                // Unbinding and rebinding inside BeginUpdate/EndUpdate forces the grid to pick up
                // rows removed directly from m_patterns.
                gridPatterns.Grid.BeginUpdate();
                if (m_patterns != null) {
                    gridPatterns.Grid.DataSource = null;
                    gridPatterns.Grid.DataSource = m_patterns;
                }

                gridPatterns.Grid.EndUpdate(false);
                gridPatterns.Grid.Reinitialize();
                gridPatterns.Grid.Refresh();
            }
        }

        /// <summary>
        /// Adds the pattern strings of this instance as new branches.
        /// </summary>
        private void addBranch() {
            // With AddEachConditionSeparately checked, GetItems has already expanded ranges, so
            // "500-502" becomes three branches. An empty list adds nothing.
            List<string> strings = GetItems();
            if (strings.Count == 0) {
                return;
            }

            if (AddEachConditionSeparately) {
                foreach (string currentString in strings) {
                    BranchCondition newCondition = fAddBranch(new List<string> { currentString });
                    // The reporting flag is set on the new condition before it joins the owner's
                    // ChildBranches.
                    newCondition.IsReportable = IsReportable;
                    m_owner.Properties["ChildBranches"].Collection.Add(newCondition);
                }
            } else {
                BranchCondition newCondition = fAddBranch(strings);
                newCondition.IsReportable = IsReportable;
                m_owner.Properties["ChildBranches"].Collection.Add(newCondition);
                // In the combined case, the flag is also written through the model item of the
                // last child, which is the one just added.
                m_owner.Properties["ChildBranches"].Collection.Last().Properties["IsReportable"].SetValue(IsReportable);
            }
           
        }

        /// <summary>
        /// Hides the add panel.
        /// </summary>
        private void hideAddPanel() {
            pnlAdd.Visible = false;
            pnlAdd.Height = 42;
            pnlAdd.Width = 180;
            txtPattern.Text = string.Empty;
            // Restores editability only after an edit. TableControl_CellClick had made the column
            // read-only.
            if (m_editingValue) {
                gridPatterns.Grid.TableDescriptor.Columns[0].ReadOnly = false;
            }
            gridPatterns.Grid.TableControl.CurrentCell.EndEdit();
        }

        /// <summary>
        /// Gets the owner activity's parent branch activities collection.
        /// </summary>
        /// <returns>The owner activity's parent branch activities collection.</returns>
        private ModelItemCollection GetOwnerChildBranchActivities() {
            // A BranchPattern owner sits two levels below the activity that owns the branches, so
            // its siblings are the grandparent's ChildBranches.
            if (m_owner.GetCurrentValue() is BranchPattern) {
                return m_owner.Parent.Parent.Properties["ChildBranches"].Collection;
            }
            return m_owner.Properties["ChildBranches"].Collection;
        }

        /// <summary>
        /// Imports patterns from the database.
        /// </summary>
        private void importFromDatabase() {
            ImportForm importForm = null;
            try {
                // The import dialog returns the chosen rows in Tag as DataRowView objects, and the
                // first column of each is added. Duplicates and invalid values are skipped
                // silently.
                importForm = new ImportForm(m_patternType);

                if (importForm != null) {
                    importForm.ShowDialog();
                    if (importForm.Tag != null) {
                        var items = (object[])importForm.Tag;
                        foreach (DataRowView view in items) {
                            this.Add(view.Row[0].ToString(), false);
                        }
                        EnableOKButton();
                    }
                }
            }
            catch (InvalidOperationException)
            {
                if (importForm != null) {
                    importForm.Close();
                }
            }
            finally {
                if (importForm != null) {
                    importForm.Dispose();
                }
            }
        }

        /// <summary>
        /// Checks if the pattern is already in the sibling branches.
        /// </summary>
        /// <param name="pattern"></param>
        /// <param name="showError">Should the existence of the pattern be displayed to the user.</param>
        /// <returns>True if the pattern exists</returns>
        private bool PatternExistsInSiblingBranches(string pattern, bool showError) {
            bool duplicate = false;
            if (m_owner != null) {
                // Sibling checks apply only to these three owner types. With any other owner,
                // nothing counts as a duplicate.
                if ((m_owner.GetCurrentValue() is MediaRecordVariableDigitPatternCompareActivity) || (m_owner.GetCurrentValue() is MenuActivity) || (m_owner.GetCurrentValue() is BranchPattern)) {
                    var children = GetOwnerChildBranchActivities();
                    foreach (var child in children) {
                        if (child.GetCurrentValue() is Branch) {
                            Branch childBranch = (Branch) child.GetCurrentValue();
                            ConditionDigitPattern childCondition = childBranch.Condition as ConditionDigitPattern;
                            // A pattern counts as a duplicate when a sibling's existing patterns
                            // match it, not only when the text is identical. The first matching
                            // sibling stops the search.
                            if( childCondition != null && ActivityHelper.PatternMatches(pattern, childCondition.Patterns, false, new Token(string.Empty))) {
                                duplicate = true;
                                if( !showError ) {
                                    break;
                                }

                                MessageBox.Show(this, string.Format(Properties.Resources.DuplicateEntryDescription, childBranch.DisplayName), Properties.Resources.DuplicateEntryDescriptionTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
                                break;
                            }
                        }
                    }
                }
            }
            return duplicate;
        }

        /// <summary>
        /// Resets the form --  pattern form gets recycled, when a csv containing multiple patterns is imported.
        /// </summary>
        private void resetForm() {
            // Clears rows and the change flag, and disables OK and Add Branch until a new row is
            // added, so one instance can be reused for each CSV line.
            m_patterns.Rows.Clear();
            m_changes = false;
            btnOK.Enabled = false;
            btnAddBranch.Enabled = false;
        }

        /// <summary>
        /// Toggles the reporting options based on the reporting level.
        /// </summary>
        /// <param name="level">The level of reporting functionality this model item is able to allow.</param>
        private void ToggleReportingOptions(ReportingLevel level) {
            // Only ReportingLevel.None changes anything. Reporting is hidden and off, and the
            // dialog is shrunk to fit without the reporting group.
            if (level == ReportingLevel.None) {
                grpReporting.Visible = false;
                chkReporting.Checked = false;

                //Adjust the size of the dialog if the checkbox is removed.
                Size = new System.Drawing.Size(367, 481);

                return;
            }
        }

        private void chkReporting_CheckedChanged(object sender, EventArgs e) {
            IsReportable = chkReporting.Checked;
            EnableOKButton();
        }

        private void EnableOKButton() {
            // OK and Add Branch are enabled by the same rule: the list has rows, or
            // AllowOKOnEmptyList is set. Add Branch also needs an addBranch function.
            btnOK.Enabled = this.AllowOKOnEmptyList || m_patterns.Rows.Count > 0;
            btnAddBranch.Enabled = btnOK.Enabled && fAddBranch != null;
        }
        #endregion
    }
}
