/*
 * Hosts an EO.WebBrowser page in a separate WebBrowserOverlay window and drives it from the
 * application. The overlay is created on the control's first Loaded event, and the Navigate setter
 * stores a URL before then so that Loaded can open it. Calls into the page first wait on the
 * overlay's Navigating flag in WaitForNavigated, then run page script through EvalScript on the UI
 * dispatcher. The page calls back through registered JS extension functions, and this control
 * turns those into its own events so host code can supply or save the last-used folders.
 * Main-window size, position and state changes, and this control's visibility changes, keep the
 * overlay placed, shown and hidden.
 */
using EO.WebBrowser;
using Ignite.Extensibility.EventArguments;
using Ignite.Extensibility.Properties;
using Ignite.Extensibility.Utilities;
using jaltaRen.Framework.Common.Collections;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Framework.Common.Reflection;
using System;
using System.Configuration;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;

namespace Ignite.Extensibility.UI.Controls
{
	public partial class WebBrowserControl : UserControl
	{
		/// <summary>
		/// Set to true at the start of the first Loaded handler. Navigate only changes the
		/// overlay's address once this is true.
		/// </summary>
		public bool IsBrowserLoaded { get; private set; }

		/// <summary>
		/// Each event is raised through its matching On... method, mostly when the page calls a
		/// registered JS extension function.
		/// </summary>
		public event EventHandler<SendCompletedEventArgs> SendCompleted;
		public event EventHandler<EventArgs> UpdateVoiceVariables;
		public event EventHandler<RemoveItemEventArgs> RemoveItem;
		public event EventHandler<LastAccessedLocationEventArgs> SaveLastReplyTemplateLocation;
		/// <summary>
		/// Handlers get a LastAccessedLocationEventArgs with an empty location. The folder sent
		/// back to the page afterwards is read from LastAccessedReplyTemplateLocation or its Chat
		/// form, not from the args.
		/// </summary>
		public event EventHandler<LastAccessedLocationEventArgs> GetLastReplyTemplateLocation;
		public event EventHandler<LastAccessedLocationEventArgs> SaveLastAttachmentLocation;
		public event EventHandler<LastAccessedLocationEventArgs> GetLastAttachmentLocation;

		public bool EnableBrowserConsoleLogging { get; set; }
		public WebBrowserOverlay Overlay { get; private set; }
		/// <summary>
		/// Read by SendReplyTemplateLastAccessedFolderLocation when isChat is false; the Chat
		/// property is read when it is true.
		/// </summary>
		public string LastAccessedReplyTemplateLocation { get; set; }
		public string LastAccessedReplyTemplateLocationChat { get; set; }
		public string LastAccessedAttachmentLocation { get; set; }
		/// <summary>
		/// Sent to the page's updateCookieWithQueue by UpdateChatCookieWithQueue.
		/// </summary>
		public string LastChatQueueId { get; set; }

