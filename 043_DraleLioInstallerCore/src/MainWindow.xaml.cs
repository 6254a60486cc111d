/*
 * Hosts the installer's wizard, showing one page at a time in Body, with the workflow browser page
 * at index 0 of GlobalData.PageList at startup. When a workflow is chosen, its configuration is
 * read into GlobalData.ConfigurationData and the page list is rebuilt for a fresh run, a resumed
 * run or an uninstall. The window then slides to the next page. Each shown page's nextClicked
 * event leads to NextPage, which saves the page's data and moves forward, and the Back command
 * does the reverse. RunAnimation starts prerequisite, SSL or deployment tasks just before their
 * pages appear. The window also exports the configuration, shows a version box on F1 and brings
 * itself to the front on a custom window message.
 */
using System;
using System.Collections.Generic;
using System.CodeDom.Compiler;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using System.ComponentModel;
using System.Windows.Input;
using System.Windows.Interop;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Windows.Media.Imaging;
using System.Linq;
using DraleLio.Installer.Core.Actions;
using DraleLio.Installer.Core.Actions.IISTasks;
using DraleLio.Installer.Core.Data;
using DraleLio.Installer.Core.Utilities;
using DraleLio.Installer.Core.Pages;
using Microsoft.Win32;
using jaltaRen.Framework.Common.Collections;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.ZENVAFEN;
using jaltaRen.BAL.Settings;
using jaltaRen.Framework.Common.DraleLioSetup;
using jaltaRen.Configuration.EnterpriseServices.Client;
using System.Threading.Tasks;
using Task = System.Threading.Tasks.Task;
using DraleLio.Installer.Core.UserControls;

namespace DraleLio.Installer.Core {
	public partial class MainWindow : INotifyPropertyChanged {

		private string version;

		public static readonly string SysCheckString = "system check utility (v{0})";
		public static readonly string VersionString = "v{0}";

		/// <summary>
		/// Raises PropertyChanged so bindings refresh; navigation clears it to empty whenever the
		/// workflow browser page is shown again.
		/// </summary>
		public string Version {
			get { return this.version; }
			set { this.version = value;
				NotifyPropertyChanged("Version");
			}
		}


		/// <summary>
		/// Shows the assembly version in both version text blocks. Casts page 0 to
		/// WorkflowBrowserPage, so the list must start with that page or the cast throws. A
		/// workflow passed to App is loaded at once with a non-null sender, so the resume prompt
		/// can still appear.
		/// </summary>
		public MainWindow() {
			InitializeComponent();
			this.MyVersion.Text = typeof(MainWindow).Assembly.GetName().Version.ToString();
			this.SCUVersion.Text = this.MyVersion.Text;
			((WorkflowBrowserPage)GlobalData.PageList[0]).OptionSelected += this.MainOptionUserControlMenuOptionSelected;
			this.Body.Content = GlobalData.PageList[0];
			if (!string.IsNullOrEmpty(App.workflowToLoad)) {
				MainOptionUserControlMenuOptionSelected(this, new LoadConfigEventArgs { ConfigFile = App.workflowToLoad, Uninstall = App.uninstallMode });
			}

			Logger.Log(Level.Info, "Currently deployed: {0} version: {1}", string.Join(", ", Utility.ListDeployedPackages()), SettingsCommonWrapper.ProductVersion);

			// Check system version; if unsupported, write text and then stop
			bool isVersionUnknown = SettingsCommonWrapper.ProductVersion == "0.0.0.0";
			bool isVersionSupported = new Version(SettingsCommonWrapper.ProductVersion) >= new Version("9.0.0.0");

			if (!isVersionUnknown && !isVersionSupported)
			{
				// Show an error message and hide the page body
				string message = string.Format(Properties.Resources.UpgradeNotSupportedText, SettingsCommonWrapper.ProductVersion, this.MyVersion.Text, Environment.NewLine + Environment.NewLine);
				// Only the body is hidden and the message shown; the window stays open so the user
				// can read why the upgrade stops.
				Body.Visibility = Visibility.Collapsed;
				UpgradeNotSupportedTitle.Visibility = Visibility.Visible;
				UpgradeNotSupportedTitle.Text = message;
				Logger.Log(this, Level.Warning, message);
			}
		}

