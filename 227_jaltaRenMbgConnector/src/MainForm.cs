/*
 * Tray-resident window that manages a list of MBG connections. On load it positions itself, reads
 * the list from an XML file, binds it to the list box, and starts entries marked to connect
 * automatically. The row buttons drive one MisslConnector per entry, held in a map. Every
 * connection-state change is moved onto the UI thread, where it refreshes IsAllowedToConnect, the
 * tray tooltip and the client settings. Saving rewrites the marked lines of the Windows hosts file
 * and replaces the XML file. Minimizing hides to the tray; closing disconnects connected entries
 * and disposes the icon.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using Microsoft.Win32;
using jaltaRen.BAL.Settings;
using jaltaRen.Framework.Common.Collections;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Framework.Common.SerializationServices;
using jaltaRen.MbgConnector.MisslConnection;
using jaltaRen.MbgConnector.Properties;
using MenuItem = System.Windows.Forms.MenuItem;
using Point = System.Windows.Point;
using Size = System.Windows.Size;

namespace jaltaRen.MbgConnector
{
	public partial class MainForm
	{
		private static readonly string cConnectionFile = App.GetFile ("MbgConnections.xml").FullName;

		/// <summary>
		/// True only while every entry is Disconnected. OnConnectionStateChanged recomputes it.
		/// </summary>
		public static readonly DependencyProperty cIsAllowedToConnectProperty = DependencyProperty.Register
		(
			"IsAllowedToConnect",
			typeof (bool),
			typeof (MainForm)
		);

		/// <summary>
		/// Connect adds an entry and Disconnect removes it. A canceled attempt keeps its connector,
		/// so the next Connect reuses it.
		/// </summary>
		private readonly IDictionary<ConnectionInfo, MisslConnector> mConnectorMap = new Dictionary<ConnectionInfo, MisslConnector>();
		/// <summary>
		/// Null until OnLoaded. The window stays disabled until then, so handlers that read it
		/// don't run earlier.
		/// </summary>
		private BindingList<ConnectionInfo> mConnectionInfos;

		private readonly System.Windows.Forms.NotifyIcon mNotifyIcon;

		public MainForm()
		{
			InitializeComponent();

			// The tray menu's Open item restores the window through the same handler as a click on
			// the icon, and its Close item closes the window.
			mNotifyIcon = new System.Windows.Forms.NotifyIcon
			{
				Icon = ToIcon (Icon),
				Visible = true,
				ContextMenu = new System.Windows.Forms.ContextMenu (new[]
				{
					new MenuItem
					(
						Properties.Resources.Open,
						NotifyIconOnClick
					),
					new MenuItem
					(
						Properties.Resources.Close,
						(aSender, aArgs) => Close()
					)
				})
			};

			mNotifyIcon.Click += NotifyIconOnClick;
			// Enabled again at the end of OnLoaded, after the connection list exists.
			IsEnabled = false;
		}

		public bool IsAllowedToConnect
		{
			get { return (bool) GetValue (cIsAllowedToConnectProperty); }
			set { SetValue (cIsAllowedToConnectProperty, value); }
		}

		protected override void OnStateChanged (System.EventArgs aArgs)
		{
			if (WindowState == WindowState.Minimized)
			{
				// A minimized window leaves both the screen and the taskbar, so only the tray icon
				// remains. NotifyIconOnClick brings it back.
				Hide();
			}

			ShowInTaskbar = WindowState != WindowState.Minimized;
			base.OnStateChanged (aArgs);
		}

		protected override void OnClosed (System.EventArgs aArgs)
		{
			// Only Connected entries are disconnected; attempts still in progress are left alone.
			mConnectionInfos.Where (aInfo => aInfo.ConnectionState == MisslConnectionState.Connected).ForEach (aInfo => mConnectorMap[aInfo].Disconnect());
			mNotifyIcon.Dispose();

			base.OnClosed (aArgs);
		}

		private ConnectionInfo SelectedConnection
		{
			get { return (ConnectionInfo) mConnectionsListBox.SelectedItem; }
		}

		private bool IsSelectedConnecting
		{
			get { return IsConnecting (SelectedConnection); }
		}

		private static bool IsConnecting (ConnectionInfo aInfo)
		{
			// Initializing and any state other than Connected, Canceling or Disconnected count as
			// in progress. Null gives false.
			return aInfo != null && aInfo.ConnectionState != MisslConnectionState.Connected && aInfo.ConnectionState != MisslConnectionState.Canceling && aInfo.ConnectionState != MisslConnectionState.Disconnected;
		}

		private void ShowConnectionPropertiesDialog (ConnectionInfo aConnectionInfo, Boolean warnOnExitIfDirty)
		{
			// The dialog edits a clone, so Cancel leaves the entry unchanged. The entry's own name
			// is left out of the names passed as used.
			var lDialog = new ConnectionPropertiesDialog
			{
				Owner = this,
				ConnectionInfo = aConnectionInfo.Clone(),
				OriginalConnectionInfo = aConnectionInfo.Clone(),
				UsedConnectionNames = mConnectionInfos.Where (aInfo => aInfo != aConnectionInfo).Select (aInfo => aInfo.Name).ToList(),
                WarnOnExitIfDirty = warnOnExitIfDirty
			};

			if (lDialog.ShowDialog().GetValueOrDefault())
			{
				// A new entry joins the list first, which hooks its PropertyChanged through
				// ListChanged. Then the edited values are copied into it and everything is saved.
				if (!mConnectionInfos.Contains (aConnectionInfo))
				{
					mConnectionInfos.Add (aConnectionInfo);
				}

				aConnectionInfo.Copy (lDialog.ConnectionInfo);
				SaveConnectionInfos();
			}
		}

		private void SaveConnectionInfos()
		{
			// Stamps every entry with the current local IP binding setting, so all hosts lines and
			// stored entries share one address.
			mConnectionInfos.ForEach
			(
				aInfo => aInfo.LocalIpAddress = Settings.Default.LocalIpBinding
			);

			SetupHostsFileFor
				(
				from i in mConnectionInfos
                select new Framework.Common.Collections.Pair<string, string>(i.LocalIpAddress, i.Name)
				);

			// Delete then append amounts to a full rewrite; AppendAllText creates the file.
			File.Delete (cConnectionFile);
			File.AppendAllText (cConnectionFile, Serializer.ToXml(mConnectionInfos));
		}

		/// <summary>
		/// Keeps every hosts line that lacks the marker, then appends one "&lt;ip&gt; &lt;name&gt;
		/// marker" line per entry. Repeated saves therefore replace this program's lines instead of
		/// piling them up.
		/// </summary>
		private static void SetupHostsFileFor (IEnumerable<Pair<string, string>> aIpAddressToNameMappings)
		{
			// If systemroot is unset, the path becomes relative to the working directory.
			string hostsFilePath = System.IO.Path.Combine (Environment.GetEnvironmentVariable ("systemroot") ?? string.Empty, @"system32\drivers\etc\hosts");

			var lNewContents = new StringBuilder();

			using (var lReader = new StringReader (File.ReadAllText (hostsFilePath)))
			{
				string lLine;

				while ((lLine = lReader.ReadLine()) != null)
				{
					if (!lLine.Contains ("# jaltaRen MBG connector host mapping"))
					{
						lNewContents.AppendLine (lLine);
					}
				}
			}

			aIpAddressToNameMappings.ForEach
			(
				aPair => lNewContents.AppendLine
				(
					String.Format
					(
						"{0} {1} {2}",
						aPair.First,
						aPair.Second,
						"# jaltaRen MBG connector host mapping"
					)
				)
			);

			File.WriteAllText (hostsFilePath, lNewContents.ToString());
		}

		private BindingList<ConnectionInfo> ReadConnectionInfos()
		{
			var lConnectionInfos = new BindingList<ConnectionInfo>();
			// Hooked before items are added, so each loaded entry is wired through
			// OnConnectionsChanged.
			lConnectionInfos.ListChanged += OnConnectionsChanged;

			if (File.Exists (cConnectionFile))
			{
				try
				{
					// Parsing finishes before any Add. A bad file is logged and gives an empty
					// list; other exception types propagate.
					File.ReadAllText (cConnectionFile)
						.FromXml<BindingList<ConnectionInfo>>()
                        .ForEach(aInfo => lConnectionInfos.Add(aInfo));
				}
				catch (IOException ex)
				{
					LogLoadError (ex);
				}
				catch (System.Xml.XmlException ex)
				{
					LogLoadError (ex);
				}
				catch (InvalidOperationException ex)
				{
					LogLoadError (ex);
				}
			}

			return lConnectionInfos;
		}

		private void LogLoadError(Exception aException)
		{
			Logger.Log (this, Level.Error, "Error loading connection file:  {0}", aException);
		}

		private void OnDisconnectClick (object aSender, RoutedEventArgs aArgs)
		{
			// Each row's button has that row's ConnectionInfo as its DataContext.
			Disconnect ((ConnectionInfo) ((Button) aArgs.Source).DataContext);
			EvaluateLinkStates();
		}

		private void OnCancelClick (object aSender, RoutedEventArgs aArgs)
		{
			CancelConnect ((ConnectionInfo) ((Button) aArgs.Source).DataContext);
			EvaluateLinkStates();
		}

		private void OnConnectClick (object aSender, RoutedEventArgs aArgs)
		{
			Connect ((ConnectionInfo) ((Button) aArgs.Source).DataContext);
			EvaluateLinkStates();
		}

		private void CancelConnect (ConnectionInfo aConnectionInfo)
		{
			if (IsConnecting (aConnectionInfo))
			{
				// Setting Canceling first makes IsConnecting false right away, so
				// EvaluateLinkStates re-enables the links.
				aConnectionInfo.ConnectionState = MisslConnectionState.Canceling;
				mConnectorMap[aConnectionInfo].CancelConnect();
			}
		}

		private void OnSelectionChanged (object aSender, SelectionChangedEventArgs aArgs)
		{
			EvaluateLinkStates();
		}

		private void EvaluateLinkStates()
		{
			// Both links need admin rights, a selection and no attempt in progress.
			var lEnabled = App.IsAdministrator && SelectedConnection != null && !IsSelectedConnecting;

			// Properties is also blocked while connected. Delete is not, because OnDeleteClick
			// disconnects first.
			mPropertiesLink.IsEnabled = lEnabled && SelectedConnection.ConnectionState != MisslConnectionState.Connected;
			mDeleteLink.IsEnabled = lEnabled;
		}

		private void OnPropertiesClick (object aSender, RoutedEventArgs aArgs)
		{
			ShowConnectionPropertiesDialog (SelectedConnection, true);
		}

		private void OnDeleteClick (object aSender, RoutedEventArgs aArgs)
		{
			// Disconnect runs while the entry is still selected. Saving afterwards also drops its
			// hosts line.
			Disconnect (SelectedConnection);
			mConnectionInfos.Remove (SelectedConnection);
			SaveConnectionInfos();
		}

		private void Disconnect (ConnectionInfo aConnectionInfo)
		{
			// Acts only on Connected entries; other states leave the map untouched.
			if (aConnectionInfo.ConnectionState == MisslConnectionState.Connected)
			{
				mConnectorMap[aConnectionInfo].Disconnect();
				mConnectorMap.Remove (aConnectionInfo);
			}
		}

		private void Connect (ConnectionInfo aConnectionInfo)
		{
			if (aConnectionInfo.ConnectionState == MisslConnectionState.Disconnected)
			{
				// Moving to Initializing before the async call makes a repeat click fail the
				// Disconnected check.
				aConnectionInfo.ConnectionState = MisslConnectionState.Initializing;

				MisslConnector lConnector;

				if (!mConnectorMap.TryGetValue (aConnectionInfo, out lConnector))
				{
                    lConnector = new MisslConnector(aConnectionInfo);
					mConnectorMap[aConnectionInfo] = lConnector;
				}

				lConnector.ConnectAsync (aConnectionInfo);
			}
		}

		private void OnNewClick (object aSender, RoutedEventArgs aArgs)
		{
			// Pre-fills the phone MAC address when that setting is on. The entry joins the list
			// only if the dialog returns OK.
			ShowConnectionPropertiesDialog
			(
				new ConnectionInfo
				{
					MacAddress = Settings.Default.AutoPopulateNewConnectionWithCurrentMacAddress ? BAL.Settings.Client.PhoneMacAddress : string.Empty
				},
				false
			);
		}

		/// <summary>
		/// Renders the image at 32x32 and 96 DPI, encodes it as BMP and loads it as a GDI+ bitmap.
		/// Pure black pixels become transparent before it is turned into an icon. A null source
		/// gives no icon.
		/// </summary>
		private static System.Drawing.Icon ToIcon (System.Windows.Media.ImageSource aImageSource)
		{
			if (aImageSource != null)
			{
				var lImage = new Image { Source = aImageSource };
				lImage.Arrange (new Rect (new Point (0, 0), new Size (32, 32)));
				lImage.UpdateLayout();

				var lRenderTargetBitmap = new System.Windows.Media.Imaging.RenderTargetBitmap (32, 32, 96, 96, System.Windows.Media.PixelFormats.Default);
				lRenderTargetBitmap.Render (lImage);

				var lBmpBitmapEncoder = new System.Windows.Media.Imaging.BmpBitmapEncoder();
				lBmpBitmapEncoder.Frames.Add (System.Windows.Media.Imaging.BitmapFrame.Create (lRenderTargetBitmap));

				var lMemoryStream = new MemoryStream();
				lBmpBitmapEncoder.Save (lMemoryStream);
				lMemoryStream.Position = 0;
				var lBitmap = new System.Drawing.Bitmap (lMemoryStream);
				lBitmap.MakeTransparent (System.Drawing.Color.Black);

				return System.Drawing.Icon.FromHandle (lBitmap.GetHicon());
			}

			return null;
		}

		private void OnConnectAutomaticallyCheckedChanged (object aSender, RoutedEventArgs aArgs)
		{
			SetRunAtStartup();
			SaveConnectionInfos();
		}

		/// <summary>
		/// The Run value exists while at least one entry has ConnectAutomatically and is deleted
		/// otherwise. The false argument avoids an error when the value is already missing.
		/// </summary>
		private void SetRunAtStartup()
		{
			RegistryUtil.OpenRunKey
			(
				aRunKey =>
				{
					if (mConnectionInfos.Any (aInfo => aInfo.ConnectAutomatically))
					{
						aRunKey.SetValue ("jaltaRen MBG Connector", System.Windows.Forms.Application.ExecutablePath);
					}
					else
					{
						aRunKey.DeleteValue ("jaltaRen MBG Connector", false);
					}
				}
			);
		}

		private void NotifyIconOnClick (object aSender, EventArgs aEventArgs)
		{
			Show();
			Activate();
			WindowState = WindowState.Normal;
		}

		private void OnCloseClick (object aSender, RoutedEventArgs aArgs)
		{
			Close();
		}

		private void OnLoaded (object aSender, System.EventArgs aEventArgs)
		{
			// Make sure that the window is placed at ~100 pixels from the bottom right, regardless of DPI scaling.

			double lScaleX = 1;
			double lScaleY = 1;

			var lWindow = System.Windows.Application.Current.MainWindow;

			if (lWindow != null)
			{
				var lPresentationSource = PresentationSource.FromVisual (lWindow);

				if (lPresentationSource != null && lPresentationSource.CompositionTarget != null)
				{
					var lMatrix = lPresentationSource.CompositionTarget.TransformToDevice;
					lScaleX = lMatrix.M11;
					lScaleY = lMatrix.M22;
				}
			}

			var lScreenArea = System.Windows.Forms.Screen.PrimaryScreen.Bounds;
			// Worked example: at 150% scaling M11 is 1.5. With screen Right 2880 and Width 400
			// this gives (2880 − 600 − 150) / 1.5 = 1420 units, leaving 150 device pixels, or 100
			// units, to the right edge.
			Left = (lScreenArea.Right - Width * lScaleX - 100 * lScaleX) / lScaleX;
			Top = (lScreenArea.Bottom - Height * lScaleY - 100 * lScaleY) / lScaleY;

			// The only place the list is created and bound.
			mConnectionInfos = ReadConnectionInfos();
			mConnectionsListBox.ItemsSource = mConnectionInfos;

			IsEnabled = true;

			// Connect automatically for those that are set to do so...
			mConnectionInfos.Where (aInfo => aInfo.ConnectAutomatically).ForEach (Connect);
		}

		private void OnConnectionsChanged (object aSender, ListChangedEventArgs aArgs)
		{
			var lConnectionInfos = ((BindingList<ConnectionInfo>) aSender);

			// Add and delete recompute the derived state. State changes on existing items arrive
			// through OnConnectionPropertyChanged.
			if (aArgs.ListChangedType == ListChangedType.ItemAdded)
			{
				lConnectionInfos[aArgs.NewIndex].PropertyChanged += OnConnectionPropertyChanged;
				OnConnectionStateChanged (lConnectionInfos);
			}
			else
			{
				if (aArgs.ListChangedType == ListChangedType.ItemDeleted)
				{
					OnConnectionStateChanged (lConnectionInfos);
				}
			}
		}

		private void OnConnectionPropertyChanged (object aSender, PropertyChangedEventArgs aArgs)
		{
			if (aArgs.PropertyName == "ConnectionState")
			{
				OnConnectionStateChanged (mConnectionInfos);
			}
		}

		private void OnConnectionStateChanged (IEnumerable<ConnectionInfo> aConnectionInfos)
		{
			// Connectors may raise state changes off the UI thread. Dispatcher.Invoke re-runs this
			// method synchronously on the UI thread, blocking the caller until the update is done.
			if (Dispatcher.CheckAccess())
			{
				IsAllowedToConnect = aConnectionInfos.All (aInfo => aInfo.ConnectionState == MisslConnectionState.Disconnected);
				UpdateSystemTrayText (aConnectionInfos);
				UpdateConnectedRegistry (aConnectionInfos);
			}
			else
			{
				Dispatcher.Invoke
				(
					new System.Windows.Forms.MethodInvoker (() => OnConnectionStateChanged (aConnectionInfos))
				);
			}
		}

		private void UpdateConnectedRegistry (IEnumerable<ConnectionInfo> aConnectionInfos)
		{
			// Find the current connection, if any...
			var lInfo = aConnectionInfos.FirstOrDefault (aInfo => aInfo.ConnectionState == MisslConnectionState.Connected);

			if (lInfo == null)
			{
				// With nothing connected, the MBG settings are cleared, but PhoneMacAddress keeps
				// its last value.
				BAL.Settings.Client.MbgLocalConnectionAddress = string.Empty;
				BAL.Settings.Client.MbgAddress = string.Empty;
				BAL.Settings.Client.MbgIsLegacyConnection = false;
			}
			else
			{
				BAL.Settings.Client.MbgLocalConnectionAddress = lInfo.Name;
				BAL.Settings.Client.MbgAddress = lInfo.MbgAddress;
                BAL.Settings.Client.MbgIsLegacyConnection = lInfo.UseLegacyMbgConnection;
				BAL.Settings.Client.PhoneMacAddress = lInfo.MacAddress;

				Logger.Log (this, Level.Info, "Connected to {0}-{1}-{2} , with MAC address {3}", lInfo.Name, lInfo.MbgAddress, lInfo.UseLegacyMbgConnection ? "Legacy" : "Standard", lInfo.MacAddress);

				SettingsCommonWrapper.EnterpriseIPAddress = lInfo.Name;
			}
		}

		private void UpdateSystemTrayText (IEnumerable<ConnectionInfo> aConnectionInfos)
		{
			// Find the current connection, if any...
			var lInfo = aConnectionInfos.FirstOrDefault (aInfo => aInfo.ConnectionState == MisslConnectionState.Connected);
			var lStringBuilder = new StringBuilder();

			if (lInfo == null)
			{
				lStringBuilder.AppendLine (Properties.Resources.NotConnected);
			}
			else
			{
				lStringBuilder.AppendFormat ("{0} {1}", Properties.Resources.ConnectedTo, lInfo.Name);
			}

			// Pop off an "extra" so 63 
			const int MAX = 64 - 1;
			const string ELLIPSISS = "...";

			if (lStringBuilder.Length > MAX)
			{
				var lTrimLength = MAX - ELLIPSISS.Length;
				lStringBuilder.Remove(lTrimLength, lStringBuilder.Length - lTrimLength);
				lStringBuilder.Append("...");
			}

			mNotifyIcon.Text = lStringBuilder.ToString();
		}
	}
}