		/// <summary>
		/// Last requested URL. It keeps its value while no overlay exists, so
		/// OnWebBrowserControlLoaded can navigate to it. ResetNavigation overwrites it with
		/// about:blank.
		/// </summary>
		private string mNavigate;
		public string Navigate
		{
			get { return mNavigate; }
			// A new URL is stored first and then applied to the overlay if it is loaded. Asking
			// again for the current URL does not reload it; it only reveals the page again. Errors
			// are logged and not rethrown.
			set
			{
				try
				{
					Logger.Log(this, Level.INFO, "{0}Requesting URL {1}", GetBrowserType(), value);
					if (!value.Equals(mNavigate))
					{
						mNavigate = value;
						// Returning here keeps the new URL in mNavigate, so the Loaded handler
						// navigates to it once the overlay exists.
						if (Overlay == null || Overlay.Browser == null)
							return;

						if (IsBrowserLoaded)
						{
							ExpandIgnite();
							// URLs containing this marker are never opened. The load timer is
							// stopped, and both the page and the loading indicator are hidden,
							// which leaves the overlay blank.
							if (value.Contains("preview-not-allowed"))
							{
								if (Overlay.BrowserLoadTimer != null)
								{
									Overlay.BrowserLoadTimer.Stop();
								}
								Overlay.PART_WebControl.Visibility = Visibility.Hidden;
								Overlay.PART_Loading.Visibility = Visibility.Hidden;
								Logger.Log(this, Level.INFO, "{0}Can't navigate to {1} as preview is not allowed.", GetBrowserType(), value);
							}
							else
							{
								// The page is hidden behind the loading indicator before the
								// address changes. This setter does not make PART_WebControl
								// visible again.
								Overlay.PART_WebControl.Visibility = Visibility.Hidden;
								Overlay.PART_Loading.Visibility = Visibility.Visible;
								Logger.Log(this, Level.INFO, "{0}Navigate to {1}", GetBrowserType(), value);
								Overlay.Address = mNavigate;
							}							
						}
					}
					else
					{
						ExpandIgnite();
						Logger.Log(this, Level.INFO, "{0}No navigation will occur, url is already loaded before. URL:{1}", GetBrowserType(), mNavigate);
						// Same URL as before: the page is shown with no loading indicator, or both
						// stay hidden for a preview-not-allowed URL.
						if (value.Contains("preview-not-allowed") && Overlay != null && Overlay.PART_WebControl != null)
						{
							Overlay.PART_WebControl.Visibility = Visibility.Hidden;
							Overlay.PART_Loading.Visibility = Visibility.Hidden;
						}
						else if (Overlay != null && Overlay.PART_WebControl != null)
						{
							Overlay.PART_WebControl.Visibility = Visibility.Visible;
							Overlay.PART_Loading.Visibility = Visibility.Hidden;
						}
					}

					if (Overlay != null)
					{
						// Setting Topmost on and then off lifts the overlay window above other
						// windows once without pinning it there.
						Overlay.Topmost = true;
						Overlay.Topmost = false;
					}

				}
				catch (Exception e)
				{
					Logger.Log(this, Level.ERROR, "{0}Error setting navigate: {1}", GetBrowserType(), e);
				}
			}
		}

		/// <summary>
		/// Prefix for log messages, built from Tag on first load. Until then GetBrowserType builds
		/// it on each call.
		/// </summary>
		private string mBrowserType = "";

		/// <summary>
		/// Main-window handlers are attached only if Application.Current.MainWindow already exists
		/// when the control is built.
		/// </summary>
		public WebBrowserControl()
		{
			InitializeComponent();
			RegisterEventHandlers();
			IsBrowserLoaded = false;
		}

		/// <summary>
		/// Errors are swallowed so a caller can show the loading state without guarding against a
		/// missing overlay part.
		/// </summary>
		public void ShowLoading()
		{
			try
			{
				if (Overlay != null)
				{
					Overlay.PART_WebControl.Visibility = Visibility.Hidden;
					Overlay.PART_Loading.Visibility = Visibility.Visible;
				}
			}
			catch
			{
				//Ignore
			}
		}

		/// <summary>
		/// Acts only when both settings are on. It then calls CloseSidebarRegion by reflection on
		/// the main window's DataContext, and a failure is only logged.
		/// </summary>
		private void ExpandIgnite()
		{
			try
			{
				if (SettingsPanelKeys.IsSideBarAlwaysShown(Application.Current as Extensions.IExtensionHost) && SettingsPanelKeys.IsIgniteExpandedOnVoiceCallAccepted(Application.Current as Extensions.IExtensionHost))
				{
                    TypeUtil.Invoke(Application.Current.MainWindow.DataContext, "CloseSidebarRegion");
				}

			}
			catch (Exception ex)
			{
				Logger.Log(this, Level.ERROR, "Error while expanding Ignite if configured after selection of an item", ex);
			}
		}

		/// <summary>
		/// Each On... method copies the event to a local before testing it, so an unsubscribe
		/// between the null check and the call cannot cause a null call.
		/// </summary>
		public void OnSendCompleted(SendCompletedEventArgs args)
		{
			var h = SendCompleted;
			if (null != h)
				h(this, args);
		}

		public void OnUpdateVoiceVariables(EventArgs args)
		{
			var h = UpdateVoiceVariables;
			if (null != h)
				h(this, args);
		}

		public void OnRemoveItem(RemoveItemEventArgs args)
		{
			var h = RemoveItem;
			if (null != h)
				h(this, args);
		}

		public void OnSaveLastReplyTemplateLocation(LastAccessedLocationEventArgs args)
		{
			var h = SaveLastReplyTemplateLocation;
			if (null != h)
				h(this, args);
		}

		public void OnGetLastReplyTemplateLocation(LastAccessedLocationEventArgs args)
		{
			var h = GetLastReplyTemplateLocation;
			if (null != h)
				h(this, args);
		}

