/*
 * Backs a window that shows and edits the media types of one indexed case. The host sets CaseId,
 * DateCreated, ElasticClient and Controller before any command runs. ReadMediaTypesCommand fetches
 * the case record on a worker task, maps its nested media types to MediaTypeModel items and fills
 * MediaTypes back on the UI context. SaveMediaTypesCommand re-reads the record, replaces its media
 * types with the current list, updates it through the controller and reloads the list from what
 * was written. LoadingMediaTypes guards both operations, and SavePending tracks unsaved edits for
 * the close prompt.
 */
using jaltaRen.MCC.Server.Common.Elasticsearch.Controllers;
using jaltaRen.MCC.Server.Common.Elasticsearch.Models;
using System;
using jaltaRen.Framework.Common;
using jaltaRen.Framework.Common.Collections;
using System.Collections.ObjectModel;
using System.Threading.Tasks;
using System.Windows.Input;
using jaltaRen.MCC.Server.Common.Elasticsearch.Models.IndexRecord;
using System.Linq;
using System.Windows.Forms;
using System.ComponentModel;
using System.Collections.Generic;

namespace Mi.GridComponent
{
    public class EditMediaTypesViewModel : ModelBase
    {
        #region Constructors

        public EditMediaTypesViewModel()
        {
            // Items added to the collection get their PropertyChanged routed to
            // MediaTypesPropertyChanged. Only Add actions are handled. The subscription is made on
            // the collection created in the field initializer, so a collection assigned later
            // through the MediaTypes setter gets no handler.
            mMediaTypes.CollectionChanged += (s, e) =>
            {
                if (e.Action == System.Collections.Specialized.NotifyCollectionChangedAction.Add)
                {
                    foreach (MediaTypeModel a in e.NewItems)
                    {
                        a.PropertyChanged += MediaTypesPropertyChanged;
                    }
                }
            };
        }
        #endregion

        #region Properties

        /// <summary>
        /// Id of the case document that is fetched and updated.
        /// </summary>
        public string CaseId
        {
            get;
            set;
        }

        /// <summary>
        /// Supplies the year and month that build the index name, so it must be non-null before a
        /// read or save.
        /// </summary>
        public DateTime? DateCreated
        {
            get;
            set;
        }

        public IDralelioElasticClient ElasticClient
        {
            get;
            set;
        }

        public ICaseIndexController Controller
        {
            get;
            set;
        }

        private MediaTypeModel mCurrentMediaType;
        /// <summary>
        /// After a read this is the first item; after a save it is the item whose name matches the
        /// one selected when saving.
        /// </summary>
        public MediaTypeModel CurrentMediaType
        {
            get
            {
                return this.mCurrentMediaType;
            }
            set
            {
                this.mCurrentMediaType = value;
                this.RaisePropertyChangedEvent("CurrentMediaType");
            }
        }

        /// <summary>
        /// ReadMediaTypes and SaveMediaTypes fill and clear this instance in place rather than
        /// assigning a new one.
        /// </summary>
        private ObservableCollection<MediaTypeModel> mMediaTypes = new ObservableCollection<MediaTypeModel>();
        public ObservableCollection<MediaTypeModel> MediaTypes
        {
            get
            {
                return mMediaTypes;
            }
            set
            {
                this.mMediaTypes = value;
                this.RaisePropertyChangedEvent("MediaTypes");
            }
        }

        private bool mLoadingMediaTypes;
        /// <summary>
        /// True while a read or save task runs. ReadMediaTypes does nothing while it is set, and
        /// each continuation clears it before checking for a fault.
        /// </summary>
        public bool LoadingMediaTypes
        {
            get
            {
                return this.mLoadingMediaTypes;
            }
            set
            {
                this.mLoadingMediaTypes = value;
                this.RaisePropertyChangedEvent("LoadingMediaTypes");
            }
        }

