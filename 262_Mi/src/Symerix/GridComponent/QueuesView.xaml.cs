using Elasticsearch.Net;
using Nest;
using jaltaRen.Framework.Common.Collections;
using jaltaRen.MCC.Server.Common.Elasticsearch.Controllers;
using jaltaRen.MCC.Server.Common.Elasticsearch.Models;
using jaltaRen.MCC.Server.Common.Elasticsearch.Models.IndexRecord;
using jaltaRen.MCC.Server.Common.Models;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Input;
using D = System.Windows.Forms;
using Mi.GridComponent;

namespace Symerix.GridComponent
{
    /// <summary>
    /// Displays and edits the Queues of Case and Reply Template Records
    /// </summary>
    public partial class QueuesView
    {
        /// <summary>
        /// Initializes an instance of the component
        /// </summary>
        /// <param name="id">The record id</param>
        /// <param name="dateCreated">The date required to derived the index name</param>
        /// <param name="caseIndexController">The CaseIndexController</param>
        /// <param name="replyTemplateIndexController">The ReplyTemplateIndexController</param>
        /// <param name="elasticClient">The IElasticClient</param>
        public QueuesView(string id, DateTime? dateCreated, ICaseIndexController caseIndexController, IReplyTemplateIndexController replyTemplateIndexController, IDralelioElasticClient elasticClient)
        {
            // The view model is created by the XAML DataContext, so it exists only after
            // InitializeComponent; the casts before it would fail.
            InitializeComponent();
            ((EditQueuesViewModel)DataContext).Id = id;
            ((EditQueuesViewModel)DataContext).DateCreated = dateCreated;
            ((EditQueuesViewModel)DataContext).ElasticClient = elasticClient;
            ((EditQueuesViewModel)DataContext).CaseIndexController = caseIndexController;
            ((EditQueuesViewModel)DataContext).ReplyTemplateIndexController = replyTemplateIndexController;
        }

        private void FormUpdateQueues_OnClosing(object sender, CancelEventArgs e)
        {
            // Closing without unsaved changes needs no prompt. SavePending is cleared only after a
            // successful save or clear.
            if (!((EditQueuesViewModel)DataContext).SavePending) return;
            // Answering No cancels the close and keeps the dialog open with its edits.
            if (D.MessageBox.Show("Discard changes in Queue?", "Edit Queues", D.MessageBoxButtons.YesNo) == D.DialogResult.No)
                e.Cancel = true;
        }
    }


    /// <summary>
    /// Properties of the <see cref="QueuesView"/> component
    /// </summary>
    public class EditQueuesViewModel : ModelBase
    {
        private ObservableCollection<QueueModel> mQueues = new ObservableCollection<QueueModel>();
        private QueueModel mCurrentQueue;
        private bool mLoadingQueues;
        /// <summary>
        /// Holds the ids of queues whose properties changed after they were added to the
        /// collection. Ids are stored as strings, so a queue counts once however often it changes.
        /// </summary>
        private readonly HashSet<string> mModifiedQueues = new HashSet<string>();
        private bool mSavePending;

        /// <summary>
        /// Gets or sets the record id
        /// </summary>
        public string Id { get; set; }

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
        /// Gets or sets the case index controller.
        /// </summary>
        /// <value>The case index controller.</value>
        public ICaseIndexController CaseIndexController { get; set; }

        /// <summary>
        /// Gets or sets the reply template index controller.
        /// </summary>
        /// <value>The reply template index controller.</value>
        public IReplyTemplateIndexController ReplyTemplateIndexController { get; set; }

        /// <summary>
        /// Gets or sets the current queue
        /// </summary>
        public QueueModel CurrentQueue
        {
            get => mCurrentQueue;
            set
            {
                mCurrentQueue = value;
                RaisePropertyChangedEvent("CurrentQueue");
            }
        }

        /// <summary>
        /// Gets or sets the collection of queues
        /// </summary>
        public ObservableCollection<QueueModel> Queues
        {
            get => mQueues;
            set
            {
                mQueues = value;
                RaisePropertyChangedEvent("Queues");
            }
        }

        /// <summary>
        /// Gets or sets a flag indicating if the queues are being loaded
        /// </summary>
        public bool LoadingQueues
        {
            get => mLoadingQueues;
            set
            {
                mLoadingQueues = value;
                RaisePropertyChangedEvent("LoadingQueues");
            }
        }

        /// <summary>
        /// Gets a command invoked when a queue is selected
        /// </summary>
        public ICommand SelectQueue
        {
            get { return new DelegateCommand(() => { }); }
        }

        /// <summary>
        /// Gets or sets a boolean indicating if there are pending changes to save
        /// </summary>
        public bool SavePending
        {
            get => mSavePending;
            set
            {
                mSavePending = value;
                RaisePropertyChangedEvent("SavePending");
            }
        }

