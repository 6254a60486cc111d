using Csla.Validation;
using jaltaRen.Configuration.BusinessObjects;
using System.Windows.Forms;

namespace YourSiteExplorer.ObjectModel.Messages
{
	public class SaveBeforeRefreshResponse
	{
		/// <summary>
		/// If true, the refresh operation shouldn't progress.
		/// </summary>
		public bool CancelRefresh { get; set; }

		/// <summary>
		/// The dlg yes/no/cancel selection
		/// </summary>
		public DialogResult DialogResponse { get; set; }

		/// <summary>
		/// The regular save response after an user elects to 'yes'
		/// </summary>
		public SaveResponse SaveResponse { set; get; }

		/// <summary>
		/// The Validation response after an user elects to 'yes'. Can have broken rules.
		/// </summary>
		public BeforeSaveResponse BeforeSaveResponse { set; get; }
	}
}
