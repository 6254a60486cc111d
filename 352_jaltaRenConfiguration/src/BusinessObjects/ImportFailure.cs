using System;
using System.Configuration;

namespace jaltaRen.Configuration.BusinessObjects
{
    /// <summary>
    /// Failed to import during the csv file import.
    /// </summary>
   
    [Serializable]
    public class ImportFailure
    {
        private int m_line;
        private string m_fieldMapping;
        private string m_fieldValue;
        private Exception m_error;


        /// <summary>
        /// Leaves Line at 0 and FieldMapping, FieldValue and Error at null, so readers must check
        /// for null.
        /// </summary>
        public ImportFailure()
        {

        }

        /// <summary>
        /// No argument is checked; a null error is stored as given.
        /// </summary>
        public ImportFailure(int line, string fieldMapping, string fieldValue, Exception error)
        {
            m_line = line;
            m_fieldMapping = fieldMapping;
            m_fieldValue = fieldValue;
            m_error = error;
        }

        /// <summary>
        /// Line number(row number) in csv file where import failed.
        /// </summary>
        public int Line
        {
            get { return m_line; }
            set { m_line = value; }
        }

        /// <summary>
        /// Field that cause problem during import.
        /// </summary>
        public string FieldMapping
        {
            get { return m_fieldMapping; }
            set { m_fieldMapping = value; }
        }

        /// <summary>
        /// Content(value) of the field that cause problem in import.
        /// </summary>
        public string FieldValue
        {
            get { return m_fieldValue; }
            set { m_fieldValue = value; }
        }

        /// <summary>
        /// Detail (In the form of exception) that tells why import faile in this case.
        /// </summary>
        public Exception Error
        {
            get { return m_error; }
            set { m_error = value; }
        }

    }
}