        /// <summary>
        /// Gets a command to read queues
        /// </summary>
        public ICommand ReadQueuesCommand
        {
            get { return new DelegateCommand(ReadQueues); }
        }

        /// <summary>
        /// Gets a command to save queues
        /// </summary>
        public ICommand SaveQueuesCommand
        {
            get { return new DelegateCommand(SaveQueues); }
        }

        public ICommand QueueChanged
        {
            get
            {
                return new DelegateCommand(() =>
                {
                    // Sets the property, so a SavePending change notification is raised.
                    if (!mSavePending) SavePending = true;
                });
            }
        }

        /// <summary>
        /// Initializes an instance of <see cref="EditQueuesViewModel"/>
        /// </summary>
        public EditQueuesViewModel()
        {
            // The handler is attached to the collection created here. If Queues is replaced
            // through its setter, items added to the new collection are not tracked.
            mQueues.CollectionChanged += (s, e) =>
            {
                // Only Add actions attach the handler. Removed items keep it, and a Reset from
                // Clear passes no items.
                if (e.Action == NotifyCollectionChangedAction.Add)
                    foreach (var queue in e.NewItems)
                        ((QueueModel)queue).PropertyChanged += QueuesPropertyChanged;
            };
        }

        private void ReadQueues()
        {
            // Reading is skipped once queues are shown, or while a read still runs, so it never
            // overwrites or duplicates edits still in the grid.
            if (Queues.Any() || LoadingQueues) return;
            LoadingQueues = true;
            // The index lookup runs off the UI thread. The continuation returns to the UI context
            // captured here because it touches bound collections and shows message boxes.
            Task.Run(() =>
            {
                List<NestedQueueRecord> queues;
                // A case controller marks a case record. Otherwise the record is read as a reply
                // template, which uses a single fixed index.
                if (CaseIndexController != null)
                    queues = ElasticClient.Get<CaseRecord>(Id, gd =>
                                gd.Index(string.Format("elderix_case_{0}_{1}", DateCreated.Value.Year, DateCreated.Value.Month)))
                            .Source.Queues;
                else
                    queues = ElasticClient.Get<ReplyTemplateRecord>(Id, gd =>
                                gd.Index("elderix_reply_template"))
                            .Source.Queues;
                return queues;
            })
            .ContinueWith(t =>
            {
                // Loading is reset before the fault check, so the progress bar hides and Save is
                // enabled again even when the read fails.
                LoadingQueues = false;
                if (t.IsFaulted)
                {
                    // Only the first inner exception of the aggregate is shown.
                    D.MessageBox.Show(string.Format("Exception occured while reading Queues of indexed id '{0}': {1}", Id, t.Exception.InnerExceptions[0].Message), "View Queues", D.MessageBoxButtons.OK, D.MessageBoxIcon.Error);
                    return;
                }
                // A record with no queues leaves the grid empty and CurrentQueue unchanged.
                if (t.Result == null || !t.Result.Any()) return;
                var queues = t.Result.Select(n => new QueueModel
                {
                    Id = n.Id,
                    Name = n.Name,
                    Reporting = n.Reporting
                });
                Queues.AddAll(queues);
                // The first added instance is selected, so the selection is the object in Queues.
                CurrentQueue = Queues.FirstOrDefault();
            }, TaskScheduler.FromCurrentSynchronizationContext());
        }

