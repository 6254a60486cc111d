/*
 * Declares two static flags on the PromptPage partial class, both starting as true; because they
 * are static, every PromptPage instance reads and writes the same two values for as long as the
 * process runs.
 */
using System.Activities.Presentation;
using System.Data.SqlClient;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Forms;
using ComponentFactory.Krypton.Toolkit;
using jaltaRen.Common;
using jaltaRen.Configuration;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Configuration.BusinessObjects.IntelligentQueue.Prompts;
using jaltaRen.CustomControls;
using jaltaRen.CustomControls.Types;
using jaltaRen.Framework.Common.Properties;
using jaltaRen.Framework.IO;
using jaltaRen.Lookup;
using YourSiteExplorer.Configuration;
using YourSiteExplorer.Dialogs;
using YourSiteExplorer.ObjectModel;
using YourSiteExplorer.Properties;

namespace YourSiteExplorer.Pages
{
	public partial class PromptPage : DataPageBase
	{
		/// <summary>
		/// Static, so a value set through one page is the value every other page sees.
		/// </summary>
		private static bool mShowPromptChangeDialog = true;

		/// <summary>
		/// Shared in the same way as the flag above, and also true until some code sets it.
		/// </summary>
		private static bool mActionCopyPromptChange = true;
	}
}