		public void OnSaveLastAttachmentLocation(LastAccessedLocationEventArgs args)
		{
			var h = SaveLastAttachmentLocation;
			if (null != h)
				h(this, args);
		}

		public void OnGetLastAttachmentLocation(LastAccessedLocationEventArgs args)
		{
			var h = GetLastAttachmentLocation;
			if (null != h)
				h(this, args);
		}

		/// <summary>
		/// Runs DoClickOnElement on a pool thread, because it can block in WaitForNavigated. The
		/// click itself is marshalled to the dispatcher.
		/// </summary>
		public System.Threading.Tasks.Task<bool> PerformClick(string buttonName)
		{
			return System.Threading.Tasks.Task.Factory.StartNew(() => { return DoClickOnElement(buttonName); });
		}

		/// <summary>
		/// Script-calling methods share one pattern: wait for navigation, then run script
		/// synchronously through Dispatcher.Invoke and pass the result out through a captured
		/// local. Only the text "true", compared case-insensitively, counts as valid; any other
		/// result or an exception gives false.
		/// </summary>
		public bool ValidateTranscriptEmail()
		{
			bool isValid = false;

			WaitForNavigated();

			System.Windows.Application.Current.Dispatcher.Invoke(new Action(() =>
			{
				try
				{
					string result = Overlay.Browser.EvalScript("validateTranscriptEmail();").ToString();

					if (result.ToLower() == "true")
					{
						isValid = true;
					}
				}
				catch (Exception e)
				{
					Logger.Log(this, Level.ERROR, GetBrowserType() + "Error validating emails on forward: {0}", e.Message);
				}
			}));
			return isValid;
		}

		public void SendReplyTemplateLastAccessedFolderLocation(bool isChat)
		{
			WaitForNavigated();

			System.Windows.Application.Current.Dispatcher.Invoke(new Action(() =>
			{
				try
				{
					var location = isChat ? LastAccessedReplyTemplateLocationChat : LastAccessedReplyTemplateLocation;
					// A null or empty location is sent to the page as an empty string.
					if (location.IsNullOrEmpty())
					{
						location = string.Empty;
					}

					// Backslashes become '!' before escaping, so C:\Templates\Sales reaches the
					// page as C:!Templates!Sales.
					Overlay.Browser.EvalScript("SetlastReplyTemplateFolderAccessedLocation('" + EscapeJsString(location.Replace("\\", "!")) + "');");
				}
				catch (Exception e)
				{
					Logger.Log(this, Level.ERROR, GetBrowserType() + "Error send last accessed folder location for reply template: {0}", e.Message);
				}
			}));
		}

		public void PrintAlert(string alert)
		{
			WaitForNavigated();

			System.Windows.Application.Current.Dispatcher.Invoke(new Action(() =>
			{
				try
				{
					// The text is escaped so quotes or line breaks in it cannot end the script's
					// string literal.
					Overlay.Browser.EvalScript(string.Format("alert('{0}')", EscapeJsString(alert)));
				}
				catch (Exception e)
				{
					Logger.Log(this, Level.ERROR, GetBrowserType() + "Error during save synchronous: {0}", e.Message);
				}
			}));
		}

		/// <summary>
		/// Returns true only when save(true, true, true) returns the text "true". An exception is
		/// logged and gives false.
		/// </summary>
		public bool SaveSynchronous()
		{
			bool saved = false;

			WaitForNavigated();

			System.Windows.Application.Current.Dispatcher.Invoke(new Action(() =>
			{
				try
				{
					string result = Overlay.Browser.EvalScript("save(true, true, true);").ToString();

					if (result.ToLower() == "true")
					{
						saved = true;
					}
				}
				catch (Exception e)
				{
					Logger.Log(this, Level.ERROR, GetBrowserType() + "Error during save synchronous: {0}", e.Message);
				}
			}));

			return saved;
		}

		public void SaveAsync()
		{
			WaitForNavigated();

			System.Windows.Application.Current.Dispatcher.Invoke(new Action(() =>
			{
				try
				{
					// Same script call as SaveSynchronous but with the first argument false, and
					// the return value is ignored.
					Overlay.Browser.EvalScript("save(false, true, true);");
				}
				catch (Exception e)
				{
					Logger.Log(this, Level.ERROR, GetBrowserType() + "Error during save async: {0}", e.Message);
				}
			}));
		}

