using System;

namespace jaltaRen.Data
{
	/// <summary>
	/// Class to contain record-level events.
	/// </summary>
	public class TransactionEventArgs: EventArgs
	{
		#region Protected Members

		protected DataSetTransactionRecord record;

		#endregion

		#region Constructor, Destructor

		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="record">The DataSetTransactionRecord that raised the event.</param>
		public TransactionEventArgs(DataSetTransactionRecord record)
		{
			// The record is kept exactly as given; nothing rejects a null record, and Record then
			// returns null.
			this.record = record;
		}

		#endregion

		#region Public Properties

		/// <summary>
		/// DataSetTransactionRecord that raised the event.
		/// </summary>
		public DataSetTransactionRecord Record
		{
			get
			{
				return record;
			}
		}

		#endregion
	}

}
