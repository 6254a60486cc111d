/*
 * An alarm action that colours one named cell in an Xceed grid row and can reset it. It is built
 * from a row key, field name, row and two colours. Only the key, field name and colours are
 * serialized; the row and grid are not. After deserialization Initialize supplies the row through
 * a target table. When that row has been detached from its grid, Perform looks for a row in the
 * last captured grid whose "Pkey" cell equals the key.
 */
using System;
using System.Linq;
using System.Runtime.Serialization;
using Xceed.Grid;
using System.Collections;
using jaltaRen.Framework.Common.Logging;
using System.Drawing;
using jaltaRen.Alarms.Common;

namespace jaltaRen.WinForms.Monitors
{
    #region XceedCellColourAction
    [Serializable]
    public class XceedCellColourAction : BaseAction, IColourAction
    {
        /// <summary>
        /// Names in SerializationInfo; the deserialization constructor and GetObjectData must use
        /// the same four.
        /// </summary>
        const string KEY = "key";
        const string FIELDNAME = "fieldName";
        const string CELL_FORECOLOUR = "cellForeColour";
        const string CELL_BACKCOLOUR = "cellBackColour";

        [NonSerialized]
        GridControl mGridControl;
        [NonSerialized]
        Color mBackColor;
        [NonSerialized]
        string mFieldName;
        [NonSerialized]
        Color mForeColour;
        [NonSerialized]
        object mKey;
        [NonSerialized]
        private DataRow mRow;

        /// <summary>
        /// Key that Initialize reads from the targets table.
        /// </summary>
        public const string XCEED_TARGET_ROW = "XCeedCellCoulourActionTargetRow";

        public XceedCellColourAction(object aKey, string aFieldName, DataRow aRow, Color aForeColour, Color aBackColor)
        {
            mKey = aKey;
            mFieldName = aFieldName;
            Row = aRow;
            mForeColour = aForeColour;
            mBackColor = aBackColor;
        }

        /// <summary>
        /// Leaves Row and the captured grid null; Initialize has to supply the row before Perform
        /// or Unperform.
        /// </summary>
        public XceedCellColourAction(SerializationInfo aInfo, StreamingContext aContext)
        {
            mKey = aInfo.GetValue(KEY, typeof(object));
            mFieldName = (string)aInfo.GetValue(FIELDNAME, typeof(string));
            mForeColour = (Color)aInfo.GetValue(CELL_FORECOLOUR, typeof(Color));
            mBackColor = (Color)aInfo.GetValue(CELL_BACKCOLOUR, typeof(Color));
        }

        /// <summary>
        /// Setting a row also captures its grid, but a null or detached row leaves the previously
        /// captured grid in place.
        /// </summary>
        public DataRow Row
        {
            get
            {
                return mRow;
            }
            set
            {
                mRow = value;
                if (mRow != null && mRow.GridControl != null)
                {
                    mGridControl = mRow.GridControl;
                }
            }
        }

        public object DeviceID
        {
            get
            {
                return mKey;
            }
            set
            {
                mKey = value;
            }
        }

        public string FieldName
        {
            get
            {
                return mFieldName;
            }
            set
            {
                mFieldName = value;
            }
        }

        public Color ForeColor
        {
            get
            {
                return mForeColour;
            }
            set
            {
                mForeColour = value;
            }
        }

        public Color BackColor
        {
            get
            {
                return mBackColor;
            }
            set
            {
                mBackColor = value;
            }
        }

        public override void Initialize(Hashtable aTargets)
        {
            // A missing entry or a value that is not a DataRow gives a null Row through the as
            // cast.
            Row = aTargets[XCEED_TARGET_ROW] as Xceed.Grid.DataRow;
        }

        public override void Perform()
        {
            // Reads Row.GridControl, so Row must already be set by the constructor or Initialize.
            if (Row.GridControl == null && mGridControl != null)
            {
                //if the datarow is not attached to the grid, it will be removed during deserialisation (can not find "parent grid")
                //therefore, we find the right datarow to be updated, and cell shall be updated in this datarow.
                DataRow row = mGridControl.DataRows.Cast<DataRow>().FirstOrDefault(aRow => mKey.Equals(aRow.Cells["Pkey"].Value));
                // When no row matches the key, the detached row is kept and still gets coloured.
                if (row != null)
                {
                    Row = row;
                }
            }
            Perform(Row);
        }

        /// <summary>
        /// Accepts a DataRow or a DataCell; any other type is ignored. Colours are written as
        /// given, so Color.Empty clears that colour instead of being skipped.
        /// </summary>
        public override void Perform(object aTarget)
        {
            if (aTarget != null)
            {
                if (aTarget is DataRow)
                {
                    var datarow = aTarget as DataRow;
                    // IndexOf returns -1 for a missing column, so a row without mFieldName is left
                    // unchanged.
                    if (datarow.Cells.IndexOf(mFieldName) > -1)
                    {
                        datarow.Cells[mFieldName].BackColor = mBackColor;
                        datarow.Cells[mFieldName].ForeColor = mForeColour;
                    }
                }
                else if (aTarget is DataCell)
                {
                    var datacell = aTarget as DataCell;
                    datacell.BackColor = mBackColor;
                    datacell.ForeColor = mForeColour;
                }
            }
        }

        public override void Unperform()
        {
            Unperform(Row);
        }

        /// <summary>
        /// Clears both colours to Color.Empty. A DataRow is reset only while it has a ParentGrid,
        /// whereas a DataCell is always reset.
        /// </summary>
        public override void Unperform(object aTarget)
        {
            if (aTarget != null)
            {
                if (aTarget is DataRow)
                {
                    var datarow = aTarget as DataRow;
                    if (datarow.ParentGrid != null)
                    {
                        if (datarow.Cells.IndexOf(mFieldName) > -1)
                        {
                            datarow.Cells[mFieldName].BackColor = Color.Empty;
                            datarow.Cells[mFieldName].ForeColor = Color.Empty;
                        }
                    }
                }
                else if (aTarget is DataCell)
                {
                    var datacell = aTarget as DataCell;

                    datacell.BackColor = Color.Empty;
                    datacell.ForeColor = Color.Empty;
                }
            }
        }

        public override void GetObjectData(SerializationInfo aInfo, StreamingContext aContext)
        {
            aInfo.AddValue(KEY, mKey);
            aInfo.AddValue(FIELDNAME, mFieldName);
            aInfo.AddValue(CELL_FORECOLOUR, mForeColour);
            aInfo.AddValue(CELL_BACKCOLOUR, mBackColor);
        }

        /// <summary>
        /// The clone shares the same Row object and copies Disabled. The grid is captured only if
        /// that row is still attached, so a clone made from a detached row cannot search a grid in
        /// Perform.
        /// </summary>
        public override object Clone()
        {
            return new XceedCellColourAction(mKey, mFieldName, this.Row, mForeColour, mBackColor) { Disabled = this.Disabled };
        }
    }
    #endregion
}