		/// <summary>
		/// Loads the chosen configuration, forces interactive mode, and decides which pages to show
		/// before sliding forward.
		/// </summary>
		void MainOptionUserControlMenuOptionSelected(object sender, LoadConfigEventArgs e)
		{
			GlobalData.ConfigurationData = ConfigurationData.Read(e.ConfigFile);
			GlobalData.ConfigurationData.UninstallMode = e.Uninstall;
			GlobalData.ConfigurationData.SilentMode = false;


			Logger.Log(Level.Info, "*************************************************************");
			Logger.Log(Level.Info, "Preparing to run {0} version {1}", GlobalData.ConfigurationData.DeploymentName, MyVersion.Text);
			Logger.Log(Level.Info, "*************************************************************");

			ProxyHelper.SetProxyTransport(GlobalData.ConfigurationData.TransportType);


			// && binds tighter than ||, so this is true when deployment steps or prerequisites are
			// partly done. With 3 steps and 1 complete it prompts; with none or all complete it
			// does not.
			if (GlobalData.ConfigurationData.DeploymentSteps.Any(step => step.IsComplete) &&
				!GlobalData.ConfigurationData.DeploymentSteps.All(step => step.IsComplete) ||
				GlobalData.ConfigurationData.PreReqs.Any(step => step.IsComplete) &&
				!GlobalData.ConfigurationData.PreReqs.All(step => step.IsComplete)) {

				// A null sender marks the reload below, so the reloaded file is never prompted
				// about, whatever its step state.
				if (sender != null) {

					var messageBox = new MetroMessageBox {
						Message = "This installation was interrupted before deployment completed.  Do you want to continue where you left off?",
						Caption = "DraleLio Setup",
						WindowStartupLocation = WindowStartupLocation.CenterScreen
					};
					messageBox.ShowDialog();

					if (messageBox.Result == System.Windows.Forms.DialogResult.Yes) {
						GlobalData.ConfigurationData.ContinueFromLastRun = true;
					} else {
						// Declining reloads the file with "Repair " removed from its name and
						// stops this call; the recursive call does all the page setup.
						string configFile = e.ConfigFile.Replace("Repair ", string.Empty);
						MainOptionUserControlMenuOptionSelected(null, new LoadConfigEventArgs { ConfigFile = configFile, Uninstall = e.Uninstall, Upgrade = e.Upgrade });
						return;
					}
				}
			}

			if (		GlobalData.ConfigurationData.IsUpgrade &&
						GlobalData.ConfigurationData.DeploymentType == DeploymentType.Enterprise
			   )
			{
				//Trigger registration service so that mwd assisted upgrades can work when cloud portal user tries to run mwd.

				Logger.Log(Level.Info, "DeploymentType is Enterprise and IsUpgrade is true. Calling registration service.");
				// Runs in the background and is not awaited, so its result and any exception are
				// not seen here and the wizard goes on at once.
				Task.Factory.StartNew(() =>
				{
					return new LicenseUtility().RegisterSoftware(GlobalData.ConfigurationData.Version, null);
				});

			}

			if (!GlobalData.ConfigurationData.UninstallMode && !GlobalData.ConfigurationData.ContinueFromLastRun) {
				if ((GlobalData.ConfigurationData.DeploymentName != null) && GlobalData.ConfigurationData.DeploymentName.Contains("Update Authentication"))
				{
					// Keys whose value is true, lower-cased and joined with commas; two enabled
					// features give "a,b".
					string[] lstAssignedFeature = Common.FeatureList.Where(kvp => kvp.Value).Select(kvp => kvp.Key.ToString().ToLower()).ToArray();
					string assignedFeatures = String.Join(",", lstAssignedFeature);

                                        string mccType = LicenseUtility.GetDraleLioPlatformType(null).ToString();
                                        Utility.ConfigureFeatureSelection(assignedFeatures, null, mccType);
				}

				// The browser page is put back at index 0 so the next page after the current body
				// content can be found from it.
				GlobalData.LoadPages();
				
				GlobalData.PageList.Insert(0, Body.Content as BasePage);
				this.RunAnimation("mSlideRightToLeft", true);
				return;
			} else if (GlobalData.ConfigurationData.UninstallMode) {
				// Uninstall uses a fixed three-page list that replaces whatever was loaded.
				GlobalData.PageList = new List<BasePage> { new UninstallSelectionPage(), new DeploymentPage(), new FinishedPage() };
			} else {
				GlobalData.LoadPages();
				GlobalData.PageList.Insert(0, Body.Content as BasePage);
				// Resuming keeps only the pages from the first one still needing work. Pages are
				// collected first and removed after the loop, because removing from a List during
				// foreach throws.
				var skippedFilesPage = new List<BasePage>();

				if (GlobalData.ConfigurationData.PreReqs.Any(action => !action.IsComplete)) {
					foreach (BasePage page in GlobalData.PageList) {
						// If no page of the target type exists, the loop collects every page and
						// the list ends up empty.
						if (page.GetType() == typeof(PreReqValidationPage))
							break;

						Logger.Log(Level.Trace, "Removing {0}", page.GetType());
						skippedFilesPage.Add(page);
					}
				} else {
					foreach (BasePage page in GlobalData.PageList) {
						if (page.GetType() == typeof(DeploymentPage))
							break;

						Logger.Log(Level.Trace, "Removing {0}", page.GetType());
						skippedFilesPage.Add(page);
					}
				}

				skippedFilesPage.ForEach(page => GlobalData.PageList.Remove(page));
			}
			this.RunAnimation("mSlideRightToLeft", true);
		}
		
