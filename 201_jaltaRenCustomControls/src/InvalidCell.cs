/*
 * Serializable record of a grid row that failed validation. It holds the row index, an optional
 * description and an IsCurrent flag, and all three can be changed after construction.
 */
using System;

namespace jaltaRen.CustomControls
{
    [Serializable()]
    public class InvalidCell
    {
        public InvalidCell(int rowIndex, string description)
        {
            m_rowIndex = rowIndex;
            m_description = description;
        }

        /// <summary>
        /// Without a description, the text defaults to an empty string rather than null.
        /// </summary>
        public InvalidCell(int rowIndex)
            : this(rowIndex, string.Empty)
        { }

        bool m_isCurrent;

        public bool IsCurrent
        {
            get { return m_isCurrent; }
            set { m_isCurrent = value; }
        }

        int m_rowIndex;

        public int RowIndex
        {
            get { return m_rowIndex; }
            set { m_rowIndex = value; }
        }


        string m_description;

        public string Description
        {
            get { return m_description; }
            set { m_description = value; }
        }

    }
}
