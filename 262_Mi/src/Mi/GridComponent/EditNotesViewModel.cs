using jaltaRen.Framework.Common.Collections;
using jaltaRen.MCC.Server.Common.Elasticsearch.Controllers;
using jaltaRen.MCC.Server.Common.Elasticsearch.Models;
using jaltaRen.MCC.Server.Common.Elasticsearch.Models.IndexRecord;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Input;

namespace Mi.GridComponent
{
	/// <summary>
	/// Edits the notes of one case in memory. Each save or delete rereads the whole case, replaces
	/// its note list and writes the case back.
	/// </summary>
	public class EditNotesViewModel : ModelBase
	{
		/// <summary>
		/// Ids of notes whose properties changed since they were added to Notes. Only these get a
		/// fresh ModifiedOn on save.
		/// </summary>
		private readonly HashSet<string> mModifiedNotes = new HashSet<string>();
		private ObservableCollection<NoteModel> mNotes = new ObservableCollection<NoteModel>();
		private NoteModel mCurrentNote;
		private bool mLoadingNotes;
		private bool mSavePending;
		private bool mIsPreviousNoteButtonEnabled;
		private bool mIsNextNoteButtonEnabled;

		public string CaseId { get; set; }

		public Nullable<DateTime> DateCreated { get; set; }

		public IDralelioElasticClient ElasticClient { get; set; }

		public ICaseIndexController Controller { get; set; }

		/// <summary>
		/// Setting this also recomputes both navigation flags from the note's position. A note not
		/// in Notes has index -1, so the previous flag is set false.
		/// </summary>
		public NoteModel CurrentNote
		{
			get
			{
				return mCurrentNote;
			}
			set
			{
				mCurrentNote = value;
				RaisePropertyChangedEvent(nameof(CurrentNote));

				// IndexOf relies on NoteModel.Equals, which compares Id only.
				IsPreviousNoteButtonEnabled = Notes.IndexOf(mCurrentNote) > 0;
				IsNextNoteButtonEnabled = Notes.IndexOf(mCurrentNote) < (Notes.Count - 1);
			}
		}

		public ObservableCollection<NoteModel> Notes
		{
			get
			{
				return mNotes;
			}
			set
			{
				mNotes = value;
				RaisePropertyChangedEvent(nameof(Notes));
			}
		}

		public bool LoadingNotes
		{
			get
			{
				return mLoadingNotes;
			}
			set
			{
				mLoadingNotes = value;
				RaisePropertyChangedEvent(nameof(LoadingNotes));
			}
		}

		public bool SavePending
		{
			get
			{
				return mSavePending;
			}
			set
			{
				mSavePending = value;
				RaisePropertyChangedEvent(nameof(SavePending));
			}
		}

		public bool IsPreviousNoteButtonEnabled
		{
			get
			{
				return mIsPreviousNoteButtonEnabled;
			}
			set
			{
				mIsPreviousNoteButtonEnabled = value;
				RaisePropertyChangedEvent(nameof(IsPreviousNoteButtonEnabled));
			}
		}

		public bool IsNextNoteButtonEnabled
		{
			get
			{
				return mIsNextNoteButtonEnabled;
			}
			set
			{
				mIsNextNoteButtonEnabled = value;
				RaisePropertyChangedEvent(nameof(IsNextNoteButtonEnabled));
			}
		}

		public ICommand ReadNotesCommand
		{
			get
			{
				return new DelegateCommand(() => ReadNotes());
			}
		}

		public ICommand SaveNotesCommand
		{
			get
			{
				return new DelegateCommand(() => SaveNotes());
			}
		}

		public ICommand DeleteNoteCommand
		{
			get
			{
				return new DelegateCommand(() => DeleteNote());
			}
		}

		/// <summary>
		/// Each get returns a new command instance. The commands never report CanExecute as false.
		/// </summary>
		public ICommand NoteChanged
		{
			get
			{
				return new DelegateCommand(() => { if (!mSavePending) { SavePending = true; } });
			}
		}

		public ICommand PreviousNoteCommand
		{
			get
			{
				return new DelegateCommand(() => SelectPreviousNote());
			}
		}

		public ICommand NextNoteCommand
		{
			get
			{
				return new DelegateCommand(() => SelectNextNote());
			}
		}

		#region Constructors/Destructor

		/// <summary>
		/// Hooks every note added to Notes so that any property change marks its Id as modified.
		/// Only Add actions are handled, and the handler is attached to mNotes, so it does not
		/// follow an instance assigned through the Notes setter.
		/// </summary>
		public EditNotesViewModel()
		{
			mNotes.CollectionChanged += (s, e) =>
			{
				if (e.Action == NotifyCollectionChangedAction.Add)
				{
					foreach (object o in e.NewItems)
					{
						(o as NoteModel).PropertyChanged += NotesPropertyChanged;
					}
				}
			};
		}

		#endregion Constructors/Destructor

