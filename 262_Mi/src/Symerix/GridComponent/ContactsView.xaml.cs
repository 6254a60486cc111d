using Elasticsearch.Net;
using Nest;
using jaltaRen.Framework.Common.Collections;
using jaltaRen.MCC.Server.Common.Elasticsearch.Models;
using jaltaRen.MCC.Server.Common.Elasticsearch.Models.IndexRecord;
using System;
using System.Windows;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using D = System.Windows.Forms;
using Mi.GridComponent;
using GridType = Mi.GridComponent.GridType;

namespace Symerix.GridComponent
{
    /// <summary>
    /// Displays Contacts of Voice, Case and Message Records
    /// </summary>
    public partial class ContactsView
    {
        /// <summary>
        /// Initializes an instance of the component
        /// </summary>
        /// <param name="recordId">The record's id</param>
        /// <param name="dateCreated">The record's creation date</param>
        /// <param name="elasticClient">The IElasticClient</param>
        /// <param name="gridType">The grid type</param>
        public ContactsView(string recordId, DateTime? dateCreated, IDralelioElasticClient elasticClient, GridType gridType)
        {
            // The view model comes from the XAML DataContext, so it can only be reached after
            // InitializeComponent.
            InitializeComponent();
            ((ContactsViewModel)DataContext).RecordId = recordId;
            ((ContactsViewModel)DataContext).DateCreated = dateCreated;
            ((ContactsViewModel)DataContext).ElasticClient = elasticClient;
            ((ContactsViewModel)DataContext).GridType = gridType;
        }
    }

    /// <summary>
    /// Properties of the <see cref="ContactsView"/> component
    /// </summary>
    public class ContactsViewModel : ModelBase
    {
        private bool mReadingContacts;
        private ObservableCollection<ContactModel> mContacts = new ObservableCollection<ContactModel>();

        /// <summary>
        /// Gets or sets the index id
        /// </summary>
        public string RecordId { get; set; }

        /// <summary>
        /// Gets or sets the creation date of the indexed records
        /// </summary>
        public DateTime? DateCreated { get; set; }

        /// <summary>
        /// Gets or sets the elastic client.
        /// </summary>
        /// <value>The elastic client.</value>
        public IDralelioElasticClient ElasticClient { get; set; }

        /// <summary>
        /// Gets or sets the <see cref="GridType"/>
        /// </summary>
        public GridType GridType { get; set; }

        /// <summary>
        /// Gets or sets a flag indicating whether contacts are being read
        /// </summary>
        public bool ReadingContacts
        {
            get => mReadingContacts;
            set
            {
                mReadingContacts = value;
                RaisePropertyChangedEvent("ReadingContacts");
            }
        }

        /// <summary>
        /// Gets or sets the collection of Contacts
        /// </summary>
        public ObservableCollection<ContactModel> Contacts
        {
            get => mContacts;
            set
            {
                mContacts = value;
                RaisePropertyChangedEvent("Contacts");
            }
        }

        /// <summary>
        /// Gets a command to read the contacts of the record
        /// </summary>
        public ICommand ReadContactsCommand
        {
            get { return new DelegateCommand(ReadContacts); }
        }

        private void ReadContacts()
        {
            // Reading is skipped when contacts are already shown. It is also skipped with no
            // creation date, because the monthly index name cannot be built without one.
            if (Contacts.Any() || ReadingContacts || !DateCreated.HasValue) return;
            ReadingContacts = true;
            Task.Run(() =>
            {
                // Any grid type other than Message and Case is read as a voice record.
                switch (GridType)
                {
                    case GridType.Multimedia:
                        {
                            // Message indexes carry no elderix_ prefix. The month is not padded,
                            // so June 2022 is read from message_2022_6.
                            return (from n in ((MsgRecord)ElasticClient.Get<MsgRecord>(RecordId, gd =>
                                gd.Index(string.Format("message_{0}_{1}", DateCreated.Value.Year, DateCreated.Value.Month)))
                            .Source).Contacts
                                    select n.ToContactModel());
                        }
                    // The case index name follows the same monthly pattern used by QueuesView.
                    case GridType.Case:
                        {
                            return (from n in ((CaseRecord)ElasticClient.Get<CaseRecord>(RecordId, gd =>
                                    gd.Index(string.Format("elderix_case_{0}_{1}", DateCreated.Value.Year, DateCreated.Value.Month)))
                            .Source).Contacts
                                    select n.ToContactModel());
                        }
                    default:
                        {
                            return (from n in ((VoiceRecord)ElasticClient.Get<VoiceRecord>(RecordId, gd =>
                                    gd.Index(string.Format("elderix_voice_{0}_{1}", DateCreated.Value.Year, DateCreated.Value.Month)))
                            .Source).Contacts
                                    select n.ToContactModel());
                        }
                }
            })
            .ContinueWith(t =>
            {
                // The progress bar is hidden whether or not the read failed.
                ReadingContacts = false;
                if (t.IsFaulted)
                {
                    // The message names the grid type and record id so the failing lookup can be
                    // identified.
                    D.MessageBox.Show(string.Format("Exception '{0}' occured while reading contacts of {1} {2}", t.Exception.InnerExceptions[0].Message, GridType.ToString(), RecordId), "View Contacts", D.MessageBoxButtons.OK, D.MessageBoxIcon.Error);
                    return;
                }
                // The lazy query runs here on the UI thread, mapping each stored contact as it is
                // added.
                Contacts.AddAll(t.Result);
            }, TaskScheduler.FromCurrentSynchronizationContext());
        }
    }

    /// <summary>
    /// Represents Contact
    /// </summary>
    public class ContactModel : ModelBase
    {
        private string mId;
        private string mName;
        private string mEmail;
        private string mPhone;
        private string mMobilePhone;
        private string mExtension;

        /// <summary>
        /// Gets or sets the contact id
        /// </summary>
        public string Id
        {
            get => mId;
            set
            {
                mId = value;
                RaisePropertyChangedEvent("Id");
            }
        }

        /// <summary>
        /// Gets or sets the name
        /// </summary>
        public string Name
        {
            get => mName;
            set
            {
                mName = value;
                RaisePropertyChangedEvent("Name");
            }
        }

        /// <summary>
        /// Gets or sets the email
        /// </summary>
        public string Email
        {
            get => mEmail;
            set
            {
                mEmail = value;
                RaisePropertyChangedEvent("Email");
            }
        }

        /// <summary>
        /// Gets or sets the phone
        /// </summary>
        public string Phone
        {
            get => mPhone;
            set
            {
                mPhone = value;
                RaisePropertyChangedEvent("Phone");
            }
        }

        /// <summary>
        /// Gets or sets the mobile phone
        /// </summary>
        public string MobilePhone
        {
            get => mMobilePhone;
            set
            {
                mMobilePhone = value;
                RaisePropertyChangedEvent("MobilePhone");
            }
        }

        /// <summary>
        /// Gets or sets the extension
        /// </summary>
        public string Extension
        {
            get => mExtension;
            set
            {
                mExtension = value;
                RaisePropertyChangedEvent("Extension");
            }
        }
    }

    static class ContactRecordExtension
    {
        public static ContactModel ToContactModel(this NestedContactRecord contact) =>
            new ContactModel
            {
                Id = contact.Id,
                Name = contact.Name,
                Email = contact.Email,
                Phone = contact.Phone,
                MobilePhone = contact.MobilePhone,
                Extension = contact.Extension
            };
    }
}
