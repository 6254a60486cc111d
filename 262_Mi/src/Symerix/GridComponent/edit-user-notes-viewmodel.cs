/*
 * Loads, edits, saves and deletes the user notes stored inside one case document in Elasticsearch,
 * for a UI that binds to these properties and commands. Every operation reads the case record on a
 * worker thread through Task.Run, then applies the result to UserNotes in a continuation scheduled
 * on the captured synchronization context. LoadingUserNotes is raised while an operation runs.
 * Edits are tracked by note Id, and a save stamps those notes with a new ModifiedOn. When a save
 * or delete leaves the case with no notes, its popularity records are looked up page by page and
 * deleted.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;
using System.Threading.Tasks;
using jaltaRen.MCC.Server.Common.Models;
using jaltaRen.MCC.Server.Common.Elasticsearch.Controllers;
using jaltaRen.MCC.Server.Common.Elasticsearch.Models;
using System.Windows.Input;
using jaltaRen.MCC.Server.Common;
using jaltaRen.Framework.Common.Collections;
using jaltaRen.MCC.Server.Common.Elasticsearch.Models.IndexRecord;
using System.Windows.Forms;
using Nest;
using Mi.GridComponent;
using jaltaRen.MCC.Server.Common.Elasticsearch.Extensions;

namespace Mi.GridComponent
{
	public partial class EditUserNotesViewModel : ModelBase
	{
		public string CaseId { get; set; }

		public DateTime? DateCreated { get; set; }

		public IDralelioElasticClient ElasticClient { get; set; }

		public ICaseIndexController CaseIndexController { get; set; }

		public IPopularityIndexController PopularityIndexController { get; set; }

		private UserNoteModel mCurrentUserNote = null;
		/// <summary>
		/// Setting this recomputes both navigation buttons from the note's position. With three
		/// notes, index 0 gives Previous off and Next on, and index 2 gives the reverse. A null
		/// note gives IndexOf -1, so Previous is off, and Next is on whenever the list is not
		/// empty.
		/// </summary>
		public UserNoteModel CurrentUserNote
		{
			get { return mCurrentUserNote; }
			set
			{
				mCurrentUserNote = value;
				RaisePropertyChangedEvent("CurrentUserNote");
				IsPreviousUserNoteButtonEnabled = mUserNotes.IndexOf(mCurrentUserNote) > 0;
				IsNextUserNoteButtonEnabled = mUserNotes.IndexOf(mCurrentUserNote) < mUserNotes.Count - 1;
			}
		}

		/// <summary>
		/// The constructor attaches its CollectionChanged handler to this initial instance; a
		/// collection assigned through the UserNotes setter does not receive it.
		/// </summary>
		private ObservableCollection<UserNoteModel> mUserNotes
			= new ObservableCollection<UserNoteModel>();
		public ObservableCollection<UserNoteModel> UserNotes
		{
			get { return mUserNotes; }
			set
			{
				mUserNotes = value;
				RaisePropertyChangedEvent("UserNotes");
			}
		}

		private bool mLoadingUserNotes = false;
		public bool LoadingUserNotes
		{
			get { return mLoadingUserNotes; }
			set
			{
				mLoadingUserNotes = value;
				RaisePropertyChangedEvent("LoadingUserNotes");
			}
		}

		/// <summary>
		/// Holds the Ids of notes whose properties changed after being added. SaveUserNotes uses it
		/// to stamp ModifiedOn and clears it only after a successful save.
		/// </summary>
		private readonly HashSet<string> mModifiedUserNotes = new HashSet<string>();

		private bool mSavePending = false;
		public bool SavePending
		{
			get { return mSavePending; }
			set
			{
				mSavePending = value;
				RaisePropertyChangedEvent("SavePending");
			}
		}

		private bool mIsPreviousUserNoteButtonEnabled = false;
		public bool IsPreviousUserNoteButtonEnabled
		{
			get { return mIsPreviousUserNoteButtonEnabled; }
			set
			{
				mIsPreviousUserNoteButtonEnabled = value;
				RaisePropertyChangedEvent("IsPreviousUserNoteButtonEnabled");
			}
		}

		private bool mIsNextUserNoteButtonEnabled = false;
		public bool IsNextUserNoteButtonEnabled
		{
			get { return mIsNextUserNoteButtonEnabled; }
			set
			{
				mIsNextUserNoteButtonEnabled = value;
				RaisePropertyChangedEvent("IsNextUserNoteButtonEnabled");
			}
		}

		/// <summary>
		/// Each read of a command property returns a new DelegateCommand wrapping the matching
		/// private method.
		/// </summary>
		public ICommand ReadUserNotesCommand
		{
			get { return new DelegateCommand(ReadUserNotes); }
		}

		public ICommand SaveUserNotesCommand
		{
			get { return new DelegateCommand(SaveUserNotes); }
		}

		public ICommand DeleteUserNoteCommand
		{
			get { return new DelegateCommand(DeleteUserNote); }
		}

		/// <summary>
		/// Only flips SavePending from false to true, so repeated edits raise the change once; a
		/// successful save sets it back to false.
		/// </summary>
		public ICommand UserNoteChanged
		{
			get
			{
				return new DelegateCommand(() =>
				{
					if (!mSavePending)
						SavePending = true;
				});
			}
		}

		public ICommand PreviousUserNoteCommand
		{
			get { return new DelegateCommand(SelectPreviousUserNote); }
		}

		public ICommand NextUserNoteCommand
		{
			get { return new DelegateCommand(SelectNextUserNote); }
		}

		public EditUserNotesViewModel()
		{
			// Only Add actions subscribe. Models built by ToUserNoteModel set their properties in
			// the initializer before being added, so loading does not mark notes as modified.
			mUserNotes.CollectionChanged += (object s, NotifyCollectionChangedEventArgs e) =>
			{
				if (e.Action == NotifyCollectionChangedAction.Add)
				{
					foreach (UserNoteModel newUserNoteItem in e.NewItems)
						newUserNoteItem.PropertyChanged += UserNotesPropertyChanged;
				}
			};
		}

		private void ReadUserNotes()
		{
			// Once notes are loaded, or while a read still runs, later reads do nothing, so the
			// list is read once per instance.
			if (UserNotes.Any() || LoadingUserNotes) return;

			LoadingUserNotes = true;
			Task.Run(() =>
			{
				// Index name uses the month without zero padding, so a case created in March 2024
				// is read from elderix_case_2024_3.
				return ElasticClient.Get<CaseRecord>(CaseId, gd => gd.Index(
					$"elderix_case_{DateCreated.Value.Year}_{DateCreated.Value.Month}"))
					.Source.UserNotes.Select(n => n.ToUserNoteModel());
			}).ContinueWith(t =>
			{
				// Cleared before the fault check so that a failed read leaves UserNotes empty and
				// LoadingUserNotes false, which lets the guard above allow another read.
				LoadingUserNotes = false;

				if (t.IsFaulted)
				{
					MessageBox.Show($"Exception '{t.Exception.InnerExceptions[0].Message}' occured while reading user notes of case '{CaseId}' in index", "View User Notes",
						MessageBoxButtons.OK, MessageBoxIcon.Hand);
					return;
				}

				UserNotes.AddAll(t.Result);
				// Selects the first note, or null when the case has none.
				CurrentUserNote = UserNotes.FirstOrDefault();
			}, TaskScheduler.FromCurrentSynchronizationContext());
		}

		/// <summary>
		/// Writes the whole local note list back over the stored case record, then rebuilds the
		/// list from what was written. Stored notes missing from the local list are dropped by the
		/// Clear below.
		/// </summary>
		private void SaveUserNotes()
		{
			if (CurrentUserNote == null || !UserNotes.Any()) return;

			LoadingUserNotes = true;

			// Captured before the worker runs so the same note can be reselected after the list is
			// rebuilt with new model instances.
			var noteId = CurrentUserNote.Id;
			Task.Run(() =>
			{
				var caseRecord = ElasticClient.Get<CaseRecord>(CaseId, gd => gd.Index(
					$"elderix_case_{DateCreated.Value.Year}_{DateCreated.Value.Month}"))
					.Source;
				// Copies the notes in list order, placing mCurrentUserNote at its own position.
				UserNoteModel[] newUserNotes = new UserNoteModel[UserNotes.Count];
				for (int i = 0; i < UserNotes.Count; ++i)
					newUserNotes[i] = i == UserNotes.IndexOf(mCurrentUserNote) ? mCurrentUserNote : UserNotes[i];
				caseRecord.UserNotes.Clear();

				// A note gets DateTime.UtcNow as ModifiedOn only when its Id was recorded by
				// UserNotesPropertyChanged; the others keep their loaded value.
				caseRecord.UserNotes
					.AddRange(newUserNotes.Select(n =>
						new NestedUserNoteRecord(
							n.Id, n.CustomerText, n.Content, n.From, n.CreatedOn, mModifiedUserNotes.Contains(n.Id) ? DateTime.UtcNow : n.ModifiedOn)));
				CaseIndexController.Update(caseRecord);
				return caseRecord.UserNotes.Select(n => n.ToUserNoteModel());
			}).ContinueWith(t =>
			{
				// On failure, SavePending and the modified-Id set are kept, so a later save writes
				// the same changes again.
				if (t.IsFaulted)
				{
					MessageBox.Show($"Exception '{t.Exception.InnerExceptions[0].Message}' occured while updating user notes of case '{CaseId}'", "Update Case User Notes",
						MessageBoxButtons.OK, MessageBoxIcon.Hand);
					LoadingUserNotes = false;
					return;
				}

				mModifiedUserNotes.Clear();

				UserNotes.Clear();
				UserNotes.AddAll(t.Result);

				// Reselects by the captured Id; the result is null if no note with that Id came
				// back.
				CurrentUserNote = UserNotes.SingleOrDefault(n => n.Id == noteId);
				ClearPopularityIfApplicable();
				SavePending = false;
				LoadingUserNotes = false;

				MessageBox.Show($"User notes of case '{CaseId}' updated", "Update User Notes",
					MessageBoxButtons.OK);
			}, TaskScheduler.FromCurrentSynchronizationContext());
		}

		private void DeleteUserNote()
		{
			if (CurrentUserNote == null || !UserNotes.Any()) return;

			string userNoteId = CurrentUserNote.Id;
			if (MessageBox.Show($"Are you sure you want to delete user note '{userNoteId}'", "Delete Case User Note?",
				MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
				return;

			LoadingUserNotes = true;

			int indexOfNoteToDelete = mUserNotes.IndexOf(mCurrentUserNote);
			// Picks the note to select after deletion: the next one if there is one, otherwise the
			// previous one. Deleting index 1 of 3 picks index 2; deleting index 2 of 3 picks index
			// 1. A lone note yields an empty string, meaning select nothing.
			var userNoteIdToSelectAfterDeleting = mUserNotes.Count == 1 ? string.Empty :
				indexOfNoteToDelete < mUserNotes.Count - 1 ? UserNotes[indexOfNoteToDelete + 1].Id : UserNotes[indexOfNoteToDelete - 1].Id;

			Task.Run(() =>
			{
				var caseRecord = ElasticClient.Get<CaseRecord>(CaseId, gd => gd.Index(
					$"elderix_case_{DateCreated.Value.Year}_{DateCreated.Value.Month}"))
					.Source;
				// Removes every stored note with this Id from the freshly read record; all other
				// stored notes are written back as they were read.
				caseRecord.UserNotes.RemoveAll(n => n.Id == userNoteId);
				CaseIndexController.Update(caseRecord);
				return caseRecord.UserNotes.Select(n => n.ToUserNoteModel());
			}).ContinueWith(t =>
			{
				if (t.IsFaulted)
				{
					MessageBox.Show(
						$"Exception '{t.Exception.InnerExceptions[0].Message}' occured while trying to delete user note '{userNoteId}' of case '{CaseId}'", "Delete Case User Note",
						MessageBoxButtons.OK, MessageBoxIcon.Hand);
					LoadingUserNotes = false;
					return;
				}

				// The list is rebuilt only on success; after a failure it stays as it was before
				// the delete.
				UserNotes.Clear();
				UserNotes.AddAll(t.Result);

				if (UserNotes.Any())
				{
					CurrentUserNote = userNoteIdToSelectAfterDeleting == string.Empty ? null :
						UserNotes.SingleOrDefault(n => n.Id == userNoteIdToSelectAfterDeleting);
				}
				else
				{
					CurrentUserNote = null;
				}

				ClearPopularityIfApplicable();
				LoadingUserNotes = false;

				MessageBox.Show($"User Note '{userNoteId}' of case '{CaseId}' deleted", $"Delete User Note '{userNoteId}'",
					MessageBoxButtons.OK);
			}, TaskScheduler.FromCurrentSynchronizationContext());
		}

		/// <summary>
		/// Once a case has no user notes left, its popularity records are deleted; while notes
		/// remain, nothing is cleared.
		/// </summary>
		private void ClearPopularityIfApplicable()
		{
			if (UserNotes.Any()) return;

			const int take = 100;
			var queryString = $"{PopularityPropertyName.CaseId.ToLowerCaseString()}:{CaseId}";
			var recordIds = new List<string>();
			// Keeps paging while a full page of 100 comes back. With 250 matching records the
			// pages hold 100, 100 and 50, and the loop stops after the third. An invalid response
			// yields an empty page, which also ends the loop.
			for (int skip = 0; ; skip += take)
			{
				var page = SearchPopularityRecords(queryString, skip, take).ToList();
				recordIds.AddRange(page.Select(r => r.Id));
				if (page.Count < take) break;
			}
			if (!recordIds.Any()) return;

			List<string> failedRecordIds;
			PopularityIndexController.DeleteRecords(recordIds, out failedRecordIds);
		}

		private IEnumerable<PopularityRecord> SearchPopularityRecords(string queryString, int skip, int take)
		{
			// Pages by skip and take over elderix_popularity, newest first. All terms must match,
			// and Lenient ignores terms whose type does not fit the field.
			var response = ElasticClient.Search<PopularityRecord>(
				fs => fs
				.From(skip)
				.Size(take)
				.Index("elderix_popularity")
				.Query(q => q
					.QueryString(qs => qs
						.Query(queryString)
						.DefaultOperator(Operator.And)
						.Lenient()
					)
				)
				.Sort(s => s
					.Descending(f => f.DateCreated)
				)
			);

			// On an invalid response the user is shown the server error, if there is one, and an
			// empty list is returned, so the caller treats the search as finding no more records.
			if (!response.IsValid)
			{
				MessageBox.Show($"Exception occured while trying to execute query {queryString} to search for Popularity records: {(response.ServerError != null ? response.ServerError.Error.ToString() : "Unknown error")}",
					"Searching for potential Popularity information to delete",
					MessageBoxButtons.OK, MessageBoxIcon.Hand);
				return new List<PopularityRecord>();
			}

			return response.Documents;
		}

		/// <summary>
		/// Expects the current note to be past the first one, which the Previous button state
		/// reflects.
		/// </summary>
		private void SelectPreviousUserNote()
		{
			CurrentUserNote = UserNotes[UserNotes.IndexOf(mCurrentUserNote) - 1];
		}

		/// <summary>
		/// Expects the current note to be before the last one, which the Next button state
		/// reflects.
		/// </summary>
		private void SelectNextUserNote()
		{
			CurrentUserNote = UserNotes[UserNotes.IndexOf(mCurrentUserNote) + 1];
		}

		private void UserNotesPropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			// Any property change on a note, whichever property it is, marks that note's Id as
			// modified.
			mModifiedUserNotes.Add((sender as UserNoteModel).Id);
		}
	}

	/// <summary>
	/// Equality and hash code use Id alone, so IndexOf and the lookups by Id in the view model
	/// match notes with the same Id even when they are different instances. Equals needs a non-null
	/// Id on the instance it is called on.
	/// </summary>
	public class UserNoteModel : ModelBase
	{
		private string mId;
		public string Id
		{
			get { return mId; }
			set
			{
				mId = value;
				RaisePropertyChangedEvent("Id");
			}
		}
		private string mFrom;
		public string From
		{
			get { return mFrom; }
			set
			{
				mFrom = value;
				RaisePropertyChangedEvent("From");
			}
		}
		private string mCustomerText;
		public string CustomerText
		{
			get { return mCustomerText; }
			set
			{
				mCustomerText = value;
				RaisePropertyChangedEvent("CustomerText");
			}
		}
		private string mContent;
		public string Content
		{
			get { return mContent; }
			set
			{
				mContent = value;
				RaisePropertyChangedEvent("Content");
			}
		}
		private DateTime mCreatedOn;
		public DateTime CreatedOn
		{
			get { return mCreatedOn; }
			set
			{
				mCreatedOn = value;
				RaisePropertyChangedEvent("CreatedOn");
			}
		}

		private DateTime mModifiedOn;
		public DateTime ModifiedOn
		{
			get { return mModifiedOn; }
			set
			{
				mModifiedOn = value;
				RaisePropertyChangedEvent("ModifiedOn");
			}
		}

		public override bool Equals(object obj)
		{
			var u = obj as UserNoteModel;
			return u != null && this.Id.Equals(u.Id);
		}

		public override int GetHashCode()
		{
			return Id.GetHashCode();
		}
	}

	static class UserNoteRecordExtension
	{
		/// <summary>
		/// The record's Text becomes the model's Content. All other fields are copied under the
		/// same names.
		/// </summary>
		public static UserNoteModel ToUserNoteModel(this NestedUserNoteRecord userNote)
		{
			return new UserNoteModel
			{
				Id = userNote.Id,
				From = userNote.From,
				CustomerText = userNote.CustomerText,
				Content = userNote.Text,
				CreatedOn = userNote.CreatedOn,
				ModifiedOn = userNote.ModifiedOn
			};
		}
	}
}