		#region INotifyPropertyChanged

		public event PropertyChangedEventHandler PropertyChanged;
		/// <summary>
		/// Copies nothing; with no subscribers the event is not raised.
		/// </summary>
		public void NotifyPropertyChanged(string prop) {
			if (PropertyChanged != null) {
				this.PropertyChanged(this, new PropertyChangedEventArgs(prop));
			}
		}
		#endregion INotifyPropertyChanged

		/// <summary>
		/// The HWND exists only from this point, so the message hook for WndProc is added here.
		/// </summary>
		protected override void OnSourceInitialized(EventArgs e) {
			base.OnSourceInitialized(e);
			HwndSource source = PresentationSource.FromVisual(this) as HwndSource;
			source.AddHook(WndProc);
		}

		/// <summary>
		/// Aligns the version text's baseline with the title's by shifting its top margin. If the
		/// title baseline is 30 and the version's 12, the difference is -18, and the top margin
		/// grows by 18.
		/// </summary>
		public void RecalculateBaselineMainText() {
			var baselineTitle = CalculateBaselineText(this.MainTitle);

			var baselineSCU = CalculateBaselineText(this.MyVersion) - baselineTitle;
			
			var top = this.MyVersion.Margin.Top;
			var bottom = this.MyVersion.Margin.Bottom;
			
			var left = this.MyVersion.Margin.Left;
			var right = this.MyVersion.Margin.Right;

			this.MyVersion.Margin = new Thickness(left, top - baselineSCU, right, bottom);

		}

