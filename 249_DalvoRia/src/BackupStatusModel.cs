/*
 * Holds a backup's status, error message, last backup date and file name as four string
 * properties. Each property reads and writes its own private field with no checks, so any value,
 * null included, is stored as given.
 */
namespace DalvoRia
{
    public class BackupStatusModel
    {
        private string _Status;
        public string Status
        {
            get
            {
                return _Status;
            }
            set
            {
                _Status = value;
            }
        }


        string _ErrorMessage;
        public string ErrorMessage
        {
            get
            {
                return _ErrorMessage;
            }
            set
            {
                _ErrorMessage = value;
            }
        }

        private string _LastBackupDate;
        /// <summary>
        /// The date is kept as text, so nothing here parses it or enforces a format.
        /// </summary>
        public string LastBackupDate
        {
            get
            {
                return _LastBackupDate;
            }
            set
            {
                _LastBackupDate = value;
            }
        }


        private string _FileName;
        public string FileName
        {
            get
            {
                return _FileName;
            }
            set
            {
                _FileName = value;
            }
        }

    }
}
