/*
 * Shows toast notifications stacked down the right edge of the primary screen, with at most one
 * per key. ShowNotification replaces any toast under the same key, registers the new window in
 * mInstances and shows it without taking focus. OnLoaded then places the toast below the existing
 * ones through mLocations, which maps a top offset to each window. It slides the toast in and, for
 * most media types, schedules Terminate after the configured display time. Terminate detaches
 * handlers, drops the window from both maps, restacks the rest and slides it out before closing. A
 * click runs PerformAction, and Update rewrites a shown toast's text by key.
 */
#region Using Directives (SYSTEM)
using System;
using System.Windows;
using System.Windows.Media.Animation;
using System.Reactive.Linq;
using System.Windows.Controls;
using System.Linq;
using System.Windows.Media;
using System.Collections.Generic;
using System.Windows.Resources;
using System.ComponentModel;
using System.Windows.Input;
using System.Xaml;
using System.Reactive;
#endregion

#region Using Directives (FRAMEWORK)

using jaltaRen.Framework.Common.Collections;
using jaltaRen.Framework.Common.Logging;
using Ignite.Extensibility.Utilities;
using NodeTypes = jaltaRen.Lookup.NodeTypes;
#endregion

namespace Ignite.Views
{
   /// <summary>
   /// Interaction logic for NotificationWindow.xaml
   /// </summary>
   public partial class NotificationWindow : Window, INotifyPropertyChanged
   {
      #region Members

      /// <summary>
      /// Maps each stacked toast's Top offset to the window; restacking replaces the whole
      /// dictionary with a rebuilt one.
      /// </summary>
      private static Dictionary<double, NotificationWindow> mLocations = new Dictionary<double, NotificationWindow>();
      /// <summary>
      /// The live toast for each key; ShowNotification and PopNotification keep it at one per key.
      /// </summary>
      private static readonly Dictionary<string, NotificationWindow> mInstances = new Dictionary<string, NotificationWindow>();
      private string mMessageLine1 = "";
      private string mMessageLine2 = "";
      private List<KeyValuePair<string, MatchedPair<string>>> mDetails = new List<KeyValuePair<string, MatchedPair<string>>>();
      /// <summary>
      /// Timer subscription that terminates the toast after the display time; disposing it cancels
      /// the automatic close.
      /// </summary>
      private IDisposable mWaitToClose;
      /// <summary>
      /// Makes Terminate run its slide-out and cleanup once, even if the timer, a click and
      /// PopNotification all call it.
      /// </summary>
      private bool mIsTerminating;
      private static Ignite.Extensibility.UI.FlashWindowHelper mFlashWindowHelper;

      #endregion

      #region Properties

      public string Key { get; private set; }
      public string MessageTitle { get; private set; }
      public string MessageLine1
      {
         get
         {
            return mMessageLine1;
         }
         private set
         {
            mMessageLine1 = value;
            this.OnPropertyChanged("MessageLine1");
         }
      }
      public string MessageLine2
      {
         get
         {
            return mMessageLine2;
         }
         private set
         {
            mMessageLine2 = value;
            this.OnPropertyChanged("MessageLine2");
         }
      }
      public string MessageLine3 { get; private set; }
      public string MessageLine4 { get; private set; }
      public string MessageLine5 { get; private set; }
      public Ignite.Extensibility.UI.UniversalResources.SystemMediaType MediaType { get; private set; }
      public System.Windows.Media.Geometry Glyph { get; private set; }
      public List<KeyValuePair<string, MatchedPair<string>>> Details
      {
         get
         {
            return mDetails;
         }
         private set
         {
            mDetails = value;
            this.OnPropertyChanged("Details");
         }
      }
      public List<Ignite.Extensibility.UI.INotificationAction> Actions { get; private set; }