        public ICommand SelectMediaType
        {
            get
            {
                return new DelegateCommand(() =>
                {
                });
            }
        }

        private bool mSavePending;
        /// <summary>
        /// Set by MediaTypeChanged and cleared only after a successful save; the view reads it on
        /// closing to decide whether to ask about discarding changes.
        /// </summary>
        public bool SavePending
        {
            get
            {
                return this.mSavePending;
            }
            set
            {
                this.mSavePending = value;
                this.RaisePropertyChangedEvent("SavePending");
            }
        }

        #endregion

        #region Commands

        /// <summary>
        /// Names of media types whose PropertyChanged fired; being a set, repeated edits of the
        /// same name add one entry.
        /// </summary>
        private readonly HashSet<string> mModifiedMediaTypes = new HashSet<string>();

        /// <summary>
        /// Each get wraps the helper method in a new DelegateCommand.
        /// </summary>
        public ICommand ReadMediaTypesCommand
        {
            get
            {
                return new DelegateCommand(ReadMediaTypes);
            }
        }

        public ICommand SaveMediaTypesCommand
        {
            get
            {
                return new DelegateCommand(SaveMediaTypes);
            }
        }

        public ICommand MediaTypeChanged
        {
            get
            {
                return new DelegateCommand(() =>
                {
                    // Sets the property, so a SavePending change notification is raised
                    // here.
                    if (!mSavePending)
                    {
                        this.SavePending = true;
                    }
                });
            }
        }

        #endregion

        #region Helpers

        /// <summary>
        /// Fetches the case record on a thread-pool task and fills MediaTypes in a continuation
        /// scheduled on the caller's synchronization context, so the collection and properties
        /// change on that thread; it must be called where a synchronization context is current,
        /// such as the UI thread.
        /// </summary>
        private void ReadMediaTypes()
        {
            // Loads only once; a non-empty list, or a read still running, makes later read
            // requests do nothing.
            if (MediaTypes.Any() || this.LoadingMediaTypes)
            {
                return;
            }
            // Set before the task starts, so a second request arriving meanwhile returns at the
            // guard above.
            this.LoadingMediaTypes = true;

            Task
                .Run(() =>
                    {
                        // Select is deferred, so ToMediaTypeModel runs when t.Result is enumerated
                        // in the continuation, not inside the task.
                        return ElasticClient
                                    .Get<CaseRecord>(
                                        this.CaseId,
                                        gd =>
                                        {
                                            // Year and month come unpadded, e.g. created
                                            // 2021-03-05 gives "elderix_case_2021_3". DateCreated
                                            // must have a value or this throws inside the task and
                                            // the fault path below reports it.
                                            return gd.Index(string.Format("elderix_case_{0}_{1}", DateCreated.Value.Year, DateCreated.Value.Month));
                                        })
                                    .Source
                                    .MediaTypes
                                    .Select(
                                        n =>
                                        {
                                            return n.ToMediaTypeModel();
                                        });
                    })
                .ContinueWith(t =>
                    {
                        // Cleared first so both the error path and the success path release the
                        // guard.
                        this.LoadingMediaTypes = false;
                        if (t.IsFaulted)
                        {
                            // Only the first inner exception's message is shown; MediaTypes stays
                            // empty, so a later read request tries again.
                            System.Windows.Forms.MessageBox.Show(text:
                                                                    string.Format("Exception occured while reading MediaTypes of indexed case '{0}': {1}",
                                                                        this.CaseId,
                                                                        t.Exception.InnerExceptions[0].Message),
                                                                 caption: "View MediaTypes",
                                                                 buttons: MessageBoxButtons.OK,
                                                                 icon: MessageBoxIcon.Error);
                            return;
                        }

                        // Appends to the existing collection.
                        CollectionUtil.AddAll(this.MediaTypes, t.Result);
                        // The first listed item is selected; a case with no media types selects
                        // none.
                        this.CurrentMediaType = this.MediaTypes.FirstOrDefault();
                    },
                    TaskScheduler.FromCurrentSynchronizationContext());
        }