		public void EnableDisableAutosave(bool enable)
		{
			WaitForNavigated();

			System.Windows.Application.Current.Dispatcher.Invoke(new Action(() =>
			{
				try
				{
					Overlay.Browser.EvalScript(enable ? "enableAutosave();" : "disableAutosave();");
				}
				catch (Exception e)
				{
					Logger.Log(this, Level.ERROR, GetBrowserType() + "Error during disable autosave: {0}", e.Message);
				}
			}));
		}

		public void Send()
		{
			WaitForNavigated();

			System.Windows.Application.Current.Dispatcher.Invoke(new Action(() =>
			{
				try
				{
					Overlay.Browser.EvalScript("send();");
				}
				catch (Exception e)
				{
					Logger.Log(this, Level.ERROR, GetBrowserType() + "Error during send: {0}", e.Message);
				}
			}));
		}

		/// <summary>
		/// Makes two separate dispatcher calls with a 500 ms sleep on the calling thread between
		/// them, so the page overlay can show before sendForward runs. Only sendForward's result
		/// decides the return value; a showOverlay failure is logged and the send still goes ahead.
		/// </summary>
		public bool SendForward()
		{
			bool sent = false;

			WaitForNavigated();

			//Show Overlay
			System.Windows.Application.Current.Dispatcher.Invoke(new Action(() =>
			{
				try
				{
					Overlay.Browser.EvalScript("showOverlay();");
				}
				catch (Exception e)
				{
					Logger.Log(this, Level.ERROR, GetBrowserType() + "Error during send forward overlay: {0}", e.Message);
				}
			}));

			//Sleep till overlay is shown
			System.Threading.Thread.Sleep(500);

			//Send forward
			System.Windows.Application.Current.Dispatcher.Invoke(new Action(() =>
			{
				try
				{
					string result = Overlay.Browser.EvalScript("sendForward();").ToString();

					if (result.ToLower() == "true")
					{
						sent = true;
					}
				}
				catch (Exception e)
				{
					Logger.Log(this, Level.ERROR, GetBrowserType() + "Error during send forward: {0}", e.Message);
				}
			}));

			return sent;
		}

		/// <summary>
		/// This method and the three after it neither wait for navigation nor go through the
		/// dispatcher; they run script on the caller's thread. A missing overlay raises an
		/// exception, which is caught and logged.
		/// </summary>
		public void EmptyVoiceVariableList()
		{
			try
			{
				Overlay.Browser.EvalScript("EmptyVoiceVariableList();");
			}
			catch (Exception e)
			{
				Logger.Log(this, Level.ERROR, GetBrowserType() + "Error during EmptyVoiceVariableList: {0}", e.Message);
			}
		}

		public void AddVoiceInformation(string key, string value)
		{
			try
			{
				// Null or blank values are skipped here, while AddVoiceVariable sends them. For
				// example, AddVoiceVariable("a", null) runs AddVoiceVariable('a',''), because
				// EscapeJsString returns null and concatenation treats it as empty.
				if (!string.IsNullOrWhiteSpace(value))
				{
					Overlay.Browser.EvalScript("AddVoiceInformation('" + EscapeJsString(key) + "','" + EscapeJsString(value) + "');");
				}
			}
			catch (Exception e)
			{
				Logger.Log(this, Level.ERROR, GetBrowserType() + "Error during AddVoiceInformation: {0}", e.Message);
			}
		}

		public void AddVoiceVariable(string key, string value)
		{
			try
			{
				Overlay.Browser.EvalScript("AddVoiceVariable('" + EscapeJsString(key) + "','" + EscapeJsString(value) + "')");
			}
			catch (Exception e)
			{
				Logger.Log(this, Level.ERROR, GetBrowserType() + "Error during AddVoiceVariable: {0}", e.Message);
			}
		}

		public void UpdateChatCookieWithQueue()
		{
			try
			{
				Overlay.Browser.EvalScript("window.agent.ui.updateCookieWithQueue('" + EscapeJsString(LastChatQueueId) + "')");
			}
			catch (Exception e)
			{
				Logger.Log(this, Level.ERROR, GetBrowserType() + "Error during UpdateChatCookieWithQueue: {0}", e.Message);
			}
		}

