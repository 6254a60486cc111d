/*
 * Drives a dialog for composing and sending an SMS from one of the configured SMS providers,
 * holding the form fields, the sender list and the caption buttons. ShowWindow has to run before
 * sending, cancelling or closing, because it builds FromList and the display-text-to-number map
 * from a live provider collection. Change notifications then keep both in step, rebuilding from
 * scratch when a change can't be patched in place. SendSMS checks the fields in a fixed order,
 * maps the chosen sender text back to its raw number and hands it to the realtime server. Commands
 * set WindowState, which decides which caption buttons are visible, while the window's
 * StateChanged handler feeds real window changes back into WindowState; closing only hides the
 * window, so one instance is reused.
 */
namespace MultimediaExtension.ViewModels
{
    using Ignite.Extensibility.Models;
    using Ignite.Extensibility.UI;
    using MultimediaExtension.Properties;
    using MultimediaExtension.Views;
    using jaltaRen.Configuration.BusinessObjects;
    using jaltaRen.Configuration.BusinessObjects.ProviderInfo;
    using jaltaRen.Framework.Common.Collections;
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Collections.Specialized;
    using System.ComponentModel;
    using System.Linq;
    using System.Reactive.Linq;
    using System.Text.RegularExpressions;
    using System.Windows;
    using System.Windows.Controls;

    /// <summary>
    /// Defines the new sms view model.
    /// </summary>
    internal class NewSMSViewModel : ViewModelBase
    {
        /// <summary>
        /// The new sms window instance
        /// </summary>
        private readonly NewSMSWindow mNewSMSWindow;

        /// <summary>
        /// The view model's own window state, which the caption buttons follow; it can differ from
        /// the real window's state until NewSMSWindow_StateChanged brings them back in line.
        /// </summary>
        private UIWindowState mWindowState;
        private MultimediaViewModel mMultimediaViewModel;
        /// <summary>
        /// True until ShowWindow first places the window, so the window is positioned next to the
        /// main window only once and later shows keep wherever the user moved it.
        /// </summary>
        private bool mFirstShow;
        /// <summary>
        /// True until the first BringToFront call; only matters when that method is asked to check
        /// it.
        /// </summary>
        private bool mFirstBringToFront;
        private string mFrom;
        private ObservableCollection<string> mFromList;
        /// <summary>
        /// Maps each "Name (PhoneNumber)" entry in FromList to the raw phone number, so the sender
        /// picked by display text can be turned back into the number the server calls need.
        /// </summary>
        private Dictionary<string, string> mProviders = new Dictionary<string, string>();
        private string mTo;
        private string mMessage;
        private string mErrorMsg;
        private string mMessageWarning = string.Empty;
        /// <summary>
        /// Live provider collection rebuilt on every InitializeProvidersList call; HideWindow,
        /// CancelSMS and the rebuild paths unhook and dispose it.
        /// </summary>
        private IObservableCollection<SmsProvider> mSMSProviderCollection;
        /// <summary>
        /// Subscription to property changes on any provider; it is disposed and replaced each time
        /// the provider list is rebuilt.
        /// </summary>
        private IDisposable mProviderSubscription;

        /// <summary>
        /// Gets or sets a value indicating whether was maximized.
        /// </summary>
        /// <value>
        /// The was maximized.
        /// </value>
        public bool WasMaximized { get; set; }

        /// <summary>
        /// Gets or sets the window commands.
        /// </summary>
        /// <value>
        /// The window commands.
        /// </value>
        public ObservableCollection<IContentAction> WindowCommands { get; private set; }

        public UIWindowState WindowState
        {
            get => this.mWindowState;
            set
            {
                // Every change to the state flows through UpdateWindowCommandStates, so the
                // visible caption buttons always follow this property.
                this.SetPropertyValue(value, ref this.mWindowState, nameof(this.WindowState));
                this.UpdateWindowCommandStates();
            }
        }

        public string From
        {
            get => this.mFrom;
            set => this.SetPropertyValue(value, ref this.mFrom, nameof(this.From));
        }

