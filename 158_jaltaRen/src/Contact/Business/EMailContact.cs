using System;
using System.Data;

namespace jaltaRen.Contact.Business
{
    /// <summary>
    /// An email contact: the address message routing sends to, the contact's name, and the user and
    /// employee it belongs to (an employee's contact is kept in step by Configuration.Business.Employee).
    /// </summary>
    public class EMailContact : BaseContactBusiness
    {
        private Data.EmailContact _EmailContactData;
        private string _RecipientAddress = string.Empty;
        private string _FirstName = string.Empty;
        private string _LastName = string.Empty;
        private Guid _FKEmployee;
        private bool _ContactExists;

        public EMailContact(string vstrConnString)
        {
            _ConnString = vstrConnString;
            _EmailContactData = new Data.EmailContact(_ConnString);
            _DataLayer = _EmailContactData;
        }

        /// <summary>
        /// Loads the contact of the employee FKEmployee; ContactExists tells whether it has one.
        /// </summary>
        public EMailContact(string vstrConnString, Guid FKEmployee) : this(vstrConnString)
        {
            _FKEmployee = FKEmployee;
            FillMe(_EmailContactData.GetContactByEmployeeID(FKEmployee));
        }

        public bool ContactExists
        {
            get { return _ContactExists; }
        }

        public string RecipientAddress
        {
            get { return _RecipientAddress; }
            set { _RecipientAddress = value; }
        }

        public string FirstName
        {
            get { return _FirstName; }
            set { _FirstName = value; }
        }

        public string LastName
        {
            get { return _LastName; }
            set { _LastName = value; }
        }

        protected override void FillMe(DataTable vData)
        {
            _ContactExists = vData != null && vData.Rows.Count > 0;
            if (!_ContactExists)
                return;
            DataRow row = vData.Rows[0];
            _intID = (Guid)row["PKey"];
            _RecipientAddress = Convert.ToString(row["RecipientAddress"]);
            _FirstName = Convert.ToString(row["FirstName"]);
            _LastName = Convert.ToString(row["LastName"]);
            _UserID = row["UserID"] is Guid user ? user : Guid.Empty;
        }

        public override void AddNew()
        {
            _intID = _EmailContactData.AddNew(_RecipientAddress, _FirstName, _LastName, _UserID, _FKEmployee);
            _ContactExists = true;
        }

        public void AddNew(string vRecipientAddress, string vFirstName, string vLastName, Guid vUserPkey, Guid FKEmployee)
        {
            _RecipientAddress = vRecipientAddress;
            _FirstName = vFirstName;
            _LastName = vLastName;
            _UserID = vUserPkey;
            _FKEmployee = FKEmployee;
            AddNew();
        }

        public override void Update()
        {
            _EmailContactData.Update(_intID, _RecipientAddress, _FirstName, _LastName, _UserID, _FKEmployee);
        }

        public override void Dispose()
        {
            _EmailContactData = null;
            _DataLayer = null;
        }
    }
}