		/// <summary>
		/// The overlay is shown only if the sidebar is not always shown or ShowSidebarView is
		/// false, and only if the main window is not minimized. forcedShow changes only the log
		/// message. ShowSidebarView is read by reflection and cast to bool, so the main window's
		/// DataContext must expose it.
		/// </summary>
		public void ShowWebBrowser(bool forcedShow = false)
		{
			if (Overlay != null)
			{
				var showSidebarView = (bool)Application.Current.MainWindow.DataContext.GetType().GetProperty("ShowSidebarView").GetValue(Application.Current.MainWindow.DataContext);
				var alwaysShowSideBar = SettingsPanelKeys.IsSideBarAlwaysShown(Application.Current as Extensions.IExtensionHost);
				Logger.Log(this, Level.INFO, GetBrowserType() + "Trying to show web browser, alwaysShowSideBar=" + alwaysShowSideBar + ", showSidebarView=" + showSidebarView);
				if (!alwaysShowSideBar || !showSidebarView)
				{
					if (Application.Current.MainWindow.WindowState != WindowState.Minimized)
					{
						if (forcedShow)
						{
							Logger.Log(this, Level.DEBUG, GetBrowserType() + "Forced showing web browser");
						}
						else
						{
							Logger.Log(this, Level.DEBUG, GetBrowserType() + "Showing web browser");
						}
						Overlay.Show();
						bool activationResult = Overlay.Activate();
						Logger.Log(this, Level.INFO, GetBrowserType() + "Overlay activate result - {0}", activationResult);
					}
				}

				// SingleOrDefault finds an active window whose type name matches and activates it
				// after the overlay's Activate call.
				var path = Application.Current.Windows.OfType<Window>().SingleOrDefault(x => x.IsActive && x.GetType().ToString() == "MultimediaExtension.Views.CallConversationWindow");
				if (path != null)
				{
					path.Activate();
				}
			}
		}

		/// <summary>
		/// True means the dispatcher call finished without an exception. An exception is logged and
		/// gives false.
		/// </summary>
		private bool DoClickOnElement(string buttonName)
		{
			WaitForNavigated();

			try
			{
				System.Windows.Application.Current.Dispatcher.Invoke(new Action(() =>
				{
					// The id is escaped because it sits inside a double-quoted script string.
					Overlay.Browser.EvalScript("document.getElementById(\"" + EscapeJsString(buttonName) + "\").click();");
				}));

				return true;
			}
			catch (Exception e)
			{
				Logger.Log(this, Level.ERROR, GetBrowserType() + "Could not issue click command to {1}: {0}", e.Message, buttonName);
			}
			return false;
		}

		/// <summary>
		/// Backslashes are escaped first, so the backslashes added for quotes and line breaks are
		/// not doubled. For example, It's "ok" becomes It\'s \"ok\". Null stays null.
		/// </summary>
		private static string EscapeJsString(string value)
		{
			if (value == null)
			{
				return null;
			}

			return value.Replace("\\", "\\\\").Replace("'", "\\'").Replace("\"", "\\\"").Replace("\r", "\\r").Replace("\n", "\\n");
		}

		private void RegisterEventHandlers()
		{
			Loaded += OnWebBrowserControlLoaded;
			SizeChanged += OnWebBrowserControlSizedChanged;
			IsVisibleChanged += OnWebBrowserIsVisibleChanged;
			if (Application.Current.MainWindow != null)
			{
				Application.Current.MainWindow.SizeChanged += OnMainWindowSizeChanged;
				Application.Current.MainWindow.LocationChanged += OnMainWindowLocationChanged;
				Application.Current.MainWindow.StateChanged += OnMainWindowStateChanged;
			}
		}

		/// <summary>
		/// Removes exactly the handlers that RegisterEventHandlers adds. The main-window handlers
		/// are removed only if MainWindow is set at that moment.
		/// </summary>
		private void UnregisterEventHandlers()
		{
			Loaded -= OnWebBrowserControlLoaded;
			SizeChanged -= OnWebBrowserControlSizedChanged;
			IsVisibleChanged -= OnWebBrowserIsVisibleChanged;
			if (Application.Current.MainWindow != null)
			{
				Application.Current.MainWindow.SizeChanged -= OnMainWindowSizeChanged;
				Application.Current.MainWindow.LocationChanged -= OnMainWindowLocationChanged;
				Application.Current.MainWindow.StateChanged -= OnMainWindowStateChanged;
			}
		}