      public static Ignite.Extensibility.UI.FlashWindowHelper FlashWindowHelper
      {
         get
         {
            if (mFlashWindowHelper == null)
            {
               // Created on first use with the saved audible setting and shared by every toast, so
               // a setting changed for one toast lasts until a later toast sets it again.
               mFlashWindowHelper = new Ignite.Extensibility.UI.FlashWindowHelper(Application.Current, Ignite.Properties.Settings.Default.AllowAudiblePrompt);
            }
            return mFlashWindowHelper;
         }
      }

      #endregion

      #region Constructor
      public NotificationWindow(string key, Ignite.Extensibility.UI.INotificationDetails notifyInfo)
      {
         this.Key = key;
         this.MessageTitle = notifyInfo.Title;
         this.MessageLine1 = notifyInfo.MessageLine1;
         this.MessageLine2 = notifyInfo.MessageLine2;
         this.MessageLine3 = notifyInfo.MessageLine3;
         this.MessageLine4 = notifyInfo.MessageLine4;
         this.MessageLine5 = notifyInfo.MessageLine5;
         this.MediaType = notifyInfo.MediaType;
         this.Glyph = notifyInfo.Glyph;
         this.Details = notifyInfo.Details;
         this.Actions = notifyInfo.Actions;
         this.DataContext = this;
         this.InitializeComponent();
         // Right-aligned against the primary screen width using the Width from XAML; Top is set
         // later in OnLoaded.
         this.Left = System.Windows.SystemParameters.PrimaryScreenWidth - this.Width;
         this.Topmost = true;

         // don't play bong for UMC
         if (this.MediaType == Ignite.Extensibility.UI.UniversalResources.SystemMediaType.UnifiedMessaging)
         {
            var app = (Ignite.App)Application.Current;
            // The audible prompt is turned off for unified messaging only when the controller is
            // the tested type and reports installed; otherwise the shared helper keeps whatever
            // setting an earlier toast left.
            if(app.CommunicatorController is Ignite.Extensibility.Models.MiCollabClientController && app.CommunicatorController.IsCommunicatorInstalled)
            {
               FlashWindowHelper.SetAllowAudiblePrompt(false);
            }
         }
         else
         {
            // Any other media type restores the saved audible setting, since the helper is shared by
            // all toasts.
            FlashWindowHelper.SetAllowAudiblePrompt(Ignite.Properties.Settings.Default.AllowAudiblePrompt);
         }
         this.SizeChanged += NotificationWindow_SizeChanged;
         this.Loaded += OnLoaded;
         this.Closed += NotificationWindow_Closed;
      }

      private void NotificationWindow_Closed(object sender, EventArgs e)
      {
         this.CleanUpOnCloseOrTerminate();
      }
      #endregion

      #region Helpers
      internal static void FlashApplication()
      {
         FlashWindowHelper.FlashApplicationWindow();
      }

      internal static void ShowNotification(string key, Ignite.Extensibility.UI.INotificationDetails info)
      {
         // Any toast already under this key is terminated and unregistered before the replacement
         // is created and stored.
         NotificationWindow.PopNotification(key);
         lock (mInstances)
         {
            mInstances[key] = new NotificationWindow(key, info);
            // ShowActivated false keeps keyboard focus in whatever window the user is working in.
            mInstances[key].ShowActivated = false;
            mInstances[key].Show();
         }
         NotificationWindow.FlashApplication();
      }

      internal static void PopNotification(string key)
      {
         lock (mInstances)
         {
            if (mInstances.ContainsKey(key))
            {
               mInstances[key].Terminate();
               mInstances.Remove(key);
            }
         }
      }

      private void CleanUpOnCloseOrTerminate()
      {
         lock (mLocations)
         {
            // FirstOrDefault yields a default pair with key 0 and a null value when nothing
            // matches; the Value == this test tells a real match from that default.
            var location = mLocations.FirstOrDefault(p => p.Value == this);
            if (location.Value == this && mLocations.Keys.Contains(location.Key))
            {
               mLocations.Remove(location.Key);
            }
         }

         lock (mInstances)
         {
            // Identity check, because a replaced toast's deferred cleanup runs after its successor
            // is stored under the same key and must not remove it.
            if (mInstances.ContainsKey(this.Key) && mInstances[this.Key] == this)
            {
               mInstances.Remove(this.Key);
            }
         }
      }

