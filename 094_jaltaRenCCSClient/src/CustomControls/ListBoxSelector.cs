/*
 * A two-list picker that moves items between an "available" list and an "assigned" list and
 * reports each move through events. The button handlers copy the selected items first, raise
 * MoveToAssigned or MoveToAvailable, and then add the items to one list and remove them from the
 * other. When the selection holds a fixed break or job type row, every selected row goes through
 * the optional validators, and only rows that pass are moved. The two SelectedIndexChanged
 * handlers keep the selection in one list at a time and forward the current selection to
 * listeners. Setup fills both lists, and the list boxes hold the caller's objects as they are.
 */
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using jaltaRen.CCS.Data;
using System.Data;
using System;
namespace jaltaRen.CCS.Client.CustomControls
{
    public partial class ListBoxSelector : UserControl
    {
        #region Event Notifiers
        /// <summary>
        /// The move events fire before the list boxes change, so handlers still see the items in
        /// their source list.
        /// </summary>
        public event EventTypeSelectorHandler MoveToAssigned;
        public event EventTypeSelectorHandler MoveToAvailable;
        public event EventTypeSelectorHandler AssignedSelectionChanged;
        public event ListControlConvertEventHandler AssignedFormat;
        public event EventTypeSelectorHandler SelectionChanged;
        #endregion

        /// <summary>
        /// Set only through the write-only properties below. While a validator is null, rows of its
        /// type are accepted without a check.
        /// </summary>
        private FixedBreakAssociationValidator m_fixedBreakAssociationValidator;
        private FixedJobAssociationValidator m_fixedJobAssociationValidator;

        #region Default Constructor
        public ListBoxSelector()
        {
            InitializeComponent();

            // These handlers are hooked here rather than in the designer file, which wires only
            // the button clicks.
            listBoxAvailable.SelectedIndexChanged +=
                new System.EventHandler(this.listBoxAvailable_SelectedIndexChanged);
            listBoxAssigned.SelectedIndexChanged +=
                new System.EventHandler(this.listBoxAssigned_SelectedIndexChanged);
            listBoxAssigned.Format +=
                new ListControlConvertEventHandler
                (this.listBoxAssigned_Format);
        }
        #endregion

        #region Properties

        public FixedBreakAssociationValidator FixedBreakAssociationValidator
        {
            set
            {
                m_fixedBreakAssociationValidator = value;
            }
        }

        public FixedJobAssociationValidator FixedJobAssociationValidator
        {
            set
            {
                m_fixedJobAssociationValidator = value;
            }
        }

        #endregion

        #region Member Method
        /// <summary>
        /// Removing the selected item and inserting it at the same index makes the list format it
        /// again, which raises AssignedFormat, and then restores the selection. An assigned item
        /// must be selected, because SelectedIndex -1 would reach RemoveAt.
        /// </summary>
        public void ForceAssignedRedraw()
        {
            object saveSelectedItem = listBoxAssigned.SelectedItem;
            int saveSelectedIndex = listBoxAssigned.SelectedIndex;
            listBoxAssigned.Items.RemoveAt(saveSelectedIndex);
            listBoxAssigned.Items.Insert(saveSelectedIndex, saveSelectedItem);
            listBoxAssigned.SelectedIndex = saveSelectedIndex;
        }

        #endregion

        #region Event Handling Methods
        /// <summary>
        /// Lets the owner control how assigned items are shown; available items use DisplayMember
        /// alone.
        /// </summary>
        private void listBoxAssigned_Format(object sender, ListControlConvertEventArgs e)
        {
            if (AssignedFormat != null)
            {
                AssignedFormat(sender, e);
            }
        }

        /// <summary>
        /// Selecting in the available list clears the assigned selection. That fires
        /// listBoxAssigned_SelectedIndexChanged with index -1, which raises
        /// AssignedSelectionChanged with an empty list. SelectionChanged then gets a copy of the
        /// available selection.
        /// </summary>
        private void listBoxAvailable_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            listBoxAssigned.SelectedIndex = -1;