		/// <summary>
		/// The overlay is a separate window, so every move or resize of the main window or this
		/// control must reposition it through UpdateTargetLayout.
		/// </summary>
		private void OnMainWindowSizeChanged(object sender, SizeChangedEventArgs e)
		{
			if (Overlay != null)
			{
				Overlay.UpdateTargetLayout();
			}

		}

		private void OnMainWindowLocationChanged(object sender, EventArgs e)
		{
			if (Overlay != null)
			{
				Overlay.UpdateTargetLayout();
			}
		}

		private void OnMainWindowStateChanged(object sender, EventArgs e)
		{
			// Deferred to ApplicationIdle so the layout has settled after a minimize, maximize or
			// restore before the overlay is repositioned.
			Application.Current.Dispatcher.BeginInvoke(new Action(() => {
				if (Overlay != null)
				{
					Overlay.UpdateTargetLayout();
				}
			}), DispatcherPriority.ApplicationIdle);
		}

		/// <summary>
		/// The overlay window does not follow this control's visibility by itself, so it is shown
		/// or hidden here to match.
		/// </summary>
		private void OnWebBrowserIsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
		{
			try
			{
				if (Overlay != null)
				{
					if ((bool)e.NewValue)
					{
						ShowWebBrowser();
					}
					else
					{
						Logger.Log(this, Level.DEBUG, mBrowserType + "Hiding web browser on control visible changed");
						Overlay.Hide();
					}
				}
			}
			catch (Exception ex)
			{
				Logger.Log(this, Level.ERROR, GetBrowserType() + "An error occured attempting to change visiblity of the WebBrowser Host: {0}", ex.Message);
			}
		}

		/// <summary>
		/// Loaded can fire more than once. The overlay is built only the first time, and
		/// createdOverlay limits JS function registration and overlay handler setup to that same
		/// first pass.
		/// </summary>
		private void OnWebBrowserControlLoaded(object sender, RoutedEventArgs e)
		{
			try
			{
				IsBrowserLoaded = true;
				bool createdOverlay = false;
				if (Overlay == null)
				{
					mBrowserType = Tag?.ToString() + " Browser: ";
					Logger.Log(Level.INFO, GetBrowserType() + "Creating WebBrowser...");
					// Runtime licence and engine options are set before the first
					// WebBrowserOverlay is built. The cache goes in a folder under the roaming
					// application data folder.
					EO.WebBrowser.Runtime.AddLicense("YOUR_EO_WEBBROWSER_LICENSE_KEY");
					EO.WebBrowser.Runtime.DefaultEngineOptions.ExtraCommandLineArgs = "--force-renderer-accessibility";
					string cachePath = System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "Fabrikam\\Ignite\\WebCache");
					EO.WebBrowser.Runtime.DefaultEngineOptions.CachePath = cachePath;
					Overlay = new WebBrowserOverlay(this, GetBrowserType());
					Overlay.Closing += OverlayOnClosing;
					createdOverlay = true;
					// Applies a URL set before loading, with the same preview-not-allowed rule as
					// the Navigate setter but without ExpandIgnite or the loading indicator.
					if (!string.IsNullOrEmpty(Navigate))
					{
						if (Navigate.Contains("preview-not-allowed"))
						{
							Overlay.PART_WebControl.Visibility = Visibility.Hidden;
							Overlay.PART_Loading.Visibility = Visibility.Hidden;
							Logger.Log(this, Level.INFO, GetBrowserType() + "Can't navigate to {0} as preview is not allowed.", Navigate);
						}
						else
						{
							Logger.Log(this, Level.INFO, GetBrowserType() + "Loaded, navigate to {0}", Navigate);
							Overlay.Address = Navigate;
						}
					}
				}
				ShowWebBrowser();
				if (Overlay != null)
				{
					Overlay.Topmost = true;
					Overlay.Topmost = false;
				}
				if (createdOverlay)
				{
					// Binds names the page script can call to handlers that raise this control's
					// events.
					Overlay.Browser.RegisterJSExtensionFunction("SendSuccess", new JSExtInvokeHandler(WebView_SendSuccess));
					Overlay.Browser.RegisterJSExtensionFunction("RemoveItem", new JSExtInvokeHandler(WebView_RemoveItem));
					Overlay.Browser.RegisterJSExtensionFunction("UpdateVoiceVariables", new JSExtInvokeHandler(WebView_UpdateVoiceVariables));
					Overlay.Browser.RegisterJSExtensionFunction("GetReplyTemplateLastAccessedLocation", new JSExtInvokeHandler(WebView_GetReplyTemplateLastAccessedLocation));
					Overlay.Browser.RegisterJSExtensionFunction("GetReplyTemplateLastAccessedLocationChat", new JSExtInvokeHandler(WebView_GetReplyTemplateLastAccessedLocationChat));
					Overlay.Browser.RegisterJSExtensionFunction("SaveReplyTemplateLastAccessedLocation", new JSExtInvokeHandler(WebView_SaveReplyTemplateLastAccessedLocation));
					Overlay.Browser.RegisterJSExtensionFunction("SaveReplyTemplateLastAccessedLocationChat", new JSExtInvokeHandler(WebView_SaveReplyTemplateLastAccessedLocationChat));

					Overlay.RegisterEventHandlers();
					Overlay.UpdateTargetLayout();
				}
			}
			catch (Exception ex)
			{
				Logger.Log(this, Level.ERROR, GetBrowserType() + "An error occured while showing the WebBrowser: {0}", ex.Message);
			}
		}