      private void RepositionWindowsAfterRemove()
      {
         // Rebuilds the stack from the top in the dictionary's enumeration order. For example,
         // toasts of heights 100, 80 and 60 at 0, 100 and 180 become 0 and 100 once the 80-high
         // one is removed.
         var position = 0.0;
         var newPositions = new Dictionary<double, NotificationWindow>();
         lock (mLocations)
         {
            try
            {
               foreach (var location in mLocations)
               {
                  // Excludes this window by key even if its own cleanup already took it out of
                  // mLocations.
                  if (location.Value != null && location.Value.Key != null && location.Value.Key != this.Key)
                  {
                     newPositions[position] = location.Value;
                     location.Value.Top = position;
                     position += location.Value.Height;
                  }
               }
            }
            catch(Exception ex)
            {
               Logger.Log(this, Level.Error, "Error occurred while repositioning window after remove, [{0}]", ex);
            }
            // The rebuilt map replaces the old one while the lock on the old instance is still
            // held.
            mLocations = newPositions;
         }
      }

      private void Terminate()
      {
         if (mWaitToClose != null)
         {
            mWaitToClose.Dispose();
            mWaitToClose = null;
         }

         if (mIsTerminating) { return; }

         this.mIsTerminating = true;
         // Queued on the dispatcher so the teardown runs on the window's thread even when the
         // delayed timer calls Terminate from elsewhere.
         this.Dispatcher.BeginInvoke(new Action(() =>
         {
            this.SizeChanged -= NotificationWindow_SizeChanged;
            this.Loaded -= OnLoaded;
            // Closed is detached so closing after the animation does not repeat the cleanup done
            // just below.
            this.Closed -= NotificationWindow_Closed;
            this.CleanUpOnCloseOrTerminate();
            this.RepositionWindowsAfterRemove();
            // Slides the content right by the window's width over half a second.
            var dismissAnimation = new DoubleAnimation(0, Width, TimeSpan.FromSeconds(0.5))
            {
               EasingFunction = new QuarticEase
               {
                  EasingMode = EasingMode.EaseOut
               }
            };
            Storyboard.SetTargetProperty(dismissAnimation, new PropertyPath("(UIElement.RenderTransform).(TranslateTransform.X)"));

            var sb = new Storyboard();
            // When the slide-out storyboard completes, Close is queued on the dispatcher.
            Observable.FromEventPattern<EventHandler, EventArgs>(h => sb.Completed += h, h => sb.Completed -= h)
               .Subscribe(p => this.Dispatcher.BeginInvoke(new Action(Close)));

            sb.Children.Add(dismissAnimation);

            sb.Begin(PART_Content, true);
            if (!Ignite.Extensibility.UI.UniversalResources.AllowAnimations())
            {
               // With animations disabled, the storyboard jumps straight to its final state.
               sb.SkipToFill(PART_Content);
            }
         }));
      }

      private static void NotificationWindow_SizeChanged(object sender, SizeChangedEventArgs e)
      {
         // The first layout grows the window from a zero height; only later resizes restack the
         // toasts.
         if (e.PreviousSize.Height != 0) // ignore the initial sizing
         {
            var position = 0.0;
            var newPositions = new Dictionary<double, NotificationWindow>();
            lock (mLocations)
            {
               foreach (var location in mLocations)
               {
                  newPositions[position] = location.Value;
                  location.Value.Top = position;
                  // The resized window's new height comes from the event, and the other windows
                  // use their current Height; each window's Top is the sum of the heights before
                  // it.
                  if (location.Value.Key == ((NotificationWindow)sender).Key)
                  {
                     position += e.NewSize.Height;
                  }
                  else
                  {
                     position += location.Value.Height;
                  }
               }
               mLocations = newPositions;
            }
         }
      }

