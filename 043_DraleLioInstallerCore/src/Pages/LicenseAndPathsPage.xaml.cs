using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Security;
using System.Text;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Markup;
using System.Windows.Threading;
using DraleLio.Installer.Core.Data;
using DraleLio.Installer.Core.Utilities;
using DraleLio.Installer.Core.Properties;
using jaltaRen.Framework.Common;
using jaltaRen.Framework.Common.Logging;

namespace DraleLio.Installer.Core.Pages
{
	/// <summary>
	/// Interaction logic for LicenseAndPathsPage.xaml
	/// </summary>
	public class LicenseAndPathsPage : BasePage, INotifyPropertyChanged, IComponentConnector
	{
		private string mLicenseContent;

		private bool mLicenseLoaded;

		internal Grid NextPanel;

		internal Button RetryButton;

		internal Button NextButton;

		internal TextBox license;

		internal CheckBox agreeWithLicense;

		internal UserControls.LicenseControl LicenseControl;

		private bool _contentLoaded;

		public static readonly DependencyProperty cInstallPathProperty = DependencyProperty.RegisterAttached("InstallPath", typeof(string), typeof(LicenseAndPathsPage), new PropertyMetadata());

		public static readonly string cLicenseFileName = "CCMv5.dlsc";

		public static readonly string cLicenseInfoTextFileName = "CCMv5.txt";

		public static readonly string cLicenseKeyResourceFile = "CCMv5";

		public string InstallPath
		{
			get
			{
				return (string)GetValue(cInstallPathProperty);
			}
			set
			{
				SetValue(cInstallPathProperty, value);
			}
		}

		public string LicenseContent
		{
			get
			{
				return mLicenseContent;
			}
			set
			{
				mLicenseContent = value;
				NotifyPropertyChanged("LicenseContent");
			}
		}

		private BackgroundWorker mRegistrationWorker = new BackgroundWorker();

		public event PropertyChangedEventHandler PropertyChanged;

		public LicenseAndPathsPage()
		{
			InitializeComponent();
			mRegistrationWorker.DoWork += RegistrationWorkerOnDoWork;
			mRegistrationWorker.RunWorkerCompleted += RegistrationWorkerOnRunWorkerCompleted;
			base.Name = GetType().Name;
		}

		private void RegistrationWorkerOnRunWorkerCompleted(object sender, RunWorkerCompletedEventArgs runWorkerCompletedEventArgs)
		{
			Application.Current.Dispatcher.Invoke(DispatcherPriority.Normal, (DispatcherOperationCallback)delegate
			{
				CommandManager.InvalidateRequerySuggested();
				return (object)null;
			}, null);
			if (runWorkerCompletedEventArgs.Error != null)
			{
				LicenseControl.SetLicenseErrorMessageAndLog("An unknown error occurred during license registration. Please view logs or try again.");
				LicenseControl.LicenseVerificationTestResult = TestResult.Failure;
			}
			else if ((bool)runWorkerCompletedEventArgs.Result)
			{
				LicenseUtility.ReCacheLicenseInformation();
				base.ProcessNextClickExecuted(this, null);
			}
		}

		private void RegistrationWorkerOnDoWork(object sender, DoWorkEventArgs doWorkEventArgs)
		{
			if (LicenseControl.LicenseVerificationTestResult == TestResult.Warning)
			{
				if (UserHasChosenToRegisterLater())
				{
					if (!LicenseControl.HasValidLicense)
					{
						LicenseControl.ConfigureOnlineRegistrationControls();
						LicenseControl.TryInstallNewLicense();
					}
				}
				else
				{
					LicenseControl.ConfigureOnlineRegistrationControls();
					LicenseControl.TryInstallNewLicense();
				}
			}
			else if (LicenseControl.LicenseVerificationTestResult == TestResult.Failure)
			{
				LicenseControl.ConfigureOnlineRegistrationControls();
				LicenseControl.TryInstallNewLicense();
			}
			doWorkEventArgs.Result = LicenseControl.HasValidLicense && LicenseControl.LicenseVerificationTestResult != TestResult.Failure;
		}