		#region Private Methods

		/// <summary>
		/// Loads only once. If Notes already holds anything, or a read still runs, the call returns
		/// without touching the index.
		/// </summary>
		private void ReadNotes()
		{
			if (Notes.Any() || LoadingNotes)
			{
				return;
			}

			LoadingNotes = true;

			// The index name is built from the case's creation year and month, with no zero
			// padding, so month 3 gives a name ending in "_3". DateCreated must have a value, or
			// the task faults.
			Task<IEnumerable<NoteModel>> task = Task.Run(() =>
			{
				return
					ElasticClient.Get<CaseRecord>(CaseId, gd => gd.Index(string.Format("elderix_case_{0}_{1}", DateCreated.Value.Year, DateCreated.Value.Month))).Source.Notes
						.Select(n => n.ToNoteModel());
			});

			// The continuation is scheduled on the UI context captured here, so this method must
			// be called from the UI thread.
			task.ContinueWith(t =>
			{
				LoadingNotes = false;

				if (t.IsFaulted)
				{
					System.Windows.Forms.MessageBox.Show(string.Format("Exception '{0}' occured while reading notes of case '{1}' in index", t.Exception.InnerExceptions[0].Message, CaseId),
														 "View Notes",
														 System.Windows.Forms.MessageBoxButtons.OK,
														 System.Windows.Forms.MessageBoxIcon.Error);
				}
				else
				{
					// Adding the notes fires CollectionChanged, which hooks PropertyChanged on
					// each note. Later edits therefore mark them as modified.
					Notes.AddAll(t.Result);
					CurrentNote = Notes.FirstOrDefault();
				}
			}, TaskScheduler.FromCurrentSynchronizationContext());
		}

		/// <summary>
		/// Saves every note in Notes, not only the current one. Every note whose Id is in
		/// mModifiedNotes gets a new UTC ModifiedOn, while the others keep their stored time.
		/// </summary>
		private void SaveNotes()
		{
			if ((CurrentNote == null) || (!Notes.Any()))
			{
				return;
			}

			LoadingNotes = true;

			// Get the selected note identifier for after saving selection
			string noteId = CurrentNote.Id;

			Task<IEnumerable<NoteModel>> task = Task.Run(() =>
			{
				// NOTE:
				// 1. Update 'Get' is not supported as well as other variations as stated here
				//    https://www.elastic.co/guide/en/elasticsearch/client/net-api/7.x/nested-objects.html#updating-a-child-document
				//    so the option is to 'Get' parent, add/remove/update child variations on client and 'Update' parent
				// 2. This will override whatever the other applications like workflow are doing, for a second or so, until
				//    the next updated record is accessed
				var c = ElasticClient.Get<CaseRecord>(CaseId, gd => gd.Index(string.Format("elderix_case_{0}_{1}", DateCreated.Value.Year, DateCreated.Value.Month))).Source;

				// NOTE: Create an array in the same order as the 'Notes'
				// and swap in our modified note - this is quite ugly but
				// editing the notes here becomes more complicated because
				// we really need to be able to update the 'clean' note as
				// much as the 'modified' note and determine which one we
				// want to send to the server
				NoteModel[] newNotes = new NoteModel[Notes.Count];
				// This rebuilds the list in Notes order, so the stored order follows the screen
				// rather than the server. Any note added on the server since loading is dropped.
				for (int i = 0; i < Notes.Count; i++)
				{
					newNotes[i] = (i == Notes.IndexOf(mCurrentNote) ? mCurrentNote : Notes[i]);
				}

				// Put the new notes collection in
				c.Notes.Clear();
				// The Content of each note is written to the record's text field, which mirrors
				// ToNoteModel.
				c.Notes.AddRange(newNotes.Select(n => new NestedNoteRecord(n.Id, n.Content, n.From, n.CreatedOn, mModifiedNotes.Contains(n.Id) ? DateTime.UtcNow : n.ModifiedOn)));

				// Runs on a worker thread, so any exception from Get or Update surfaces as a
				// faulted task in the continuation.
				Controller.Update(c);

				// Return the new set
				return c.Notes.Select(n => n.ToNoteModel());
			});

			task.ContinueWith(t =>
			{
				LoadingNotes = false;

				if (t.IsFaulted)
				{
					System.Windows.Forms.MessageBox.Show(string.Format("Exception '{0}' occured while updating notes of case '{1}'", t.Exception.InnerExceptions[0].Message, CaseId),
														 "Update Case Notes",
														 System.Windows.Forms.MessageBoxButtons.OK,
														 System.Windows.Forms.MessageBoxIcon.Error);
				}
				else
				{
					// Clear the current list
					Notes.Clear();

					// Re-add all the updated notes
					Notes.AddAll(t.Result);

					// Re-select the note after saving
					CurrentNote = Notes.SingleOrDefault(n => n.Id == noteId);

					// The saved notes are new instances that are hooked again on Add.
					// mModifiedNotes is cleared, so only notes edited after this save get a new
					// time on later saves.
					mModifiedNotes.Clear();
					SavePending = false;
					LoadingNotes = false;

					System.Windows.Forms.MessageBox.Show(string.Format("Notes of case '{0}' updated", CaseId),
														 "Update Notes",
														 System.Windows.Forms.MessageBoxButtons.OK);
				}
			}, TaskScheduler.FromCurrentSynchronizationContext());
		}

