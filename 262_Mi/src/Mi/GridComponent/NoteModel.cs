/*
 * Holds one note's fields for binding. Every setter raises PropertyChanged even when the value is
 * unchanged, and equality depends on Id alone.
 */
using System;

namespace Mi.GridComponent
{
	public class NoteModel : ModelBase
	{
		private string mId;
		private string mFrom;
		private string mContent;
		private DateTime mCreatedOn;
		private DateTime mModifiedOn;

		public string Id
		{
			get
			{
				return mId;
			}
			set
			{
				mId = value;
				RaisePropertyChangedEvent(nameof(Id));
			}
		}

		public string From
		{
			get
			{
				return mFrom;
			}
			set
			{
				mFrom = value;
				RaisePropertyChangedEvent(nameof(From));
			}
		}

		public string Content
		{
			get
			{
				return mContent;
			}
			set
			{
				mContent = value;
				RaisePropertyChangedEvent(nameof(Content));
			}
		}

		public DateTime CreatedOn
		{
			get
			{
				return mCreatedOn;
			}
			set
			{
				mCreatedOn = value;
				RaisePropertyChangedEvent(nameof(CreatedOn));
			}
		}

		public DateTime ModifiedOn
		{
			get
			{
				return mModifiedOn;
			}
			set
			{
				mModifiedOn = value;
				RaisePropertyChangedEvent(nameof(ModifiedOn));
			}
		}

		/// <summary>
		/// Two notes with the same Id are equal whatever their content, so list lookups such as
		/// IndexOf match by Id. A null Id on this instance throws here.
		/// </summary>
		public override bool Equals(object obj)
		{
			NoteModel o = obj as NoteModel;
			if (o == null)
				return false;

			return Id.Equals(o.Id);
		}

		/// <summary>
		/// Hashes by Id to stay consistent with Equals, so a hash set treats notes with the same Id
		/// as one entry.
		/// </summary>
		public override int GetHashCode()
		{
			return Id.GetHashCode();
		}
	};
}