      private void OnLoaded(object sender, RoutedEventArgs e)
      {
         lock (mLocations)
         {
            // The first toast goes at the top of the screen.
            if (!mLocations.Any())
            {
               mLocations[0] = this;
               this.Top = 0;
            }
            else
            {
               // The new offset is the sum of the stacked heights, e.g. two 120-high toasts put
               // the third at 240. If it would run past the screen height, it is shown at 0 but
               // not recorded, so restacking never moves it.
               var position = mLocations.Sum(location => location.Value != null ? location.Value.Height : 0);
               if (position + this.Height <= SystemParameters.PrimaryScreenHeight)
               {
                  mLocations[position] = this;
                  this.Top = position;
               }
               else
               {
                  this.Top = 0;
               }
            }
         }

         // Slides the content down from one window height above its place over one second.
         var animation = new DoubleAnimation(-Height, 0, TimeSpan.FromSeconds(1))
         {
            EasingFunction = new QuarticEase 
            { 
               EasingMode = EasingMode.EaseOut 
            }
         };
         Storyboard.SetTargetProperty(animation, new PropertyPath("(UIElement.RenderTransform).(TranslateTransform.Y)"));

         var sb = new Storyboard();

         // Unified messaging toasts stay until they are clicked or popped.
         if (this.MediaType != Ignite.Extensibility.UI.UniversalResources.SystemMediaType.UnifiedMessaging) // navigation active notifications remain
         {
            // The display-time delay starts when the slide-in finishes; Terminate disposes this
            // subscription.
            this.mWaitToClose = Observable.FromEventPattern<EventHandler, EventArgs>(h => sb.Completed += h, h => sb.Completed -= h)
                 .Delay(Ignite.Properties.Settings.Default.ToasterDisplayTime)
                 .Subscribe(p => this.Terminate());
         }
         
         sb.Children.Add(animation);

         sb.Begin(PART_Content, true);
         if (!Ignite.Extensibility.UI.UniversalResources.AllowAnimations())
         {
            sb.SkipToFill(PART_Content);
         }
      }

      private void OnNotificationClick(object sender, MouseButtonEventArgs e)
      {
         if (sender == null || e == null) { return; }
         if (!(sender is UIElement actionArea)) { return; }

         // only act when the click did not land on a button
         var p = e.GetPosition(actionArea);
         // Finds the visual under the pointer; the default action runs only when that visual has
         // no Button ancestor, leaving button clicks to their own handlers.
         var result = VisualTreeHelper.HitTest(this, p);

         if (result != null)
         {
            if (result.VisualHit.TryFindParent<Button>() == null)
            {
               try
               {
                  this.PerformAction(null);
               }
               catch (Exception ex)
               {
                  Logger.Log(this, Level.Error, "Unable to perform default notification action: {0}", ex);
               }
            }
         }
      }

      private static void ActivateApp()
      {
         try
         {
            // A minimized main window is restored before it is activated.
            if (Application.Current.MainWindow.WindowState == System.Windows.WindowState.Minimized)
            {
               Application.Current.MainWindow.WindowState = System.Windows.WindowState.Normal;
            }
            Application.Current.MainWindow.Activate();
         }
         catch (Exception ex)
         {
            Logger.Log(Level.Error, "Activation of the app on notification failed: {0}", ex.Message);
         }
      }