		private void OverlayOnClosing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			Logger.Log(this, Level.WARN, GetBrowserType() + "Overlay was closing, cancelling it.");
			// Closing is always cancelled, so the overlay lives as long as this control; it is
			// hidden with Hide instead.
			e.Cancel = true;
		}

		public void WebView_SendSuccess(object sender, EO.WebBrowser.JSExtInvokeArgs e)
		{
			// The page's first argument is used as the send result; a non-string argument becomes
			// null.
			SendCompletedEventArgs args = new SendCompletedEventArgs(((object[])e.Arguments)[0] as string);
			OnSendCompleted(args);
		}

		public void WebView_RemoveItem(object sender, EO.WebBrowser.JSExtInvokeArgs e)
		{
			// Always reports "true" and ignores any arguments from the page.
			RemoveItemEventArgs args = new RemoveItemEventArgs("true");
			OnRemoveItem(args);
		}

		public void WebView_UpdateVoiceVariables(object sender, EO.WebBrowser.JSExtInvokeArgs e)
		{
			OnUpdateVoiceVariables(new EventArgs());
		}

		public void WebView_GetReplyTemplateLastAccessedLocation(object sender, JSExtInvokeArgs e)
		{
			// The flags mark a reply template, not chat. The handler runs first, so properties it
			// sets are pushed to the page by the next call.
			LastAccessedLocationEventArgs args = new LastAccessedLocationEventArgs("", true, false);
			OnGetLastReplyTemplateLocation(args);
			SendReplyTemplateLastAccessedFolderLocation(false);
		}

		public void WebView_GetAttachmentLastAccessedLocation(object sender, JSExtInvokeArgs e)
		{
			// Marked as neither reply template nor chat. Nothing is sent back to the page.
			LastAccessedLocationEventArgs args = new LastAccessedLocationEventArgs("", false, false);
			OnGetLastAttachmentLocation(args);
		}

		public void WebView_GetReplyTemplateLastAccessedLocationChat(object sender, JSExtInvokeArgs e)
		{
			LastAccessedLocationEventArgs args = new LastAccessedLocationEventArgs("", false, true);
			OnGetLastReplyTemplateLocation(args);
			SendReplyTemplateLastAccessedFolderLocation(true);
		}

		public void WebView_SaveReplyTemplateLastAccessedLocation(object sender, JSExtInvokeArgs e)
		{
			// Only the text after the last comma is kept and then decoded. For example,
			// "x,C-col--bsl-Docs" gives "C:\Docs". A null or comma-free argument keeps the whole
			// string, and an empty one gives "".
			var location = ((object[])e.Arguments)[0] as string;
			if (location == null)
			{
				location = "";
			}

			var secondElementSplit = location.Split(new char[] { ',' });
			var args = new LastAccessedLocationEventArgs(secondElementSplit[secondElementSplit.Length - 1], true, false);
			args.Location = DecodeFaqFilePath(args.Location);
			OnSaveLastReplyTemplateLocation(args);
		}

		public void WebView_SaveReplyTemplateLastAccessedLocationChat(object sender, JSExtInvokeArgs e)
		{
			var location = ((object[])e.Arguments)[0] as string;
			if (location == null)
			{
				location = "";
			}
			var secondElementSplit = location.Split(new char[] { ',' });
			// The chat flag is set, but this still raises SaveLastReplyTemplateLocation; handlers
			// tell the two apart by the flags.
			var args = new LastAccessedLocationEventArgs(secondElementSplit[secondElementSplit.Length - 1], false, true);
			args.Location = DecodeFaqFilePath(args.Location);
			OnSaveLastReplyTemplateLocation(args);
		}

		public void WebView_SaveAttachmentAccessedLocation(object sender, JSExtInvokeArgs e)
		{
			var location = ((object[])e.Arguments)[0] as string;
			if (location == null)
			{
				location = "";
			}

			var secondElementSplit = location.Split(new char[] { ',' });
			var args = new LastAccessedLocationEventArgs(secondElementSplit[secondElementSplit.Length - 1], false, false);
			args.Location = DecodeFaqFilePath(args.Location);
			// The save goes to the attachment location event; the arguments mark neither reply
			// template nor chat.
			OnSaveLastAttachmentLocation(args);
		}

		/// <summary>
		/// Replaces the page's path tokens in a fixed order. For example,
		/// "C-col--bsl-Docs-spc--lft-1-rht-" becomes "C:\Docs (1)". Any literal text that matches a
		/// token is converted too.
		/// </summary>
		private string DecodeFaqFilePath(string path)
		{
			string decodedPath = path.Replace("-bsl-", @"\");
			decodedPath = decodedPath.Replace("-spc-", @" ");
			decodedPath = decodedPath.Replace("-col-", @":");
			decodedPath = decodedPath.Replace("-per-", @".");
			decodedPath = decodedPath.Replace("-lft-", @"(");
			decodedPath = decodedPath.Replace("-rht-", @")");

			return decodedPath;
		}

		private void OnWebBrowserControlSizedChanged(object sender, SizeChangedEventArgs e)
		{
			if (Overlay != null)
			{
				Overlay.UpdateTargetLayout();
			}
		}

		/// <summary>
		/// Polls the overlay's Navigating flag every 100 ms, up to NavigatingRetries times; 50
		/// retries waits about five seconds. If the flag never clears, it is forced to false so
		/// later calls do not wait again. With NavigatingRetries set to 0 the flag is cleared
		/// without any check.
		/// </summary>
		private void WaitForNavigated()
		{
			int tries = 0;

			// The overlay must exist here. This loop reads Overlay.Navigating outside any try
			// block.
			for (tries = 0; tries < Settings.Default.NavigatingRetries; tries++)
			{
				if (!Overlay.Navigating)
				{
					break;
				}
				System.Threading.Thread.Sleep(100);
			}

			//If we reached maximum retries we want to set to false
			if (tries == Settings.Default.NavigatingRetries)
			{
				Overlay.Navigating = false;
				Logger.Log(this, Level.INFO, GetBrowserType() + "Setting WebBrowserOverlay Navigating to false, WebBrowser may have been closed before navigated occured");
			}
		}

		/// <summary>
		/// Polls the browser URL every 100 ms, up to NavigatingRetries times, until it contains
		/// conversationId (case-sensitive) or "emailattachment" (any case). Any exception ends the
		/// wait and gives false.
		/// </summary>
		public bool WaitForLoad(string conversationId)
		{
			int tries = 0;
			bool conversationIdFound = false;
			try
			{
				while (tries < Settings.Default.NavigatingRetries)
				{
					if (!Overlay.Browser.Url.Contains(conversationId) && !Overlay.Browser.Url.ToLower().Contains("emailattachment"))
					{
						System.Threading.Thread.Sleep(100);
						tries++;
					}
					else
					{
						conversationIdFound = true;
						break;
					}
				}
			}
			catch
			{
				// Ignore
			}

			return conversationIdFound;
		}

		public void ResetNavigation()
		{
			// Writes the field directly, bypassing the setter, so the next Navigate call with the
			// previous URL counts as a new request and navigates again.
			mNavigate = "about:blank";
			if (Overlay != null)
			{
				Overlay.ForceNavigate();
			}
		}

		/// <summary>
		/// A Tag of "Email" gives "Email Browser: ", and a null Tag gives " Browser: ".
		/// </summary>
		public string GetBrowserType()
		{
			if (!string.IsNullOrWhiteSpace(mBrowserType))
			{
				return mBrowserType;
			}
			else
			{
				return Tag?.ToString() + " Browser: ";
			}
		}
	}
}
