using System;
using System.Configuration;

namespace jaltaRen.Configuration.BusinessObjects
{
    /// <summary>
    /// Used to determine if duplicate data row contains in csv file.
    /// </summary>
    /// <example>
    /// CSV File
    /// ---------- 
    /// Line 1 | A
    /// Line 2 | B
    /// Line 3 | C
    /// Line 4 | C
    /// -----------
    /// fields such as phone number, extension number are possible to be duplicate
    /// in csv file.
    /// [DuplicateLocation] is the phone number that cause duplication in the csv file.
    /// [DuplicateLineNumber] is the row number that cause duplication in the csv file.
    /// base on the simple example above. [DuplicateLocation] is C and
    /// [DuplicateLineNumber] is 4
    /// </example>
    /// 
    [Serializable]
    public class ImportCSVResponse
    {
        /// <summary>
        /// These defaults, zero records, an empty location and line 0, stand until the importer
        /// sets them. Line 0 never names a real row, because the example numbers rows from 1.
        /// </summary>
        private int m_NumberOfImportedRecords = 0;
        /// <summary>
        /// Starts as an empty string rather than null, so callers can read it without a null check.
        /// </summary>
        private string m_DuplicateLocation = "";
        private int m_DuplicateLineNumber = 0;

        /// <summary>
        /// Number of record succeeded in import.
        /// </summary>
        public int NumberOfImportedRecords
        {
            get { return m_NumberOfImportedRecords; }
            set { m_NumberOfImportedRecords = value; }
        }

        /// <summary>
        /// Location where is nod valid in csv file.
        /// </summary>
        public string DuplicateLocation
        {
            get { return m_DuplicateLocation; }
            set { m_DuplicateLocation = value; }
        }

        /// <summary>
        /// Line number(row number) in csv file where not valid.
        /// </summary>
        public int DuplicateLineNumber
        {
            get { return m_DuplicateLineNumber; }
            set { m_DuplicateLineNumber = value; }
        }
    }
}