		/// <summary>
		/// Reads font properties by reflection so any text element can be measured. It returns NaN
		/// for null or for a type without FontSize, and expects the other four font properties when
		/// FontSize exists.
		/// </summary>
		private double CalculateBaselineText(Object textObject) {
			double baseline = double.NaN;

			if (textObject == null)
				return baseline;

			var type = textObject.GetType();
			BindingFlags flags =  BindingFlags.Instance | BindingFlags.Public;

			PropertyInfo fontSizeProp = type.GetProperty("FontSize", flags);
			if (fontSizeProp == null)
				return baseline;

			PropertyInfo fontFamilyProp = type.GetProperty("FontFamily", flags);
			PropertyInfo fontStyleProp = type.GetProperty("FontStyle", flags);
			PropertyInfo fontWeightProp = type.GetProperty("FontWeight", flags);
			PropertyInfo fontStretchProp = type.GetProperty("FontStretch", flags);

			double fontsize = (double)fontSizeProp.GetValue(textObject, null);
			FontFamily fontfamily = (FontFamily)fontFamilyProp.GetValue(textObject, null);
			FontStyle fontstyle = (FontStyle)fontStyleProp.GetValue(textObject, null);
			FontWeight fontweight = (FontWeight)fontWeightProp.GetValue(textObject, null);
			FontStretch fontstretch = (FontStretch)fontStretchProp.GetValue(textObject, null);
 
			Typeface typeface = new Typeface(fontfamily, fontstyle, fontweight, fontstretch);

			// The baseline of a single "W" at the window's DPI stands for the baseline of the
			// element's text.
			var formatedText = new FormattedText(
				"W",
				System.Globalization.CultureInfo.CurrentCulture,
				System.Windows.FlowDirection.LeftToRight,
				typeface,
				fontsize,
				Brushes.White,
				VisualTreeHelper.GetDpi(this).PixelsPerDip);


			baseline = formatedText.Baseline;

			return baseline;
		}

		private IntPtr WndProc(IntPtr hwnd, int msg, IntPtr wParam, IntPtr lParam, ref bool handled) {
			// Restores a minimized window, then toggles Topmost on and off to raise it above
			// others without keeping it pinned. The message is not marked handled.
			if (msg == NativeMethods.WM_SHOWME) {
				if (this.WindowState == WindowState.Minimized) {
					this.WindowState = WindowState.Normal;
				}
				this.Topmost = true;
				this.Topmost = false;
			}
			return IntPtr.Zero;
		}

		/// <summary>
		/// Starts the tasks the next page needs, snapshots the current page for the slide, then
		/// swaps Body.Content and moves the nextClicked subscription. Any exception is logged and
		/// the transition stops where it failed.
		/// </summary>
		private void RunAnimation(string aAnimationName, bool forward) {
			Logger.Log(Level.Trace, "Transitioning to next page");

			try 
			{
				// Worked out first so tasks start before the page is shown; the same lookup from
				// the same current page is repeated when the content is swapped.
				var nextPage = forward ? GlobalData.GetNextPage(Body.Content as BasePage) : GlobalData.GetPreviousPage(Body.Content as BasePage);

				if (nextPage is PreReqValidationPage)
				{
					// Every prerequisite is marked incomplete so each one runs again on every
					// visit to the page.
					GlobalData.ConfigurationData.PreReqs.ForEach(prereq => prereq.IsComplete = false);
					(nextPage as PreReqValidationPage).StartPrereqs();
				} 
				else if (nextPage is SslValidationPage && !nextPage.ShouldSkip)
				{
					var sslPage = nextPage as SslValidationPage;

					// SSL tasks are reset and rerun only until the page reports its configuration
					// complete.
					if (!sslPage.ConfigurationComplete)
					{
						GlobalData.ConfigurationData.SslTasks.Where(x => x is ISslTask).ForEach(t => ((ISslTask)t).Reset());
						GlobalData.ConfigurationData.SslTasks.ForEach(prereq => prereq.IsComplete = false);
						sslPage.StartSslTasks();
					}
				}
				else if (nextPage is DeploymentPage)
					(nextPage as DeploymentPage).StartDeploymentTasks(false);

				// The old page is rendered into the slider's background so the animation shows it
				// leaving. A zero size is skipped because RenderTargetBitmap rejects zero
				// dimensions.
				if ((Body.ActualWidth > 0) && (Body.ActualHeight > 0)) {
					Slider.Background = new ImageBrush(RenderBitmap(Body));
				}

				Body.BeginStoryboard((Storyboard) ItemGrid.FindResource(aAnimationName));

				// Unsubscribing the outgoing page stops a revisited page from calling NextPage
				// twice per click.
				if (Body.Content != null) {
					(Body.Content as BasePage).nextClicked -= NextPage;
				}

				Body.Content = forward ? GlobalData.GetNextPage(Body.Content as BasePage) : GlobalData.GetPreviousPage(Body.Content as BasePage);
				(Body.Content as BasePage).nextClicked += NextPage;

				if (Body.Content is WorkflowBrowserPage) {
					this.Version = string.Empty;
				}
			} 
			catch(Exception ex)
			{
				Logger.Log(Level.Error, "Exception caught while attempting to transition to next page: {0}", ex);
			}

		}