      public void PerformAction(Ignite.Extensibility.UI.INotificationAction actionDetails)
      {
         App app = (App)Application.Current;
         app.HideVoiceAgentWarning();
         NotificationWindow .ActivateApp();
         // Stays null for a plain click, because features are asked only when actionDetails is
         // given; in that case SelectDashboard is executed with null.
         Ignite.Extensibility.Extensions.IFeature featureHandled = null;
         if (Ignite.Controllers.ExtensionController.Instance != null)
         {
            if (!Ignite.Controllers.ExtensionController.Instance.Features.IsNullOrEmpty())
            {
               Ignite.Controllers.ExtensionController.Instance.Features.ForEach(feature =>
               {
                  // Give the notification clicked event to the first extension that
                  // setup this notification window.
                  if (featureHandled == null)
                  {
                     if (actionDetails != null)
                     {
                        var handled = feature.OnNotificationClicked(this.Key);
                        if (handled != null)
                        {
                           featureHandled = handled;
                        }
                     }
                  }
               });
            }
         }

         if (Ignite.Controllers.ApplicationStateController.Instance != null && Ignite.Controllers.ApplicationStateController.Instance.Commands != null)
         {
            // Accepting an SMS, email, chat or open media item closes the sidebar region when both
            // related settings are on.
            if (actionDetails != null && actionDetails.Title == MultimediaExtension.Properties.Resources.Accept)
            {
               if (this.MediaType == Ignite.Extensibility.UI.UniversalResources.SystemMediaType.SMS ||
                   this.MediaType == Ignite.Extensibility.UI.UniversalResources.SystemMediaType.Email ||
                   this.MediaType == Ignite.Extensibility.UI.UniversalResources.SystemMediaType.Chat ||
                   this.MediaType == Ignite.Extensibility.UI.UniversalResources.SystemMediaType.OpenMedia)
               {
                  if (SettingsPanelKeys.IsSideBarAlwaysShown(app) && SettingsPanelKeys.IsIgniteExpandedOnMultimediaItemAccepted(app))
                  {
                     app.CloseSidebarRegion();
                  }
               }
            }

            var commands = Ignite.Controllers.ApplicationStateController.Instance.Commands as IDictionary<string, object>;
            if (commands != null)
            {
               // The indexer needs the "SelectDashboard" key to be present in the commands
               // dictionary.
               var selectDashboard = commands["SelectDashboard"] as ICommand;
               if (selectDashboard != null) 
               {
                  selectDashboard.Execute(featureHandled);
               }
            }
         }

         if (actionDetails != null && actionDetails.Action != null)
         {
            // The action receives its own details object.
            actionDetails.Action.Invoke(actionDetails);
         }

         // The toast is dismissed after any action, whether the default click or a button action.
         this.Terminate();
         
      }

      /// <summary>
      /// Updates only the toast whose key matches and then stops searching; unknown keys are
      /// ignored.
      /// </summary>
      public static void Update(string notificationKey, string fromName, string fromAddress, IDictionary<string, MatchedPair<string>> supplementalDetails, NodeTypes nodeType)
      {
         lock (mInstances)
         {
            foreach (var pair in mInstances)
            {
               if (pair.Key == notificationKey)
               {
                  // An empty or null name leaves the first line as it was.
                  if (!string.IsNullOrEmpty(fromName))
                  {
                     pair.Value.MessageLine1 = fromName;
                  }
                  if (supplementalDetails != null && supplementalDetails.ContainsKey("FromAddress"))
                  {
                     pair.Value.MessageLine2 = supplementalDetails["FromAddress"].Second;
                  }
                  if (supplementalDetails != null && supplementalDetails.ContainsKey("CallbackType"))
                  {
                     var localizedName = Ignite.Extensibility.UI.UniversalResources.CallbackTypeName(supplementalDetails["CallbackType"].Second);
                     // Writes the localized callback type name back into the caller's dictionary
                     // before the details are filtered.
                     supplementalDetails["CallbackType"].Second = localizedName;
                  }
                  if (supplementalDetails != null)
                  {
                     // Details are replaced with the variables filtered for nodeType, which raises
                     // a change so the bound list refreshes.
                     pair.Value.Details = SupplementalDetailsFilter.GetCallVariables(supplementalDetails, nodeType);
                  }
                  break;
               }
            }
         }
      }

      protected void OnPropertyChanged(string name)
      {
         if (this.PropertyChanged != null)
         {
            this.PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(name));
         }
      }

      #endregion

      #region INotifyPropertyChanged Implementation
      public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
      #endregion
   }
}