        private void SaveQueues()
        {
            // Nothing was read and nothing is selected, so there is nothing to save or clear.
            if (CurrentQueue == null && !Queues.Any()) return;
            // The user deleted every row, so the queues are removed in the index instead of
            // writing an empty list.
            if (!Queues.Any())
            {
                DeleteQueues();
                return;
            }
            LoadingQueues = true;
            Task.Run(() =>
            {
                // Copies the grid rows before the index calls. The loop still reads the UI-bound
                // collection from the worker thread.
                var queues = new QueueModel[Queues.Count];
                for (int i = 0; i < Queues.Count; i++)
                    queues[i] = Queues[i];
                // The whole record is fetched and written back with its queue list replaced. The
                // grid order becomes the stored order.
                if (CaseIndexController != null)
                {
                    // Case indexes are split by month of creation. For example, a record created
                    // in March 2023 is read from elderix_case_2023_3, because the month is not
                    // zero-padded.
                    var caseRecord = ElasticClient.Get<CaseRecord>(Id, gd =>
                        gd.Index(string.Format("elderix_case_{0}_{1}", DateCreated.Value.Year, DateCreated.Value.Month)))
                        .Source;
                    // An existing list is cleared in place. A missing list is created so AddRange
                    // has a target.
                    if (caseRecord.Queues != null) caseRecord.Queues.Clear();
                    else caseRecord.Queues = new List<NestedQueueRecord>();
                    caseRecord.Queues.AddRange(queues.Select(n => new NestedQueueRecord(n.Id, n.Reporting, n.Name)));
                    CaseIndexController.Update(caseRecord);
                    // Returns the stored queues so the grid shows exactly what was written.
                    return caseRecord.Queues.Select(n => n.ToQueueModel());
                }
                var template = ElasticClient.Get<ReplyTemplateRecord>(Id, gd =>
                    gd.Index("elderix_reply_template"))
                    .Source;
                if (template.Queues != null) template.Queues.Clear();
                else template.Queues = new List<NestedQueueRecord>();
                template.Queues.AddRange(queues.Select(n => new NestedQueueRecord(n.Id, n.Reporting, n.Name)));
                ReplyTemplateIndexController.Update(template);
                return template.Queues.Select(n => n.ToQueueModel());
            })
            .ContinueWith(t =>
            {
                LoadingQueues = false;
                if (t.IsFaulted)
                {
                    D.MessageBox.Show(string.Format("Exception occured while updating Queues of id '{0}': {1}", Id, t.Exception.InnerExceptions[0].Message), "Update Queues", D.MessageBoxButtons.OK, D.MessageBoxIcon.Error);
                    return;
                }
                // Clear raises a Reset, so no handlers are detached. The re-added items are new
                // instances.
                Queues.Clear();
                Queues.AddAll(t.Result);
                CurrentQueue = Queues.FirstOrDefault();
                SavePending = false;
                LoadingQueues = false;
                D.MessageBox.Show(string.Format("Queues of id '{0}' updated", Id), "Update Queues", D.MessageBoxButtons.OK);
            }, TaskScheduler.FromCurrentSynchronizationContext());
        }

        /// <summary>
        /// Removes all queues of the record through its index controller and does not re-read it.
        /// The grid is already empty at this point.
        /// </summary>
        private void DeleteQueues()
        {
            LoadingQueues = true;
            Task.Run(() =>
            {
                if (CaseIndexController != null)
                    CaseIndexController.RemoveQueues(Id, null);
                else
                    ReplyTemplateIndexController.RemoveQueues(Id);
            })
            .ContinueWith(t =>
            {
                LoadingQueues = false;
                if (t.IsFaulted)
                {
                    D.MessageBox.Show(string.Format("Exception occured while clearing Queues of record id '{0}': {1}", Id, t.Exception.InnerExceptions[0].Message), "Clear Queues", D.MessageBoxButtons.OK, D.MessageBoxIcon.Error);
                    return;
                }
                CurrentQueue = null;
                SavePending = false;
                LoadingQueues = false;
                D.MessageBox.Show(string.Format("Queues of record id '{0}' cleared", Id), "Clear Queues", D.MessageBoxButtons.OK);
            }, TaskScheduler.FromCurrentSynchronizationContext());
        }

        private void QueuesPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Throws if the sender is not a QueueModel, because the as-cast then yields null.
            mModifiedQueues.Add((sender as QueueModel).Id.ToString());
        }
    }

    /// <summary>
    /// Represents Queue
    /// </summary>
    public class QueueModel : ModelBase
    {
        private Guid mId;
        private string mName;
        private string mReporting;

        /// <summary>
        /// Gets or sets the queue id
        /// </summary>
        public Guid Id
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
        /// Gets or sets the reporting
        /// </summary>
        public string Reporting
        {
            get => mReporting;
            set
            {
                mReporting = value;
                RaisePropertyChangedEvent("Reporting");
            }
        }

        /// <summary>
        /// Compares two <see cref="QueueModel"/> instances
        /// </summary>
        /// <param name="obj">The object to compare</param>
        /// <returns>A boolean value indicating whether the two instances are equal</returns>
        public override bool Equals(object obj)
        {
            //Check for null or not of type
            if (obj is QueueModel queue)
            {
                // Two queues are equal when their Ids match. Name and Reporting are ignored.
                return Id.Equals(queue.Id);
            }
            return false;
        }

        /// <summary>
        /// Computes the hash code of this instance of <see cref="QueueModel"/>
        /// </summary>
        /// <returns>The hash code of this instance</returns>
        public override int GetHashCode()
        {
            // Kept consistent with Equals so that equal queues hash alike.
            return Id.GetHashCode();
        }
    }

    static class QueueRecordExtension
    {
        public static QueueModel ToQueueModel(this NestedQueueRecord queue) =>
            new QueueModel
            {
                Id = queue.Id,
                Name = queue.Name,
                Reporting = queue.Reporting
            };
    }
}