		/// <summary>
		/// Draws the element through a VisualBrush into a 96-DPI bitmap; fractional sizes are
		/// truncated, so 300.7 becomes 300 pixels.
		/// </summary>
		private static RenderTargetBitmap RenderBitmap(FrameworkElement aElement) {
			int width = (int) aElement.ActualWidth;
			int height = (int) aElement.ActualHeight;

			DrawingVisual dVisual = new DrawingVisual();
			using (DrawingContext dContext = dVisual.RenderOpen()) {
				dContext.DrawRectangle(new VisualBrush(aElement), null, new Rect(0, 0, width, height));
			}
 
			RenderTargetBitmap rtb = new RenderTargetBitmap(width, height, 96, 96, PixelFormats.Default);
			rtb.Render(dVisual);
			return rtb;
		}


		/// <summary>
		/// Saves the current page's data before moving on. A repair workflow is written on every
		/// step except from the deployment page, and never for Repair deployments.
		/// </summary>
		private void NextPage(object sender, EventArgs e) {
			this.GetData();

			if (!(this.Body.Content is DeploymentPage) && GlobalData.ConfigurationData.DeploymentType != DeploymentType.Repair) {
				Utility.CreateRepairWorkflow();
			}
			this.RunAnimation("mSlideRightToLeft", true);
		}

		/// <summary>
		/// Keeps at most one data object per runtime type: an existing entry of the same type is
		/// replaced, otherwise the data is appended. Null page data changes nothing.
		/// </summary>
		private void GetData() {
			var data = ((BasePage)this.Body.Content).GetPageData();
			if (data == null) 
				return;
			bool found = false;
			for (int i = 0; i < GlobalData.ConfigurationData.Data.Count; i++) {
				if (data.GetType() == GlobalData.ConfigurationData.Data[i].GetType()) {
					found = true;
					GlobalData.ConfigurationData.Data[i] = data;
					break;
				}
			}
			if (!found)
				GlobalData.ConfigurationData.Data.Add(data);
		}

		private void MainGridMouseDown(object sender, System.Windows.Input.MouseButtonEventArgs e) {
			// Only the left button drags, since DragMove needs the left mouse button to be down.
			if (e.ChangedButton == MouseButton.Left)
				DragMove();
		}
		private void CancelButtonClick(object sender, RoutedEventArgs e) {
			this.Close();
		}

		private void CancelExportClick(object sender, RoutedEventArgs e)
		{
			this.ExportFilename.Text = string.Empty;
			this.ExportPopup.Visibility = Visibility.Hidden;
	    }