        public ObservableCollection<string> FromList
        {
            get => this.mFromList;
            set => this.SetPropertyValue(value, ref this.mFromList, nameof(this.FromList));
        }

        public string To
        {
            get => this.mTo;
            set => this.SetPropertyValue(value, ref this.mTo, nameof(this.To));
        }

        public string Message
        {
            get => this.mMessage;
            set => this.SetPropertyValue(value, ref this.mMessage, nameof(this.Message));
        }

        public string ErrorMsg
        {
            get => this.mErrorMsg;
            set => this.SetPropertyValue(value, ref this.mErrorMsg, nameof(this.ErrorMsg));
        }

        public string MessageWarning
        {
            get => this.mMessageWarning;
            set => this.SetPropertyValue(value, ref this.mMessageWarning, nameof(this.MessageWarning));
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="NewSMSViewModel" /> class.
        /// </summary>
        /// <param name="multimediaViewModel">The multimedia view model.</param>
        public NewSMSViewModel(MultimediaViewModel multimediaViewModel)
            : base()
        {
            // The window gets this instance as its DataContext, so its bindings read the
            // properties below.
            this.mNewSMSWindow = new NewSMSWindow
            {
                DataContext = this,
            };

            this.Setup(multimediaViewModel);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="NewSMSViewModel" /> class.
        /// </summary>
        /// <param name="multimediaViewModel">The multimedia view model.</param>
        /// <param name="newSMSWindow">The new sms window.</param>
        internal NewSMSViewModel(MultimediaViewModel multimediaViewModel, NewSMSWindow newSMSWindow)
            : base()
        {
            // The window is taken as given; if it is null, the null checks in Setup and the show
            // and hide methods skip every window call.
            this.mNewSMSWindow = newSMSWindow;
            this.Setup(multimediaViewModel);
        }

        /// <summary>
        /// Setups the specified multimedia view model.
        /// </summary>
        /// <param name="multimediaViewModel">The multimedia view model.</param>
        private void Setup(MultimediaViewModel multimediaViewModel)
        {
            // Each command routes back to ExecuteWindowCommand, which uses the item's Key to
            // decide what to do.
            WindowCommands = new ObservableCollection<IContentAction>
            {
                new WindowCommandItem(ActionName.Minimize, Resources.Minimize, "M0,0L53.333,0 53.333,8.888 0,8.888z", ExecuteWindowCommand),
                new WindowCommandItem(ActionName.Maximize, Resources.Maximize, "F1M2302.41,5429.26L2244.22,5429.26C2242.98,5429.26,2241.99,5430.27,2241.99,5431.51L2241.99,5474.78C2241.99,5476.03,2242.98,5477.04,2244.22,5477.04L2302.41,5477.04C2303.64,5477.04,2304.66,5476.03,2304.66,5474.78L2304.66,5431.51C2304.66,5430.27,2303.64,5429.26,2302.41,5429.26 M2272.45,5433.57C2274.26,5433.57 2275.72,5435.03 2275.72,5436.84 2275.72,5438.64 2274.26,5440.1 2272.45,5440.1 2270.64,5440.1 2269.19,5438.64 2269.19,5436.84 2269.19,5435.03 2270.64,5433.57 2272.45,5433.57 M2261.8,5433.57C2263.61,5433.57 2265.08,5435.03 2265.08,5436.84 2265.08,5438.64 2263.61,5440.1 2261.8,5440.1 2260,5440.1 2258.54,5438.64 2258.54,5436.84 2258.54,5435.03 2260,5433.57 2261.8,5433.57 M2251.15,5433.57C2252.96,5433.57 2254.41,5435.03 2254.41,5436.84 2254.41,5438.64 2252.96,5440.1 2251.15,5440.1 2249.35,5440.1 2247.89,5438.64 2247.89,5436.84 2247.89,5435.03 2249.35,5433.57 2251.15,5433.57 M2298.57,5469.15C2298.57,5470.24,2297.56,5471.13,2296.32,5471.13L2250.98,5471.13C2249.74,5471.13,2248.74,5470.24,2248.74,5469.15L2248.74,5444.95C2248.74,5443.85,2249.74,5442.96,2250.98,5442.96L2296.32,5442.96C2297.56,5442.96,2298.57,5443.85,2298.57,5444.95L2298.57,5469.15z", ExecuteWindowCommand),
                new WindowCommandItem(ActionName.Restore, Resources.Restore, "M7.6501404,21.210974C6.6003032,21.210974,5.7401686,21.970794,5.7401686,22.890781L5.7401686,43.472335C5.7401686,44.402579,6.6003032,45.162398,7.6501404,45.162398L46.211398,45.162398C47.261481,45.162398,48.121615,44.402579,48.121615,43.472335L48.121615,22.890781C48.121615,21.970794,47.261481,21.210974,46.211398,21.210974z M25.910718,13.400355C24.380885,13.400354 23.140613,14.640189 23.140613,16.170573 23.140613,17.700468 24.380885,18.950558 25.910718,18.950558 27.440795,18.950558 28.690833,17.700468 28.690833,16.170573 28.690833,14.640189 27.440795,13.400354 25.910718,13.400355z M16.850621,13.400355C15.320545,13.400354 14.080516,14.640189 14.080516,16.170573 14.080516,17.700468 15.320545,18.950558 16.850621,18.950558 18.390464,18.950558 19.630738,17.700468 19.630738,16.170573 19.630738,14.640189 18.390464,13.400354 16.850621,13.400355z M7.8002916,13.400355C6.2602044,13.400354 5.0201755,14.640189 5.020176,16.170573 5.0201755,17.700468 6.2602044,18.950558 7.8002916,18.950558 9.3303681,18.950558 10.570397,17.700468 10.570397,16.170573 10.570397,14.640189 9.3303681,13.400354 7.8002916,13.400355z M1.9099715,9.7199147L51.371715,9.7199147C52.431563,9.7199145,53.291698,10.580328,53.291698,11.639974L53.291698,48.442908C53.291698,49.503043,52.431563,50.352714,51.371715,50.352714L1.9099715,50.352714C0.85012413,50.352714,0,49.503043,0,48.442908L0,11.639974C0,10.580328,0.85012413,9.7199145,1.9099715,9.7199147z M15.069444,0L59.340991,0C61.170642,0,62.660358,1.4898348,62.660358,3.3196311L62.660358,40.425508C62.660358,42.145316 61.270621,43.535163 59.550948,43.535163 57.831279,43.535163 56.441543,42.145316 56.441543,40.425508L56.441543,6.6292632 15.069444,6.6292632C13.239793,6.6292636 11.750077,5.1494279 11.750077,3.3196311 11.750077,1.4898348 13.239793,0 15.069444,0z", ExecuteWindowCommand),
                new WindowCommandItem(ActionName.Close, Resources.Close, "F1M54.0573,47.8776L38.1771,31.9974 54.0547,16.1198C55.7604,14.4141 55.7604,11.6511 54.0573,9.94531 52.3516,8.23962 49.5859,8.23962 47.8802,9.94531L32.0026,25.8229 16.1224,9.94531C14.4167,8.23962 11.6511,8.23962 9.94794,9.94531 8.24219,11.6511 8.24219,14.4141 9.94794,16.1198L25.8255,32 9.94794,47.8776C8.24219,49.5834 8.24219,52.3477 9.94794,54.0534 11.6511,55.7572 14.4167,55.7585 16.1224,54.0534L32.0026,38.1745 47.8802,54.0534C49.5859,55.7585 52.3516,55.7572 54.0573,54.0534 55.7604,52.3477 55.763,49.5834 54.0573,47.8776z", ExecuteWindowCommand),
            };

            // Restore starts hidden so the buttons match the Normal layout that
            // UpdateWindowCommandStates sets: Minimize and Maximize visible, Restore hidden.
            WindowCommands.First(c => c.Key == ActionName.Restore).Visible = false;
            this.mFirstShow = true;
            this.mFirstBringToFront = true;
            this.mMultimediaViewModel = multimediaViewModel;

            if (this.mNewSMSWindow != null)
            {
                // Closing is cancelled in the handler, so the window is only hidden and can be
                // shown again by ShowWindow.
                this.mNewSMSWindow.Closing += this.NewSMSWindow_Closing;
                this.mNewSMSWindow.StateChanged += this.NewSMSWindow_StateChanged;
            }
        }

        public void ToggleMinMaxWindow()
        {
            // Whichever of Maximize and Restore is
            // visible gets run, which toggles between Normal and Maximized.
            IContentAction maximiseCommand = this.WindowCommands.FirstOrDefault(i => i.Key == ActionName.Maximize);
            IContentAction restoreCommand = this.WindowCommands.FirstOrDefault(i => i.Key == ActionName.Restore);
            // Without both commands there is nothing to toggle, so the call does nothing.
            if (maximiseCommand == null || restoreCommand == null)
            {
                return;
            }

            ExecuteWindowCommand(maximiseCommand.Visible ? maximiseCommand : restoreCommand);
        }

        public void TextChangeHandler(object sender)
        {
            // The warning shows only when the text is exactly 320 characters long; at 319, or at
            // any other length, it is cleared.
            if (sender is TextBox textBox && textBox.Text.Length == 320)
            {
                // The limit is passed into the resource format as well, so the text can show the
                // number 320.
                MessageWarning = "* " + string.Format(Resources.SMSLongMessageWarning, 320);
            }
            else
            {
                MessageWarning = "";
            }
        }

        public void ShowWindow()
        {
            if (this.mNewSMSWindow != null)
            {
                if (this.mFirstShow)
                {
                    // The dialog opens 100 units right of and below the main window, or at 0 when
                    // the main window's edge is negative; for example Left 250 gives 350, and Left
                    // -1200 gives 0.
                    this.mNewSMSWindow.Left = Application.Current.MainWindow.Left >= 0 ? Application.Current.MainWindow.Left + 100 : 0;
                    this.mNewSMSWindow.Top = Application.Current.MainWindow.Top >= 0 ? Application.Current.MainWindow.Top + 100 : 0;
                    this.mFirstShow = false;
                }

                // The provider list is rebuilt on every show, so providers added or changed while
                // the dialog was hidden appear, and From goes back to the first entry.
                InitializeProvidersList();
                this.mNewSMSWindow.Show();
                this.mNewSMSWindow.Activate();
            }
        }

        public void HideWindow()
        {
            // The live collection is unhooked before it is disposed, so a late change event can't
            // edit FromList after the dialog has closed.
            if (this.mSMSProviderCollection != null)
            {
                this.mSMSProviderCollection.CollectionChanged -= SMSProviderCollectionOnCollectionChanged;
                this.mSMSProviderCollection.Dispose();
            }

            if (this.mNewSMSWindow != null)
            {
                this.mNewSMSWindow.Hide();
            }
        }

        public void BringToFront(bool checkFirstShow = false)
        {
            // With checkFirstShow false the window is always activated; with true it is activated
            // only on the first call ever made to this method.
            if (!checkFirstShow || this.mFirstBringToFront)
            {
                if (this.mNewSMSWindow != null)
                {
                    this.mNewSMSWindow.Activate();
                }

                if (this.mFirstBringToFront)
                {
                    this.mFirstBringToFront = false;
                }
            }
        }

        public void SendSMS()
        {
            // Each attempt starts with no error, and the first failing check sets the only message
            // shown.
            ErrorMsg = "";

            // The checks run in this order: To present, Message present, To well formed, then a
            // known sender, and the first one that fails stops the send.
            if (CollectionUtil.IsNullOrEmpty(To))
            {
                ErrorMsg = Resources.ProvideToField;
                return;
            }

            if (CollectionUtil.IsNullOrEmpty(Message))
            {
                ErrorMsg = Resources.ProvideMessageField;
                return;
            }

            // To may hold several numbers separated by semicolons, and each one must pass the
            // format check.
            if (!ValidateNumber(this.To))
            {
                ErrorMsg = Resources.ToInvalid;
                return;
            }

            // An error is shown and nothing is sent when From is null or no longer in the
            // dictionary, for example after its provider was removed while the dialog was open.
            // Both server calls use the raw phone number, not the display text.
            if (From == null || !mProviders.TryGetValue(From, out string fromNumber))
            {
                ErrorMsg = Resources.ProvideFromField;
                return;
            }

            // Both calls get the same sender number, recipient text and message; the second one
            // records the outbound message.
            this.mMultimediaViewModel.EmployeeAssistant.RealtimeServer.SendSms(fromNumber, To, Message);
            this.mMultimediaViewModel.EmployeeAssistant.RealtimeServer.CreateOutboundSMS(fromNumber, To, Message);
            // The form is reset to its starting values before hiding, so the next show starts with
            // an empty message; From falls back to the first sender, or null if the list is empty.
            From = FromList.FirstOrDefault();
            To = "";
            Message = "";
            ErrorMsg = "";
            MessageWarning = "";
            this.HideWindow();
        }

        public void CancelSMS()
        {
            // Same teardown as HideWindow, but it also clears the form fields, including the error
            // text.
            if (this.mSMSProviderCollection != null)
            {
                this.mSMSProviderCollection.CollectionChanged -= SMSProviderCollectionOnCollectionChanged;
                this.mSMSProviderCollection.Dispose();
            }

            // FromList is only set by InitializeProvidersList, so this relies on ShowWindow having
            // run at least once.
            From = FromList.FirstOrDefault();
            To = "";
            Message = "";
            ErrorMsg = "";
            MessageWarning = "";
            if(this.mNewSMSWindow !=null)
            {
                this.mNewSMSWindow.Hide();
            }
        }

        public override List<string> GetAutoUpdatePropertyNames()
        {
            return null;
        }

        /// <summary>
        /// Handles the Closing event of the NewSMSWindow control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="CancelEventArgs"/> instance containing the event data.</param>
        private void NewSMSWindow_Closing(object sender, CancelEventArgs e)
        {
            // Cancelling the close keeps the window object alive; HideWindow then hides it and
            // releases the provider collection.
            e.Cancel = true;
            this.HideWindow();
        }

        /// <summary>
        /// Handles the StateChanged event of the NewSMSWindow control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void NewSMSWindow_StateChanged(object sender, EventArgs e)
        {
            // We need to watch for the window state changes here, so that we can update our window command states
            if (this.mNewSMSWindow.WindowState == System.Windows.WindowState.Normal && this.WindowState != Ignite.Extensibility.UI.UIWindowState.Normal)
            {
                // When the window comes back to Normal after being minimized from a maximized
                // state, the view model state returns to Maximized, otherwise to Normal, and the
                // flag is cleared for the next minimize.
                this.WindowState = this.WasMaximized ? UIWindowState.Maximized : UIWindowState.Normal;
                this.WasMaximized = false;
            }
            
            // Records that a minimize started while the view model state was Maximized, so the
            // Normal branch above can restore Maximized later.
            if (this.mNewSMSWindow.WindowState == System.Windows.WindowState.Minimized && this.WindowState == UIWindowState.Maximized)
            {
                this.mNewSMSWindow.WindowState = System.Windows.WindowState.Minimized;
                this.WasMaximized = true;
            }
            
            // Maximizing the window directly, not through the command, is mirrored into
            // WindowState so that Restore replaces Maximize; the return stops the next check from
            // resetting the window at once.
            if (this.mNewSMSWindow.WindowState == System.Windows.WindowState.Maximized && this.WindowState != Ignite.Extensibility.UI.UIWindowState.Maximized)
            {
                this.WindowState = Ignite.Extensibility.UI.UIWindowState.Maximized;
                return;
            }
            
            if (this.mNewSMSWindow.WindowState == System.Windows.WindowState.Maximized && this.WindowState == Ignite.Extensibility.UI.UIWindowState.Maximized)
            {
                // This state in unlikely thing to occur. Just resetting back the state to normal. 
                this.mNewSMSWindow.StateChanged -= NewSMSWindow_StateChanged;
                this.mNewSMSWindow.WindowState = System.Windows.WindowState.Normal;
                this.mNewSMSWindow.StateChanged += NewSMSWindow_StateChanged;
            }
        }

        /// <summary>
        /// Updates the window command states.
        /// </summary>
        private void UpdateWindowCommandStates()
        {
            // Only Minimize, Maximize and Restore are toggled; Close keeps whatever visibility it
            // had.
            switch (this.WindowState)
            {
                case UIWindowState.Normal:
                    this.WindowCommands.First(c => c.Key == ActionName.Minimize).Visible = true;
                    this.WindowCommands.First(c => c.Key == ActionName.Restore).Visible = false;
                    this.WindowCommands.First(c => c.Key == ActionName.Maximize).Visible = true;
                    break;
                case UIWindowState.Minimized:
                    // While minimized all three size buttons are hidden.
                    this.WindowCommands.First(c => c.Key == ActionName.Restore).Visible = false;
                    this.WindowCommands.First(c => c.Key == ActionName.Minimize).Visible = false;
                    this.WindowCommands.First(c => c.Key == ActionName.Maximize).Visible = false;
                    break;
                case UIWindowState.Maximized:
                    this.WindowCommands.First(c => c.Key == ActionName.Restore).Visible = true;
                    this.WindowCommands.First(c => c.Key == ActionName.Minimize).Visible = true;
                    this.WindowCommands.First(c => c.Key == ActionName.Maximize).Visible = false;
                    break;
                // Remove and Close leave the button visibility as it is.
                case UIWindowState.Remove:
                case UIWindowState.Close:
                    break;
            }
        }

        private void ExecuteWindowCommand(IContentAction item)
        {
            // Each branch changes WindowState, whose setter recalculates the buttons; Maximize and
            // Restore also set their own pair directly.
            if (item.Key == ActionName.Minimize)
            {
                this.WindowState = UIWindowState.Minimized;
            }
            else if (item.Key == ActionName.Maximize)
            {
                this.WindowState = UIWindowState.Maximized;
                this.WindowCommands.First(c => c.Key == ActionName.Maximize).Visible = false;
                this.WindowCommands.First(c => c.Key == ActionName.Restore).Visible = true;
            }
            else if (item.Key == ActionName.Restore)
            {
                this.WindowState = UIWindowState.Normal;
                this.WindowCommands.First(c => c.Key == ActionName.Maximize).Visible = true;
                this.WindowCommands.First(c => c.Key == ActionName.Restore).Visible = false;
            }
            else if (item.Key == ActionName.Close)
            {
                // Closing through the caption button clears the form like a send, then hides the
                // window and releases the provider collection.
                From = FromList.FirstOrDefault();
                To = "";
                Message = "";
                MessageWarning = "";

                this.HideWindow();
            }
        }

        private void InitializeProvidersList()
        {
            // A new live collection is built and subscribed on every call. The previous child
            // property subscription is disposed here, and the provider lists are rebuilt from
            // scratch.
            this.mProviderSubscription?.Dispose();
            // The previous collection has already been unhooked and disposed by the caller where
            // needed; this builds a new one each time.
            this.mSMSProviderCollection = new SmsProviderCollection().ToLiveObservable();
            this.mSMSProviderCollection.CollectionChanged += SMSProviderCollectionOnCollectionChanged;
            // Any property change on any provider rebuilds the whole list through ResyncProvider,
            // which calls this method again and replaces the subscription.
            this.mProviderSubscription = this.mSMSProviderCollection.AsChildPropertyObservable()
                                   .Subscribe(ResyncProvider);

            // New instances replace the old ones, so the bound list and the map are rebuilt
            // together and never hold stale entries.
            FromList = new ObservableCollection<string>();
            mProviders = new Dictionary<string, string>();
            // The dictionary key is the same "Name (PhoneNumber)" text shown in FromList, so From
            // can be mapped back to the raw number. Two providers that format to the same text
            // are listed once, because keys must be unique.
            foreach (SmsProvider entity in this.mSMSProviderCollection.ToSafeList().OrderBy(x => x.Name))
            {
                // The number comes from the provider's "PhoneNumber" setting; for example a
                // provider named "Sales" with number 1234567890 becomes the entry "Sales
                // (1234567890)".
                string value = ProviderInfoUtil.GetValueFor(entity.ProviderInfo, "PhoneNumber");
                string text = string.Format("{0} ({1})", entity.Name, value);

                if (!mProviders.ContainsKey(text))
                {
                    mProviders.Add(text, value);
                    FromList.Add(text);
                }
            }

            // Selects the first sender in name order, or null when there are no providers; a null
            // From makes SendSMS show the From error.
            From = FromList.FirstOrDefault();
        }

        private void SMSProviderCollectionOnCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            // A removed provider's entry is found by rebuilding its display text from its current
            // name and number, so only an exact text match is removed from the map and the list.
            if (e.Action == NotifyCollectionChangedAction.Remove)
            {
                foreach (object item in e.OldItems)
                {
                    SmsProvider removeProvider = item as SmsProvider;
                    if (removeProvider != null)
                    {
                        string fromRemove = ProviderInfoUtil.GetValueFor(removeProvider.ProviderInfo, "PhoneNumber");
                        string textToRemove = string.Format("{0} ({1})", removeProvider.Name, fromRemove);

                        if (mProviders.ContainsKey(textToRemove))
                        {
                            mProviders.Remove(textToRemove);
                            FromList.Remove(textToRemove);
                        }
                    }
                }
            }

            // New providers are added to the end of FromList rather than in name order; text that
            // is already present is skipped, in keeping with the unique keys.
            if (e.Action == NotifyCollectionChangedAction.Add)
            {
                foreach (object item in e.NewItems)
                {
                    SmsProvider addProvider = item as SmsProvider;
                    if (addProvider != null)
                    {
                        string fromAdd = ProviderInfoUtil.GetValueFor(addProvider.ProviderInfo, "PhoneNumber");
                        string textToAdd = string.Format("{0} ({1})", addProvider.Name, fromAdd);

                        if (!mProviders.ContainsKey(textToAdd))
                        {
                            mProviders.Add(textToAdd, fromAdd);
                            FromList.Add(textToAdd);
                        }
                    }
                }
            }

            // Moves, resets and replacements are not patched in place: the collection is torn down
            // and the whole list is rebuilt, which also resets From to the first sender.
            if (e.Action == NotifyCollectionChangedAction.Move || e.Action == NotifyCollectionChangedAction.Reset || e.Action == NotifyCollectionChangedAction.Replace)
            {
                this.mSMSProviderCollection.CollectionChanged -= SMSProviderCollectionOnCollectionChanged;
                this.mSMSProviderCollection.Dispose();
                InitializeProvidersList();
            }
        }

        private void ResyncProvider(ChildPropertyChangedEventArgs<SmsProvider> args)
        {
            // Same teardown and rebuild as for a reset, so a renamed provider or a changed number
            // shows its new text; From goes back to the first entry.
            this.mSMSProviderCollection.CollectionChanged -= SMSProviderCollectionOnCollectionChanged;
            this.mSMSProviderCollection.Dispose();
            InitializeProvidersList();
        }

        private static bool ValidateNumber(string text)
        {
            // A trailing semicolon yields an empty last segment, which fails the pattern, so
            // "0123456789;" is rejected.
            string[] list = text.Split(';');
            // Every segment must be 10 to 15 digits with nothing else: "0123456789;123456789012"
            // passes, while "0123456789;12345" fails on its five-digit second part.
            bool result = list.Aggregate(true, (current, number) => current & Regex.IsMatch(number, @"^[0-9]{10,15}$"));
            return result;
        }
    }
}
