using System.ComponentModel;

namespace jaltaRen.CustomControls
{
	/// <summary>
	/// The page that the paging control asks its host for. The host fills in what it loaded
	/// (RecordCount, TotalRecordCount, HasMorePages) or cancels the move.
	/// </summary>
	public class PagingEventArgs : CancelEventArgs
	{
		public PagingEventArgs(string filterString, int pageIndex, int pageSize)
			: this(filterString, pageIndex, pageSize, 0)
		{
		}

		public PagingEventArgs(string filterString, int pageIndex, int pageSize, int totalRecordCount)
		{
			FilterString = filterString;
			PageIndex = pageIndex;
			PageSize = pageSize;
			TotalRecordCount = totalRecordCount;
		}

		public string FilterString { get; set; }
		public int PageIndex { get; private set; }
		public int PageSize { get; private set; }
		public int RecordCount { get; set; }
		public int TotalRecordCount { get; set; }
		public int SelectedRecordsCount { get; set; }
		public bool HasMorePages { get; set; }

		// The control works the next-page button out from the counts unless the host says otherwise.
		public bool CalculateIfNextPageButtonEnabled { get; set; } = true;
	}
}