		private void ExportClick(object sender, RoutedEventArgs e)
		{
			string filename = this.ExportFilename.Text;
	        // ".xml" is added when missing, so "setup" is written as "setup.xml".
	        if (!filename.EndsWith(".xml"))
	        {
	            filename += ".xml";
	        }

			if (!string.IsNullOrEmpty(filename))
			{
                if (System.IO.File.Exists(filename))
                {
                    // Attributes are reset before deleting so a read-only file can still be
                    // removed and replaced.
                    System.IO.File.SetAttributes(filename, System.IO.FileAttributes.Normal);
                    System.IO.File.Delete(filename);
                }
                string originalDeploymentName = GlobalData.ConfigurationData.DeploymentName;

                // The exported file carries its own name up to the first dot, for example
                // "My.Setup.xml" gives "My". The in-memory name is restored right after writing.
                GlobalData.ConfigurationData.DeploymentName = (new System.IO.FileInfo(filename)).Name.Split('.')[0];
                ConfigurationData.Write(filename, GlobalData.ConfigurationData);
                GlobalData.ConfigurationData.DeploymentName = originalDeploymentName;

                // Refreshes page 0 so it reflects the configuration after the export.
                GlobalData.PageList[0].SetPageData();
                this.ExportPopup.Visibility = Visibility.Hidden;
			}
		}

		private void ExportFilename_TextChanged(object sender, TextChangedEventArgs e)
		{
			// Export stays disabled while the filename box is empty.
			this.Export.IsEnabled = !string.IsNullOrEmpty(this.ExportFilename.Text);
		}

		private void Window_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.Key == Key.F1)
			{
				var messageBox = new MetroMessageBox
				{
					Message = string.Format("Deploying DraleLio Version {0}", GlobalData.ConfigurationData.Version),
					Caption = "DraleLio Setup",
					WindowStartupLocation = WindowStartupLocation.CenterScreen
				};
				
				// Show, not ShowDialog, so the window stays usable while the box is open.
				messageBox.Show();
			}
		}

        private void ExportButtonClick(object sender, RoutedEventArgs e)
        {
            try
            {
                // Writes to the path exactly as typed, with no ".xml" added. Failures are logged
                // and shown in an OK-only box.
                if (!string.IsNullOrEmpty(this.ExportFilename.Text) && GlobalData.ConfigurationData != null)
                    ConfigurationData.Write(ExportFilename.Text, GlobalData.ConfigurationData);
            }
            catch (Exception exception)
            {
                Logger.Log(Level.Error, "Couldn't export workflow: {0}", exception);
                new MetroMessageBox
                {
                    Message = string.Format("Couldn't export workflow: {0}", exception.Message),
                    Caption = "DraleLio Setup",
                    WindowStartupLocation = WindowStartupLocation.CenterScreen,
                    YesButtonVisible = "Collapsed",
                    NoButtonVisible = "Collapsed",
                    OkButtonVisible = "Visible"
                }.ShowDialog();
            }
        }
        /// <summary>
        /// Saves the current page's data before going back, so values entered on it are kept.
        /// </summary>
        private void ProcessBackClickExecuted(object sender, ExecutedRoutedEventArgs e)
        {
            this.GetData();
            this.RunAnimation("mSlideLeftToRight", false);
            if (!(this.Body.Content is WorkflowBrowserPage))
                return;
            this.Version = string.Empty;
        }
        /// <summary>
        /// Back is disabled on the browser, finished and phone-key pages and wherever the page
        /// forbids it. Holding left Ctrl, Alt and Shift together enables it anyway.
        /// </summary>
        private void ProcessBackClickCanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            bool returnValue = true;
            if (this.Body != null)
            {
                if (this.Body.Content is WorkflowBrowserPage || this.Body.Content is FinishedPage || this.Body.Content is UnifyPhoneKeyDisplay)
                    returnValue = false;
                else if (!(this.Body.Content as BasePage).IsBackAllowed)
                    returnValue = false;
            }
            if (Keyboard.IsKeyDown(Key.LeftCtrl) && Keyboard.IsKeyDown(Key.LeftAlt) && Keyboard.IsKeyDown(Key.LeftShift))
                returnValue = true;
            e.CanExecute = returnValue;
        }
    }
}
