/*
 * Holds one directory contact (id, name, email, phone, mobile phone and type) as bindable values.
 * Each setter stores the new value and then calls RaisePropertyChangedEvent with that property's
 * own name.
 */
namespace Mi.GridComponent
{
    public class DirectoryModel : ModelBase
    {
        private string mId;
        public string Id
        {
            get { return mId; }
            set
            {
                // The notification is raised on every assignment, even when the new value equals
                // the old one, because nothing compares them.
                mId = value;
                RaisePropertyChangedEvent( "Id" );
            }
        }

        private string mName;
        public string Name
        {
            get { return mName; }
            set
            {
                mName = value;
                RaisePropertyChangedEvent( "Name" );
            }
        }

        private string mEmail;
        public string Email
        {
            get { return mEmail; }
            set
            {
                mEmail = value;
                RaisePropertyChangedEvent( "Email" );
            }
        }

        private string mPhone;
        public string Phone
        {
            get { return mPhone; }
            set
            {
                mPhone = value;
                RaisePropertyChangedEvent( "Phone" );
            }
        }

        private string mMobilePhone;
        public string MobilePhone
        {
            get { return mMobilePhone; }
            set
            {
                mMobilePhone = value;
                RaisePropertyChangedEvent( "MobilePhone" );
            }
        }

        private string mType;
        public string Type
        {
            get { return mType; }
            set
            {
                mType = value;
                RaisePropertyChangedEvent( "Type" );
            }
        }
    }
}