		/// <summary>
		/// Asks for confirmation before deleting. Only an explicit No cancels.
		/// </summary>
		private void DeleteNote()
		{
			if ((CurrentNote == null) || (!Notes.Any()))
			{
				return;
			}

			// Get the selected note identifier for after saving selection
			string noteId = CurrentNote.Id;

			if (System.Windows.Forms.MessageBox.Show(string.Format("Are you sure you want to delete note '{0}'", noteId),
													 "Delete Case Note?",
													 System.Windows.Forms.MessageBoxButtons.YesNo,
													 System.Windows.Forms.MessageBoxIcon.Question) == System.Windows.Forms.DialogResult.No)
			{
				return;
			}

			LoadingNotes = true;

			// The follow-up selection is picked before the delete. It is the next note, or the
			// previous one when the last note is deleted, or none when only one note exists.
			int selectedNoteIndex = mNotes.IndexOf(mCurrentNote);
			// Worked example: with three notes and the middle one (index 1) selected, the note at
			// index 2 is chosen. If index 2 is selected instead, the note at index 1 is chosen.
			string noteIdToSelectAfterDeleting =
				mNotes.Count == 1 ? string.Empty :
					(selectedNoteIndex < (mNotes.Count - 1)) ? Notes[selectedNoteIndex + 1].Id : Notes[selectedNoteIndex - 1].Id;

			Task<IEnumerable<NoteModel>> task = Task.Run(() =>
			{
				// NOTE:
				// 1. Update 'Get' is not supported as well as other variations as stated here
				//    https://www.elastic.co/guide/en/elasticsearch/client/net-api/7.x/nested-objects.html#updating-a-child-document
				//    so the option is to 'Get' parent, add/remove/update child variations on client and 'Update' parent
				// 2. This will override whatever the other applications like workflow are doing, for a second or so, until
				//    the next updated record is accessed
				var c = ElasticClient.Get<CaseRecord>(CaseId, gd => gd.Index(string.Format("elderix_case_{0}_{1}", DateCreated.Value.Year, DateCreated.Value.Month))).Source;

				// Remove the note
				c.Notes.RemoveAll(n => n.Id == noteId);

				Controller.Update(c);

				// Return the new set
				return c.Notes.Select(n => n.ToNoteModel());
			});

			task.ContinueWith(t =>
			{
				LoadingNotes = false;

				if (t.IsFaulted)
				{
					System.Windows.Forms.MessageBox.Show(string.Format("Exception '{0}' occured while trying to delete note '{1}' of case '{2}'", t.Exception.InnerExceptions[0].Message, noteId, CaseId),
														 "Delete Case Note",
														 System.Windows.Forms.MessageBoxButtons.OK,
														 System.Windows.Forms.MessageBoxIcon.Error);
				}
				else
				{
					// Clear the current list
					Notes.Clear();

					// Re-add all the updated notes
					Notes.AddAll(t.Result);

					// The chosen Id may no longer exist if the server copy changed.
					// SingleOrDefault then gives null.
					if (Notes.Any())
					{
						// Select the next one if there is one selected before delete, other wise last one
						// Re-select the note after saving
						CurrentNote = (noteIdToSelectAfterDeleting == string.Empty ? null : Notes.SingleOrDefault(n => n.Id == noteIdToSelectAfterDeleting));
					}
					else
					{
						CurrentNote = null;
					}

					LoadingNotes = false;

					System.Windows.Forms.MessageBox.Show(string.Format("Note '{0}' of case '{1}' deleted", noteId, CaseId),
														 string.Format("Delete Note '{0}'", noteId),
														 System.Windows.Forms.MessageBoxButtons.OK);
				}
			}, TaskScheduler.FromCurrentSynchronizationContext());
		}

		/// <summary>
		/// There is no bounds check. The first note gives index -1 and throws, and a current note
		/// that is not in Notes also gives -1.
		/// </summary>
		private void SelectPreviousNote()
		{
			CurrentNote = Notes[Notes.IndexOf(mCurrentNote) - 1];
		}

		/// <summary>
		/// There is no bounds check. Calling this on the last note throws
		/// ArgumentOutOfRangeException.
		/// </summary>
		private void SelectNextNote()
		{
			CurrentNote = Notes[Notes.IndexOf(mCurrentNote) + 1];
		}

		private void NotesPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
		{
			mModifiedNotes.Add((sender as NoteModel).Id);
		}

		#endregion Private Methods
	}
}