            if (SelectionChanged != null)
            {
                ArrayList selections = new ArrayList();
                foreach (object o in listBoxAvailable.SelectedItems)
                {
                    selections.Add(o);
                }
                SelectionChanged(selections);
            }
        }

        /// <summary>
        /// When the assigned list gains a selection, the available list is cleared and
        /// SelectionChanged gets the assigned items.
        /// </summary>
        private void listBoxAssigned_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if (listBoxAssigned.SelectedIndex != -1)
            {
                // The handler is detached while clearing the available list. Otherwise
                // listBoxAvailable_SelectedIndexChanged would run, set the assigned index to -1
                // and wipe the selection being reported.
                listBoxAvailable.SelectedIndexChanged -=
                    new System.EventHandler(listBoxAvailable_SelectedIndexChanged);
                listBoxAvailable.SelectedIndex = -1;
                listBoxAvailable.SelectedIndexChanged +=
                    new System.EventHandler(listBoxAvailable_SelectedIndexChanged);

                if (SelectionChanged != null)
                {
                    ArrayList selections = new ArrayList();
                    foreach (object o in listBoxAssigned.SelectedItems)
                    {
                        selections.Add(o);
                    }
                    SelectionChanged(selections);
                }
            }

            // Raised on every assigned change, including a cleared selection, which gives an empty
            // list.
            if (AssignedSelectionChanged != null)
            {
                ArrayList selections = new ArrayList();
                foreach (object o in listBoxAssigned.SelectedItems)
                {
                    selections.Add(o);
                }
                AssignedSelectionChanged(selections);
            }
        }
        #endregion

        #region Properties
        /// <summary>
        /// Both lists share one display member, and the getter reads it from the available list.
        /// </summary>
        public string DisplayMember
        {
            get { return listBoxAvailable.DisplayMember; }
            set
            {
                listBoxAvailable.DisplayMember = value;
                listBoxAssigned.DisplayMember = value;
            }
        }
        #endregion

        #region Member Methods

        /// <summary>
        /// The selection is cleared before the items, so the selection events fire while the items
        /// still exist.
        /// </summary>
        public void Clear()
        {
            ClearSelection();
            listBoxAvailable.Items.Clear();
            listBoxAssigned.Items.Clear();
        }

        public void ClearSelection()
        {
            listBoxAvailable.SelectedIndex = -1;
            listBoxAssigned.SelectedIndex = -1;
        }

        /// <summary>
        /// Returns true at the first available item that assignedList.Contains reports, so it uses
        /// that list's equality. An empty available list gives false.
        /// </summary>
        public static bool ListsHaveDuplicates(IList availableList, IList assignedList)
        {
            foreach (object oLocal in availableList)
            {
                if (assignedList.Contains(oLocal))
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Replaces the contents of both lists without raising the move events. Items are added in
        /// the order they are enumerated.
        /// </summary>
        public void Setup(IList available, IList assigned)
        {
            listBoxAvailable.Items.Clear();
            listBoxAssigned.Items.Clear();

            foreach (object oLocal in available)
            {
                listBoxAvailable.BeginUpdate();
                listBoxAvailable.Items.Add(oLocal);
                listBoxAvailable.EndUpdate();
            }

            foreach (object oLocal in assigned)
            {
                listBoxAssigned.BeginUpdate();
                listBoxAssigned.Items.Add(oLocal);
                listBoxAssigned.EndUpdate();
            }
        }

        public void AddAssigned(object assignedEntry)
        {
            listBoxAssigned.Items.Add(assignedEntry);
        }

        public void AddAvailable(object availableEntry)
        {
            listBoxAvailable.Items.Add(availableEntry);
        }

        /// <summary>
        /// The entry is removed from whichever list holds it, or from both if each has it.
        /// </summary>
        public void Remove(object entry)
        {
            if (listBoxAssigned.Items.Contains(entry))
                listBoxAssigned.Items.Remove(entry);
            if (listBoxAvailable.Items.Contains(entry))
                listBoxAvailable.Items.Remove(entry);
        }

        private void OnMoveToAssigned(IList items)
        {
            if (MoveToAssigned != null)
            {
                MoveToAssigned(items);
            }
        }

        private void OnMoveToAvailable(IList items)
        {
            if (MoveToAvailable != null)
            {
                MoveToAvailable(items);
            }
        }
        #endregion

        #region Events
        /// <summary>
        /// Selects every available item and then runs the single-move handler with null arguments,
        /// so the fixed-row validation applies here too.
        /// </summary>
        private void buttonMoveAllToAssigned_Click(object sender, System.EventArgs e)
        {
            for (int i = 0; i < listBoxAvailable.Items.Count; i++)
            {
                listBoxAvailable.SetSelected(i, true);
            }

            buttonMoveToAssigned_Click(null, null);
        }

        /// <summary>
        /// Does nothing when no available item is selected.
        /// </summary>
        private void buttonMoveToAssigned_Click(object sender, System.EventArgs e)
        {
            if (listBoxAvailable.SelectedItems.Count > 0)
            {
                // A copy is needed because selecting an item in the assigned list below clears the
                // available selection, and removing items would also change SelectedItems during
                // the loop.
                System.Collections.Generic.List<object> selectedAvailable = new System.Collections.Generic.List<object>();
                listBoxAssigned.BeginUpdate();
                listBoxAvailable.BeginUpdate();

                // If any selected item is a fixed break or job, every selected row is checked.
                // Otherwise the whole selection moves unchecked.
                bool anyFixed = false;
                foreach (object o in listBoxAvailable.SelectedItems)
                {
                    if ((o is ConfigurationData.tblBreakTypeRow &&
                            ((ConfigurationData.tblBreakTypeRow)o).IsFixed) ||
                        (o is ConfigurationData.tblJobTypeRow &&
                            ((ConfigurationData.tblJobTypeRow)o).IsFixed))
                    {
                        anyFixed = true;
                    }
                }
                // Example: selecting a fixed break and a plain job type sends both rows to the
                // validators, and the job validator also checks the non-fixed job row.
                if (anyFixed)
                {
                    List<DataRow> rows = new List<DataRow>();
                    foreach (object o in listBoxAvailable.SelectedItems)
                    {
                        rows.Add(o as DataRow);
                    }
                    selectedAvailable = moveFixedBreaksJobsToAssigned(rows);
                }
                else
                {
                    foreach (object o in listBoxAvailable.SelectedItems)
                    {
                        selectedAvailable.Add(o);
                    }
                    // Raised once with the whole selection, before any item moves.
                    OnMoveToAssigned(selectedAvailable);
                }

                // Only items returned by the validation path, or the whole copied selection, are
                // moved. Each moved item is then selected in the assigned list.
                foreach (object o in selectedAvailable)
                {
                    listBoxAssigned.Items.Add(o);
                    listBoxAvailable.Items.Remove(o);
                    listBoxAssigned.SelectedItem = o;
                }

                listBoxAssigned.EndUpdate();
                listBoxAvailable.EndUpdate();
            }
        }

        /// <summary>
        /// Each row is checked by the validator that matches its type. Rows that pass are collected
        /// for moving and are reported one at a time through MoveToAssigned as one-item lists,
        /// before the caller moves any of them. Example: three rows where the second fails give two
        /// MoveToAssigned calls, a return of two rows, and one message box.
        /// </summary>
        private List<object> moveFixedBreaksJobsToAssigned(List<DataRow> embeddedRows)
        {
            List<object> returnableRows = new List<object>();
            List<DataRow> notReturnableRows = new List<DataRow>();
            foreach (DataRow row in embeddedRows)
            {
                bool rowCanBeAssigned = true;
                if (row is ConfigurationData.tblBreakTypeRow &&
                    m_fixedBreakAssociationValidator != null)
                {
                    rowCanBeAssigned = m_fixedBreakAssociationValidator(
                    row as ConfigurationData.tblBreakTypeRow);
                }
                else if (row is ConfigurationData.tblJobTypeRow &&
                    m_fixedJobAssociationValidator != null)
                {
                    rowCanBeAssigned = m_fixedJobAssociationValidator(
                        row as ConfigurationData.tblJobTypeRow);
                }

                if (rowCanBeAssigned)
                {
                    returnableRows.Add((object)row);
                    List<DataRow> rowToBeMoved = new List<DataRow>();
                    rowToBeMoved.Add(row);
                    OnMoveToAssigned(rowToBeMoved);
                }
                else
                {
                    notReturnableRows.Add(row);
                }
            }
            // One message is shown after the loop however many rows failed, and the failed rows
            // stay in the available list.
            if (notReturnableRows.Count > 0)
            {
                MessageBox.Show(
                    Strings.MessageCannotAssociate, 
                    Strings.CaptionUnableToAssociate);
            }
            return returnableRows;
        }

        /// <summary>
        /// No validation runs in this direction. The selection is copied, reported, and then moved
        /// item by item, with each moved item selected in the available list.
        /// </summary>
        private void buttonMoveToAvailable_Click(object sender, System.EventArgs e)
        {
            if (listBoxAssigned.SelectedItems.Count > 0)
            {
                System.Collections.ArrayList selectedAssigned = new System.Collections.ArrayList();

                listBoxAssigned.BeginUpdate();
                listBoxAvailable.BeginUpdate();

                foreach (object o in listBoxAssigned.SelectedItems)
                {
                    selectedAssigned.Add(o);
                }

                OnMoveToAvailable(selectedAssigned);

                foreach (object o in selectedAssigned)
                {
                    listBoxAvailable.Items.Add(o);
                    listBoxAssigned.Items.Remove(o);
                    listBoxAvailable.SelectedItem = o;
                }

                listBoxAssigned.EndUpdate();
                listBoxAvailable.EndUpdate();
            }
        }

        /// <summary>
        /// Reports the live assigned collection before anything changes. The previously selected
        /// assigned items are saved so they can be selected again in the available list after the
        /// move.
        /// </summary>
        private void buttonMoveAllToAvailable_Click(object sender, System.EventArgs e)
        {
            OnMoveToAvailable(listBoxAssigned.Items);

            System.Collections.ArrayList selectedAssigned = new System.Collections.ArrayList();

            foreach (object o in listBoxAssigned.SelectedItems)
            {
                selectedAssigned.Add(o);
            }

            listBoxAssigned.BeginUpdate();
            listBoxAvailable.BeginUpdate();

            // Copies all assigned items across before the assigned list is cleared. Clearing the
            // selection first raises AssignedSelectionChanged with an empty list.
            listBoxAvailable.Items.AddRange(listBoxAssigned.Items);
            listBoxAssigned.SelectedIndex = -1;
            listBoxAssigned.Items.Clear();
            foreach (object o in selectedAssigned)
            {
                listBoxAvailable.SelectedItem = o;
            }

            listBoxAssigned.EndUpdate();
            listBoxAvailable.EndUpdate();
        }
        #endregion

        #region Properties
        /// <summary>
        /// Prefers the available list's selection and falls back to the assigned list. It returns
        /// null when neither list has a selection.
        /// </summary>
        public object SelectedItem
        {
            get
            {
                if (listBoxAvailable.SelectedItem != null)
                {
                    return listBoxAvailable.SelectedItem;
                }

                return listBoxAssigned.SelectedItem;
            }
        }

        public object SelectedAvailableItem
        {
            get
            {
                return listBoxAvailable.SelectedItem;
            }
        }

        public object SelectedAssignedItem
        {
            get
            {
                return listBoxAssigned.SelectedItem;
            }
        }

        public string TextAssigned
        {
            get
            {
                return listBoxAssigned.Text;
            }
            set
            {
                listBoxAssigned.Text = value;
            }
        }
        #endregion
    }
}