        /// <summary>
        /// Does nothing without a selection or with an empty list. It re-reads the stored record so
        /// its other fields keep their stored values, rewrites its media type list from MediaTypes
        /// in order, sends it through Controller.Update and rebuilds the list from what was
        /// written.
        /// </summary>
        private void SaveMediaTypes()
        {
            if (this.CurrentMediaType == null || !this.MediaTypes.Any())
            {
                return;
            }
            // Also set while saving, so ReadMediaTypes cannot start during a save.
            this.LoadingMediaTypes = true;

            // Name captured on the UI thread before the task so the selection can be found again
            // after the list is rebuilt.
            var curMediaType = this.CurrentMediaType.MediaType;

            Task
                .Run(() =>
                {
                    var caseRecord = ElasticClient
                                        .Get<CaseRecord>(this.CaseId,
                                                     gd =>
                                                     {
                                                         return gd.Index(string.Format("elderix_case_{0}_{1}",
                                                                                DateCreated.Value.Year, DateCreated.Value.Month));
                                                     })
                                        .Source;

                    // Copies MediaTypes in order into an array. IndexOf matches by name through
                    // MediaTypeModel.Equals, and the slot it finds takes mCurrentMediaType. For
                    // example, [A, B] with B selected yields [A, B].
                    var taggedTypes = new MediaTypeModel[MediaTypes.Count];
                    for (int i = 0; i < MediaTypes.Count; i++)
                    {
                        taggedTypes[i] = i == this.MediaTypes.IndexOf(mCurrentMediaType) ? mCurrentMediaType : MediaTypes[i];
                    }

                    // Clear followed by AddRange replaces the whole nested list, so a media type
                    // absent from MediaTypes is dropped from the record.
                    caseRecord.MediaTypes.Clear();
                    caseRecord.MediaTypes.AddRange(taggedTypes.Select(n => new NestedMediaTypeRecord(n.MediaType)));
                    Controller.Update(caseRecord);

                    // Returns the list as written, mapped back to models, so the window shows what
                    // was saved.
                    return caseRecord.MediaTypes.Select(n => n.ToMediaTypeModel());
                })
                .ContinueWith(t =>
                    {
                        this.LoadingMediaTypes = false;
                        // On failure the list, the selection and SavePending keep their values, so
                        // the user can save again.
                        if (t.IsFaulted)
                        {
                            MessageBox.Show(text:
                                    string.Format("Exception occured while updating MediaTypes of case '{0}': {1}", CaseId,
                                            t.Exception.InnerExceptions[0].Message),
                                    caption: "Update Case MediaTypes", buttons: MessageBoxButtons.OK,
                                    icon: MessageBoxIcon.Error);
                            return;
                        }

                        // Cleared before AddAll so the collection ends up as exactly the saved
                        // list.
                        MediaTypes.Clear();
                        CollectionUtil.AddAll(this.MediaTypes, t.Result);

                        // FirstOrDefault takes the first item if the saved list holds the same name
                        // twice, and yields null if the name is gone.
                        this.CurrentMediaType = this.MediaTypes.FirstOrDefault(n => n.MediaType == curMediaType);

                        this.SavePending = false;
                        this.LoadingMediaTypes = false;
                        MessageBox.Show(text: string.Format("MediaTypes of case '{0}' updated", this.CaseId),
                                caption: "Update MediaTypes", buttons: MessageBoxButtons.OK);
                    },
                    TaskScheduler.FromCurrentSynchronizationContext());
        }

        /// <summary>
        /// The name recorded is the value after the change, since MediaTypeModel's setter stores
        /// the value before raising the event.
        /// </summary>
        private void MediaTypesPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            mModifiedMediaTypes.Add((sender as MediaTypeModel).MediaType);
        }

        #endregion
    }
}
