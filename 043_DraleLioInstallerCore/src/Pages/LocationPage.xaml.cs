/*
 * An installer wizard page that collects the server's IP address, country, language, time zone and
 * SSL choice, and returns them as LocationData. SetPageData fills the controls from several
 * sources, each later one overwriting the earlier ones, and GetPageData reads the controls back.
 * Edits to the IP box are throttled for two seconds and then resolved on a background task. The
 * outcome is stored in IPTestResult, which the Next command's CanExecute handler checks before
 * allowing navigation. A new test cancels any running one and waits for it under mIPTestLock, so
 * only one resolution runs at a time.
 */
using DraleLio.Installer.Core.Data;
using DraleLio.Installer.Core.UserControls;
using DraleLio.Installer.Core.Utilities;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Framework.Common.TimeServices;
using jaltaRen.Framework.Common.Utils;
using jaltaRen.Lookup;
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reactive;
using System.Reactive.Concurrency;
using System.Reactive.Linq;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Threading;
using jaltaRen.BAL.Settings;
using Utility = DraleLio.Installer.Core.Utilities.Utility;

namespace DraleLio.Installer.Core.Pages
{
    /// <summary>
    ///     Interaction logic for LocationPage.xaml
    /// </summary>
    [SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling",
        Justification="This is a complex page with lots of data being pulled from different places")]
    public partial class LocationPage : BasePage, INotifyPropertyChanged
    {
        /// <summary>
        /// The background resolution task most recently started by TestIPAddress(string); null
        /// until the first test.
        /// </summary>
        private Task mTestIPTask;

        /// <summary>
        /// Token source for mTestIPTask. After a running task is cancelled it is replaced with a
        /// fresh one, because a cancelled CancellationTokenSource cannot be reset.
        /// </summary>
        private CancellationTokenSource mIPTestCancelSource;

        /// <summary>
        /// Serializes TestIPAddress(string) so that two threads cannot interleave the cancel, wait
        /// and restart sequence on mTestIPTask and mIPTestCancelSource.
        /// </summary>
        private readonly object mIPTestLock = new object();

        /// <summary>
        /// Backing fields for bindable lists; each setter raises PropertyChanged so a replaced
        /// collection reaches the view.
        /// </summary>
        private ObservableCollection<string> mStateProvinces;
        private ObservableCollection<string> mCities;
        private ObservableCollection<DisplayableTimeZone> mTimeZones;

        /// <summary>
        /// Starts as Checking, so the Next command stays disabled until the first test finishes.
        /// </summary>
        private TestResult mIPTestResult = TestResult.Checking;

        public LocationPage()
        {
            InitializeComponent();

            Name = GetType().Name;

            IPTestResult = TestResult.Checking;

            mIPTestCancelSource = new CancellationTokenSource();

            // Only once two seconds pass with no further TextChanged event is the last event
            // forwarded to TestIPAddress(EventPattern). It arrives on a Scheduler.Default thread
            // rather than the UI thread, which is why that overload marshals back through the
            // Dispatcher.
            Observable.FromEventPattern<TextChangedEventHandler, TextChangedEventArgs>(h => IPAddressBox.TextChanged += h, h => IPAddressBox.TextChanged -= h)
                .Throttle(TimeSpan.FromSeconds(2), Scheduler.Default).Subscribe(TestIPAddress);

            // The state and city lists each hold a single fixed entry.
            StateProvinces = new ObservableCollection<string> { "Ontario" };

            Cities = new ObservableCollection<string> { "Ottawa" };

            // The time zone picker appears only when this is not an upgrade. On an upgrade
            // TimeZones stays null and the panel is Hidden, which keeps its layout space, unlike
            // Collapsed.
            if (!GlobalData.ConfigurationData.IsUpgrade)
            {
                TimeZonePanel.Visibility = Visibility.Visible;
                TimeZones = new ObservableCollection<DisplayableTimeZone>();

                // Adds every enum member, sorted by the offset TimeUtil.ToTimeSpan gives it, from
                // smallest to largest.
                foreach (var item in Enum.GetValues(typeof(TimeZoneRegionFromDB)).Cast<TimeZoneRegionFromDB>().OrderBy(t => TimeUtil.ToTimeSpan(t)))
                {
                    TimeZones.Add(new DisplayableTimeZone(item));
                }
            }
            else
            {
                TimeZonePanel.Visibility = Visibility.Hidden;
            }

            SetToolTips();
        }

        /// <summary>
        /// Raised through NotifyPropertyChanged for the plain CLR properties and for UseSSL;
        /// IPAddress relies on dependency property notification only.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Written from background tasks as well as the UI thread. The setter raises
        /// PropertyChanged on every assignment, even when the value is unchanged.
        /// </summary>
        public TestResult IPTestResult
        {
            get
            {
                return mIPTestResult;
            }

            set
            {
                mIPTestResult = value;
                NotifyPropertyChanged("IPTestResult");
            }
        }

        public ObservableCollection<string> StateProvinces
        {
            get
            {
                return mStateProvinces;
            }

            set
            {
                mStateProvinces = value; NotifyPropertyChanged("StateProvinces");
            }
        }

        public ObservableCollection<string> Cities
        {
            get
            {
                return mCities;
            }

            set
            {
                mCities = value; NotifyPropertyChanged("Cities");
            }
        }

        public ObservableCollection<DisplayableTimeZone> TimeZones
        {
            get
            {
                return mTimeZones;
            }

            set
            {
                mTimeZones = value; NotifyPropertyChanged("TimeZones");
            }
        }

        /// <summary>
        /// CLR wrapper over cIPAddressProperty so the value can take part in WPF binding; it raises
        /// no PropertyChanged of its own.
        /// </summary>
        public string IPAddress
        {
            get
            {
                return (string)GetValue(cIPAddressProperty);
            }

            set
            {
                SetValue(cIPAddressProperty, value);
            }
        }

        /// <summary>
        /// Stored as a dependency property, but the setter also raises PropertyChanged so
        /// INotifyPropertyChanged listeners see changes made in code.
        /// </summary>
        public bool UseSSL
        {
            get
            {
                return (bool)GetValue(cUseSSLProperty);
            }

            set
            {
                SetValue(cUseSSLProperty, value);
                NotifyPropertyChanged("UseSSL");
            }
        }

        #region Data Members

        /// <summary>
        /// Registered with RegisterAttached and empty metadata, so the value starts as null;
        /// cUseSSLProperty likewise starts as false.
        /// </summary>
        public static readonly DependencyProperty cIPAddressProperty =
            DependencyProperty.RegisterAttached("IPAddress", typeof(string), typeof(LocationPage), new PropertyMetadata());

        public static readonly DependencyProperty cUseSSLProperty =
            DependencyProperty.RegisterAttached("UseSSL", typeof(bool), typeof(LocationPage), new PropertyMetadata());

        #endregion

        #region Methods

        /// <summary>
        /// Marks Checking, cancels and waits for any running test, then starts a task that resolves
        /// ip. It reports Failure for empty text, for a box with validation errors, for no
        /// addresses or for a SocketException, and Success when at least one address resolves.
        /// GetHostAddresses does not take the token, so cancellation is only noticed after that
        /// call returns.
        /// </summary>
        private void TestIPAddress(string ip)
        {
            lock (mIPTestLock)
            {
                IPTestResult = TestResult.Checking;

                // we already have a background thread running to check the ip, so before we go start a new one, we should cancel the running one
                if (mTestIPTask != null && !mTestIPTask.IsCompleted)
                {
                    try
                    {
                        // Cancel only sets the token; the running task notices it at its own
                        // checks.
                        mIPTestCancelSource.Cancel();

                        // wait for the task to actually be cancelled so that we dont have two ip checks running at the same time, 
                        // which could result in a false negative
                        mTestIPTask.Wait();
                    }
                    catch (AggregateException)
                    {
                        // cancelation exception, but thats okay we want it to be cancelled
                    }

                    // The new task started below gets this fresh token.
                    mIPTestCancelSource = new CancellationTokenSource();
                }

                mTestIPTask = Task.Factory.StartNew(() =>
                {
                    try
                    {
                        // Null or empty input fails immediately without any DNS call.
                        if (string.IsNullOrEmpty(ip))
                        {
                            IPTestResult = TestResult.Failure;
                        }
                        else
                        {
                            // Validation state lives on the UI element, so it is read through
                            // Dispatcher.Invoke; this thread blocks until the UI thread answers.
                            if (Dispatcher.Invoke(() => Validation.GetHasError(IPAddressBox), DispatcherPriority.Normal))
                            {
                                IPTestResult = TestResult.Failure;
                                return;
                            }

                            // Dns.GetHostAddresses returns a literal IP without a lookup and
                            // resolves anything else through DNS, so a host name can pass the test
                            // too.
                            System.Net.IPAddress[] ips = Dns.GetHostAddresses(ip);

                            // check if our task was cancelled, if it was, simply stop making the request
                            if (mIPTestCancelSource.Token.IsCancellationRequested)
                            {
                                Logger.Log(Level.Debug, "cancelled last ip check because of new input.");
                                // Throws OperationCanceledException, which ends the task as
                                // canceled and skips the requery at the end. The next test's Wait
                                // surfaces it as the AggregateException it catches.
                                mIPTestCancelSource.Token.ThrowIfCancellationRequested();
                            }

                            IPTestResult = ips.Any() ? TestResult.Success : TestResult.Failure;
                        }
                    }
                    catch (SocketException)
                    {
                        // the task was cancelled
                        if (mIPTestCancelSource.Token.IsCancellationRequested)
                        {
                            Logger.Log(Level.Debug, "cancelled last ip check because of new input.");
                            mIPTestCancelSource.Token.ThrowIfCancellationRequested();
                        }

                        IPTestResult = TestResult.Failure;
                    }

                    // CommandManager must be called on the UI thread. Requerying there makes the
                    // Next command re-run ProcessNextClickCanExecute with the new result right
                    // away.
                    Dispatcher.Invoke(new Action(CommandManager.InvalidateRequerySuggested), DispatcherPriority.Normal);
                }, mIPTestCancelSource.Token);
            }
        }

        /// <summary>
        /// Entry point for the throttled Rx stream and the SSL checkbox. Off the UI thread it
        /// re-invokes itself on the UI thread at Background priority. On the UI thread it reads the
        /// box text, which only that thread may do, and hands it to the string overload on another
        /// task, so the lock and Task.Wait never block the UI.
        /// </summary>
        private void TestIPAddress(EventPattern<TextChangedEventArgs> args)
        {
            if (IPAddressBox.Dispatcher.CheckAccess())
            {
                string ip = IPAddressBox.Text;
                Task.Factory.StartNew(() =>
                {
                    TestIPAddress(ip);
                });
            }
            else
            {
                Dispatcher.Invoke(new Action<EventPattern<TextChangedEventArgs>>(TestIPAddress), DispatcherPriority.Background, args);
            }
        }

        /// <summary>
        /// Raises PropertyChanged with the given name; does nothing when no handler is attached.
        /// </summary>
        public void NotifyPropertyChanged(string property)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(property));
            }
        }

        /// <summary>
        /// Each field's input control and its label get the same header and body tooltip pair.
        /// </summary>
        private void SetToolTips()
        {
            Logger.Log(Level.Info, "Started LocationPage.SetToolTips");

            IPAddressGrid.ToolTip = Utility.CreateToolTip(Properties.Resources.ComputerInformationIPAddressHeaderToolTip, Properties.Resources.ComputerInformationIPAddressBodyToolTip);
            IPText.ToolTip = Utility.CreateToolTip(Properties.Resources.ComputerInformationIPAddressHeaderToolTip, Properties.Resources.ComputerInformationIPAddressBodyToolTip);

            Country.ToolTip = Utility.CreateToolTip(Properties.Resources.ComputerInformationCountryHeaderToolTip, Properties.Resources.ComputerInformationCountryBodyToolTip);
            CountryText.ToolTip = Utility.CreateToolTip(Properties.Resources.ComputerInformationCountryHeaderToolTip, Properties.Resources.ComputerInformationCountryBodyToolTip);

            LanguageBox.ToolTip = Utility.CreateToolTip(Properties.Resources.ComputerInformationLanguageHeaderToolTip, Properties.Resources.ComputerInformationLanguageBodyToolTip);
            LanguageText.ToolTip = Utility.CreateToolTip(Properties.Resources.ComputerInformationLanguageHeaderToolTip, Properties.Resources.ComputerInformationLanguageBodyToolTip);

            TimeZone.ToolTip = Utility.CreateToolTip(Properties.Resources.ComputerInformationTimezoneHeaderToolTip, Properties.Resources.ComputerInformationTimezoneBodyToolTip);
            TimezoneText.ToolTip = Utility.CreateToolTip(Properties.Resources.ComputerInformationTimezoneHeaderToolTip, Properties.Resources.ComputerInformationTimezoneBodyToolTip);

            Logger.Log(Level.Info, "Finished LocationPage.SetToolTips");
        }

        /// <summary>
        /// Each source overwrites the previous one. IP: the host's first IPv4 address, then saved
        /// LocationData, then Common.EnterpriseIPAddress. Country: Canada, then saved data, then
        /// Server.Country. Time zone: Eastern, then saved data, then the settings wrapper. Any
        /// exception is logged and the remaining steps are skipped, leaving the controls as far as
        /// they got.
        /// </summary>
        public override void SetPageData()
        {
            Logger.Log(Level.Info, "Started LocationPage.SetPageData");

            try
            {
                // first try and default the ip address
                this.IpAddressValidator.IsHighAvailability = DraleLio.Installer.Core.Utilities.LicenseUtility.LicenseInformation.IsLicensedForHighAvailability || GlobalData.ConfigurationData.IsHighAvailability;

                // Keeps IPv4 addresses only. FirstOrDefault yields null when the host has none.
                IPAddress = Dns.GetHostAddresses(Dns.GetHostName()).Where(ip => ip.AddressFamily == AddressFamily.InterNetwork).Select(ip => ip.ToString()).FirstOrDefault();

                // default the country
                Country.SelectedValue = "Canada";

                // Carried through the saved data and server steps below. Each parsed value
                // replaces it, and it is applied once more at the end.
                TimeZoneRegionFromDB tz = TimeZoneRegionFromDB.Eastern;

                #region Prefill Data For This Machine

                LocationData data = GlobalData.ConfigurationData.GetDataForType<LocationData>();
                if (data != null)
                {
                    // Saved values are assigned even when empty, replacing the defaults set above.
                    IPAddress = data.IPAddress;

                    Country.SelectedValue = data.Country;

                    LanguageBox.SelectedValue = data.Language;

                    UseSSL = data.UseSSL;

                    if (!string.IsNullOrEmpty(data.TimeZone))
                    {
                        // When the parse fails, Enum.TryParse sets tz to the enum's default value,
                        // not to Eastern.
                        Enum.TryParse(data.TimeZone, out tz);
                    }

                    // Unknown is never shown. Eastern (Toronto) is used in its place.
                    TimeZone.SelectedValue = new DisplayableTimeZone(tz == TimeZoneRegionFromDB.Unknown ? TimeZoneRegionFromDB.Eastern : tz);
                }

                #endregion

                // BAL.Enterprise Ip address takes priority over our config file, but our config file takes priority of dns
                if (!string.IsNullOrEmpty(Common.EnterpriseIPAddress))
                {
                    IPAddress = Common.EnterpriseIPAddress;
                }

                // populate server-level data
                if (!string.IsNullOrEmpty(Server.Country))
                {
                    Country.SelectedValue = Server.Country;
                }

                if (!string.IsNullOrEmpty(Server.LanguageCode))
                {
                    LanguageBox.SelectedValue = Server.LanguageCode;
                }

                // Without a server-level zone, tz keeps the value from saved data or the Eastern
                // default.
                if (!string.IsNullOrEmpty(jaltaRen.BAL.Settings.SettingsServerWrapper.TimeZone))
                {
                    Enum.TryParse(jaltaRen.BAL.Settings.SettingsServerWrapper.TimeZone, out tz);
                }

                TimeZone.SelectedValue = new DisplayableTimeZone(tz == TimeZoneRegionFromDB.Unknown ? TimeZoneRegionFromDB.Eastern : tz);

                // && binds tighter than ||. SSL is forced on when Common.SSL is set, or when there
                // is no saved data on a fresh install; otherwise the saved choice, or false,
                // remains.
                if (Common.SSL || data == null && GlobalData.ConfigurationData.IsFreshInstall)
                {
                    UseSSL = true;
                }

                // Keeps the validator's SSL flag in step with the final UseSSL before any
                // validation runs.
                IpAddressValidator.SslEnabled = UseSSL;

                // last resort default our language, if it wasn't already set
                if (LanguageBox.SelectedValue == null)
                {
                    CultureInfo installedCulture = CultureInfo.InstalledUICulture;
                    // Uses the installed UI culture's name, such as "fr-FR", only when Helper's
                    // supported list has that key; otherwise "en-US".
                    LanguageBox.SelectedValue = Helper.GetSupportedLanguageList().ContainsKey(installedCulture.Name) ? installedCulture.Name : "en-US";
                }
            }
            catch (Exception ex)
            {
                Logger.Log(Level.Error, "Exception caught while attempting to run LocationPage.SetPageData: " + ex);
            }

            Logger.Log(Level.Info, "Finished LocationPage.SetPageData");
        }

        /// <summary>
        /// Reads the controls back. The 'as' casts turn a missing or non-string selection into
        /// null. The time zone is stored as the enum name, which SetPageData parses again, falling
        /// back to Eastern when nothing is selected.
        /// </summary>
        public override BaseData GetPageData()
        {
            Logger.Log(Level.Info, "Started LocationPage.GetPageData");

            LocationData data = new LocationData
            {
                IPAddress = IPAddress,
                Country = Country.SelectedValue as string,
                Language = LanguageBox.SelectedValue as string,
                TimeZone = TimeZone.SelectedValue != null ? ((DisplayableTimeZone)TimeZone.SelectedValue).TimeZone.ToString() : TimeZoneRegionFromDB.Eastern.ToString(),
                UseSSL = UseSSL
            };

            Logger.Log(Level.Info, "Finished LocationPage.GetPageData");
            return data;
        }

        #endregion

        #region Events

        [SuppressMessage("Microsoft.Mode", "CA1801:Review unused parameters", MessageId = "e", Justification = "The type of parameter is not able to be changed")]
        [SuppressMessage("Microsoft.Performance", "CA1804:RemoveUnusedLocals", MessageId = "LocationPanel", Justification = "This variable is used when debugging")]
        private void ProcessNextClickCanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = true;

            StringBuilder invalidFormReasons = new StringBuilder();

            if (IPAddressBox != null)
            {
                if (Validation.GetHasError(IPAddressBox))
                {
                    invalidFormReasons.AppendLine("resolve errors on the ip address.");
                    e.CanExecute = false;
                }
                else if (IPTestResult == TestResult.Checking)
                {
                    invalidFormReasons.AppendLine("wait for the IP Check to conclude.");
                    e.CanExecute = false;
                }
                else if (IPTestResult == TestResult.Failure)
                {
                    invalidFormReasons.AppendLine("enter an ip address that can be resolved.");
                    e.CanExecute = false;
                }
            }
            else
            {
                e.CanExecute = false;
            }

            if (e.CanExecute)
            {
                var toolTipContent = Utility.CreateToolTip(Properties.Resources.NextButtonSuccessHeaderToolTip, Properties.Resources.NextButtonSuccessToolTipContent);
                NextPanel.ToolTip = toolTipContent;
            }
            else
            {
                NextPanel.ToolTip = Utility.CreateToolTip(Properties.Resources.NextButtonHeaderToolTip, invalidFormReasons.ToString().TrimEnd());
            }

            // for debugging, you'll want to be able to navigate past the invalidity of the current screens data
            if (Keyboard.IsKeyDown(Key.LeftCtrl) && Keyboard.IsKeyDown(Key.LeftAlt) && Keyboard.IsKeyDown(Key.LeftShift))
            {
                e.CanExecute = true;
            }
        }

        private void ProcessNextClickExecuted(object sender, ExecutedRoutedEventArgs e)
        {
            // Forwards to the BasePage handler unchanged.
            base.ProcessNextClickExecuted(sender, e);
        }

        private void IPAddressBoxTextChanged(object sender, TextChangedEventArgs e)
        {
            // Disables Next on every keystroke, covering the two-second throttle before the real
            // test starts.
            IPTestResult = TestResult.Checking;
        }

        private void UseSslCheckBoxChecked(object sender, RoutedEventArgs e)
        {
            // Updates the validator's SSL flag, then pushes the binding source so validation
            // reruns with it. The test then starts at once, with no throttle; the EventPattern
            // arguments are never read.
            IpAddressValidator.SslEnabled = UseSSL;

            var be = IPAddressBox.GetBindingExpression(TextBox.TextProperty);
            if (be != null)
                be.UpdateSource();

            TestIPAddress(new EventPattern<TextChangedEventArgs>(sender, null));
        }

        /// <summary>
        /// Custom Displayable for TimeZoneRegionFromDB enums with underscores and 'to's.
        /// </summary>
        public struct DisplayableTimeZone
        {
            /// <summary>
            /// Wraps one zone. As the struct's only field, mTimeZone decides default ValueType
            /// equality, so a freshly built instance equals the list entry holding the same zone.
            /// </summary>
            public DisplayableTimeZone(TimeZoneRegionFromDB timezone)
            {
                mTimeZone = timezone;
            }

            public TimeZoneRegionFromDB TimeZone
            {
                get { return mTimeZone; }
            }

            private readonly TimeZoneRegionFromDB mTimeZone;

            /// <summary>
            /// Display text comes from EnumUtil.TypeConverterToString, not from the enum's own
            /// name.
            /// </summary>
            public override string ToString()
            {
                return EnumUtil.TypeConverterToString(mTimeZone);
            }
        }

        #endregion
    }
}