		public override BaseData GetPageData()
		{
			Logger.Log(Level.Diagnostic, "Started LicenseAndPathsPage.GetPageData");
			LicenseAgreementData pageData = new LicenseAgreementData
			{
				IsLicenseAccepted = agreeWithLicense.IsChecked.Value
			};
			Logger.Log(Level.Diagnostic, "Finished LicenseAndPathsPage.GetPageData");
			return pageData;
		}

		public override void SetPageData()
		{
			Logger.Log(Level.Diagnostic, "Started LicenseAndPathsPage.SetPageData");
			try
			{
				LicenseAgreementData dataForType = GlobalData.ConfigurationData.GetDataForType<LicenseAgreementData>();
				if (dataForType != null)
				{
					agreeWithLicense.IsChecked = dataForType.IsLicenseAccepted;
				}
				else
				{
					Logger.Log(Level.Trace, "No data supplied.  Setting defaults");
				}
			}
			catch (Exception ex)
			{
				Logger.Log(Level.Exception, "Exception caught while attempting to run LicenseAndPathsPage.SetPageData: " + ex);
			}
			Logger.Log(Level.Diagnostic, "Finished LicenseAndPathsPage.SetPageData");
		}

		public void NotifyPropertyChanged(string name)
		{
			if (this.PropertyChanged != null)
			{
				this.PropertyChanged(this, new PropertyChangedEventArgs(name));
			}
		}

		private bool UserHasChosenToRegisterLater()
		{
			return LicenseControl.IsEmptyLicense;
		}

		public override void BasePage_Loaded(object sender, RoutedEventArgs e)
		{
			base.BasePage_Loaded(sender, e);
			LoadLicenseContent();
		}

		private void LicenseCheckComplete(object sender, EventArgs e)
		{
			Application.Current.Dispatcher.Invoke(DispatcherPriority.Normal, (DispatcherOperationCallback)delegate
			{
				CommandManager.InvalidateRequerySuggested();
				return (object)null;
			}, null);
		}

		private void LoadLicenseContent()
		{
			mLicenseLoaded = false;
			Task.Factory.StartNew(delegate
			{
				try
				{
					string fullName = new FileInfo(Assembly.GetAssembly(GetType()).Location).Directory.FullName;
					LicenseContent = File.ReadAllText(Path.Combine(fullName, "license.txt"));
					mLicenseLoaded = true;
				}
				catch (FileNotFoundException)
				{
					new ZenvafenSystemMessage("CFG0019", "Couldn't load license agreement file: The installation cannot continue past this point due to an error in loading the license agreement.  If you're seeing this error then the license.txt file containing this license agreement is missing from the installer directory.  It is likely that this deployment has been tampered with or has had an error on extraction.  Please re-download this deployment package and try again.", Level.Exception).Log();
				}
			});
		}

		private void DisplayLicenseInformationCommandExecuted(object sender, ExecutedRoutedEventArgs e)
		{
			LicenseControl.DisplayLicenseInformationCommandExecuted(sender, e);
		}

		private void ProcessNextClickExecuted(object sender, ExecutedRoutedEventArgs e)
		{
			mRegistrationWorker.RunWorkerAsync();
		}

