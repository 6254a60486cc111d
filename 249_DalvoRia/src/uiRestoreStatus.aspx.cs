/*
 * Holds a restore's status text, error message and last restore date as three string properties,
 * each read and written straight through its private field with no checks. All three start as
 * null, and the date is kept as text, so formatting and parsing are left to the caller.
 */
namespace DalvoRia
{
    public class RestoreStatusModel
    {
        private string _Status;
        private string _ErrorMessage;
        private string _LastRestoreDate;

        public string Status
        {
            get
            {
                string argReturn = _Status;
                return argReturn;
            }

            set
            {
                _Status = value;
            }
        }

        public string ErrorMessage
        {
            get
            {
                string argReturn = _ErrorMessage;
                return argReturn;
            }

            set
            {
                _ErrorMessage = value;
            }
        }

        public string LastRestoreDate
        {
            get
            {
                string argReturn = _LastRestoreDate;
                return argReturn;
            }

            set
            {
                _LastRestoreDate = value;
            }
        }
    }
}