		private void ProcessNextClickCanExecute(object sender, CanExecuteRoutedEventArgs e)
		{
			if (LicenseControl == null || mRegistrationWorker.IsBusy)
			{
				e.CanExecute = false;
				return;
			}
			StringBuilder stringBuilder = new StringBuilder();
			e.CanExecute = true;
			if (!mLicenseLoaded)
			{
				e.CanExecute = false;
				stringBuilder.AppendLine("re-download this deployment.  The license couldn't be loaded.  Check log for details.");
			}
			if (LicenseControl.HasOldVersionDesawareLicense && LicenseControl.DesawareCheckComplete)
			{
				e.CanExecute = false;
				stringBuilder.AppendLine("update licensing. The DraleLio Installer detected that the current license is for a previous version of the software.  Check log for details.");
			}
			else if (LicenseControl.LicenseVerificationTestResult == TestResult.Checking)
			{
				e.CanExecute = false;
				stringBuilder.AppendLine("wait for the license check to complete.");
			}
			else if (agreeWithLicense != null)
			{
				if (!agreeWithLicense.IsChecked.Value)
				{
					stringBuilder.AppendLine("agree with the license agreement.");
					e.CanExecute = false;
				}
			}
			else
			{
				e.CanExecute = false;
			}
			if (e.CanExecute)
			{
				StackPanel stackPanel = Utility.CreateToolTip(Properties.Resources.NextButtonSuccessHeaderToolTip, Properties.Resources.NextButtonSuccessToolTipContent);
				NextPanel.ToolTip = stackPanel;
			}
			else
			{
				NextPanel.ToolTip = Utility.CreateToolTip(Properties.Resources.NextButtonHeaderToolTip, stringBuilder.ToString().TrimEnd());
			}
			if (Keyboard.IsKeyDown(Key.LeftCtrl) && Keyboard.IsKeyDown(Key.LeftAlt) && Keyboard.IsKeyDown(Key.LeftShift))
			{
				e.CanExecute = true;
			}
		}

		private void ProcessRetryClickExecuted(object sender, ExecutedRoutedEventArgs e)
		{
			LicenseControl.DesawareCheckComplete = false;
			Task.Factory.StartNew(LicenseControl.VerifyAndUpdateLicense);
		}

		private void ProcessRetryClickCanExecute(object sender, CanExecuteRoutedEventArgs e)
		{
			if (LicenseControl == null)
			{
				e.CanExecute = false;
			}
			else if (LicenseControl.HasOldVersionDesawareLicense && LicenseControl.DesawareCheckComplete)
			{
				e.CanExecute = true;
			}
			else
			{
				e.CanExecute = false;
			}
		}

		protected virtual void OnPropertyChanged(string propertyName)
		{
			PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
			if (propertyChanged != null)
			{
				propertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}

		[DebuggerNonUserCode]
		[GeneratedCode("PresentationBuildTasks", "4.0.0.0")]
		public void InitializeComponent()
		{
			if (!_contentLoaded)
			{
				_contentLoaded = true;
				Uri resourceLocator = new Uri("/DraleLio.Installer.Core;component/pages/licenseandpathspage.xaml", UriKind.Relative);
				Application.LoadComponent(this, resourceLocator);
			}
		}

		[DebuggerNonUserCode]
		[GeneratedCode("PresentationBuildTasks", "4.0.0.0")]
		internal Delegate _CreateDelegate(Type delegateType, string handler)
		{
			return Delegate.CreateDelegate(delegateType, this, handler);
		}

		[DebuggerNonUserCode]
		[GeneratedCode("PresentationBuildTasks", "4.0.0.0")]
		[EditorBrowsable(EditorBrowsableState.Never)]
		void IComponentConnector.Connect(int connectionId, object target)
		{
			switch (connectionId)
			{
			case 1:
				((CommandBinding)target).Executed += ProcessNextClickExecuted;
				((CommandBinding)target).CanExecute += ProcessNextClickCanExecute;
				break;
			case 2:
				((CommandBinding)target).Executed += ProcessRetryClickExecuted;
				((CommandBinding)target).CanExecute += ProcessRetryClickCanExecute;
				break;
			case 3:
				((CommandBinding)target).Executed += DisplayLicenseInformationCommandExecuted;
				break;
			case 4:
				NextPanel = (Grid)target;
				break;
			case 5:
				RetryButton = (Button)target;
				break;
			case 6:
				NextButton = (Button)target;
				break;
			case 7:
				license = (TextBox)target;
				break;
			case 8:
				agreeWithLicense = (CheckBox)target;
				break;
			case 9:
				LicenseControl = (UserControls.LicenseControl)target;
				break;
			default:
				_contentLoaded = true;
				break;
			}
		}
	}
}
