/*
 * Keeps the multimedia action bar in step with what the agent has selected. It shows, hides,
 * enables and disables action items according to folder kind, media state, media type, category,
 * authorization and employee state, and raises one parameterless event per action when an item is
 * clicked. ObserveAndManage wires a MultimediaViewModel's handlers to those events and adopts its
 * ActionBarRightContent as ObservingActions. It then follows the view model's CurrentFolder and
 * CurrentMedia, moving change subscriptions whenever either is replaced. Folder, content, media,
 * model and employee-assistant notifications all funnel into UpdateStates, which picks the
 * IVQ/unified/reporting, ACD or search branch; every branch ends by disabling everything while a
 * selected item awaits the server.
 */
using Ignite.Extensibility;
using Ignite.Extensibility.Enterprise;
using Ignite.Extensibility.UI;
using static Ignite.Extensibility.UI.UniversalResources;
using Ignite.Extensibility.Utilities;
using MultimediaExtension.Models;
using MultimediaExtension.Properties;
using MultimediaExtension.ViewModels;
using jaltaRen.Application.Data.RealTime.Commands;
using jaltaRen.Application.Data.RealTime.Statistics;
using jaltaRen.Common;
using jaltaRen.Configuration;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Configuration.BusinessObjects.SIP;
using jaltaRen.Configuration.BusinessObjects.MediaEntities;
using jaltaRen.Configuration.EnterpriseServices.Client;
using jaltaRen.Configuration.EnterpriseServices.Client.Management;
using jaltaRen.Framework.Common;
using jaltaRen.Framework.Common.Collections;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Lookup;
using jaltaRen.Storage.Common.Models;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Threading;
using Action = System.Action;
using Level = jaltaRen.Framework.Common.Logging.Level;
using System.Collections.ObjectModel;
using jalreVia;

namespace MultimediaExtension.Controllers
{
    using Resources = MultimediaExtension.Properties.Resources;
	/// <summary>
	/// Handles the media actions for the active <see cref="FolderContentViewModel"/>.
	/// </summary>
	/// <remarks>Manages action bar enabled and disabled states.</remarks>
	public class MediaActionStateController
	{
		#region Fields

		// Localized versions of ActionName
		internal readonly LocalizedActionName

						 TransferKey = new LocalizedActionName
						 {
							 ActionName = ActionName.Transfer,
							 LocalizedText = Resources.Transfer
						 },

						 ForwardKey = new LocalizedActionName
						 {
							 ActionName = ActionName.Forward,
							 LocalizedText = Resources.Forward
						 },

						 PickActionKey = new LocalizedActionName
						 {
							 ActionName = ActionName.Pick,
							 LocalizedText = Resources.Pick
						 },

						 PickAndReplyActionKey = new LocalizedActionName
						 {
							 ActionName = ActionName.PickAndReply,
							 LocalizedText = Resources.PickAndReply
						 },

						 ReplyActionKey = new LocalizedActionName
						 {
							 ActionName = ActionName.Reply,
							 LocalizedText = Resources.Reply
						 },

						 ReplyAllKey = new LocalizedActionName
						 {
							 ActionName = ActionName.ReplyAll,
							 LocalizedText = Resources.ReplyAll
						 },

						 SendActionKey = new LocalizedActionName
						 {
							 ActionName = ActionName.Send,
							 LocalizedText = Resources.Send
						 },

						 NoReplyActionKey = new LocalizedActionName
						 {
							 ActionName = ActionName.NoReply,
							 LocalizedText = Resources.NoReply
						 },

						 DeclineActionKey = new LocalizedActionName
						 {
							 ActionName = ActionName.Decline,
							 LocalizedText = Resources.Decline
						 },

						 JunkActionKey = new LocalizedActionName
						 {
							 ActionName = ActionName.Junk,
							 LocalizedText = Resources.Junk
						 },

						 DiscardActionKey = new LocalizedActionName
						 {
							 ActionName = ActionName.DiscardDraft,
							 LocalizedText = Resources.DiscardDraft
						 },

						 HoldActionKey = new LocalizedActionName
						 {
							 ActionName = ActionName.Hold,
							 LocalizedText = Resources.Hold
						 },

						 RerouteActionKey = new LocalizedActionName
						 {
							 ActionName = ActionName.Reroute,
							 LocalizedText = Resources.Reroute
						 },

						 RemoveHoldActionKey = new LocalizedActionName
						 {
							 ActionName = ActionName.RemoveHold,
							 LocalizedText = Resources.RemoveHold
						 },

						 LongestWaitActionKey = new LocalizedActionName
						 {
							 ActionName = ActionName.LongestWait,
							 LocalizedText = Resources.NextLongest
						 },

						 EndConversationActionKey = new LocalizedActionName
						 {
							 ActionName = ActionName.Hangup,
							 LocalizedText = Resources.Hangup
						 },

						 DialPadActionKey = new LocalizedActionName
						 {
							 ActionName = ActionName.DialPad,
							 LocalizedText = Resources.DialPad
						 },
						 InviteActionKey = new LocalizedActionName
						 {
							 ActionName = ActionName.Invite,
							 LocalizedText = Resources.InviteMorePeople
						 },
						 MergeActionKey = new LocalizedActionName
						 {
							 ActionName = ActionName.Merge,
							 LocalizedText = Resources.MergeConversations
						 },
						 HoldContactActionKey = new LocalizedActionName
						 {
							 ActionName = ActionName.HoldContact,
							 LocalizedText = Resources.HoldContact
						 },
						 RetryActionKey = new LocalizedActionName
						 {
							 ActionName = ActionName.Retry,
							 LocalizedText = Resources.Edit
						 },
						 CompleteActionKey = new LocalizedActionName
						 {
							 ActionName = ActionName.Complete,
							 LocalizedText = Resources.Complete
						 };

		// Lookup table for icon glyphs/menu items to the respective action.
		internal readonly Dictionary<LocalizedActionName, string> ActionItems;

		#endregion

		#region Events

		/// <summary>
		/// Occurs when an action will be taken on the selected <see cref="MediaViewModel"/>.
		/// </summary>
		/// <seealso cref="ExtensionType.Transfer"/>
		public event Action TransferItem;

		/// <summary>
		/// Occurs when an forward action will be taken on the selected <see cref="MediaViewModel"/>.
		/// </summary>
		/// <seealso cref="ExtensionType.Forward"/>
		public event Action SendForwardItem;

		/// <summary>
		/// Occurs when an forward action will be taken on the selected <see cref="MediaViewModel"/>.
		/// </summary>
		/// <seealso cref="ExtensionType.Forward"/>
		public event Action ForwardItem;

		/// <summary>
		/// Occurs when an action will be taken on the selected <see cref="MediaViewModel"/>.
		/// </summary>
		/// <seealso cref="ExtensionType.Pick"/>
		public event Action PickItem;

		/// <summary>
		/// Occurs when an action will be taken on the selected <see cref="MediaViewModel"/>.
		/// </summary>
		/// <seealso cref="ExtensionType.PickAndReply"/>
		public event Action PickAndReplyItem;

		/// <summary>
		/// Occurs when an action will be taken on the selected <see cref="MediaViewModel"/>.
		/// </summary>
		/// <seealso cref="ExtensionType.Reply"/>
		public event Action ReplyItem;

		/// <summary>
		/// Occurs when an action will be taken on the selected <see cref="MediaViewModel"/>.
		/// </summary>
		/// <seealso cref="ExtensionType.Reply"/>
		public event Action ReplyAll;

		/// <summary>
		/// Occurs when an action will be taken on the selected <see cref="MediaViewModel"/>.
		/// </summary>
		/// <seealso cref="ExtensionType.Send"/>
		public event Action SendItem;

		/// <summary>
		/// Occurs when an action will be taken on the selected <see cref="MediaViewModel"/>.
		/// </summary>
		/// <seealso cref="ExtensionType.Reroute"/>
		public event Action RerouteItems;

		/// <summary>
		/// Occurs when an action will be taken on the selected <see cref="MediaViewModel"/>.
		/// </summary>
		/// <seealso cref="ExtensionType.NoReply"/>
		public event Action NoReplyItems;

		/// <summary>
		/// Occurs when an action will be taken on the selected <see cref="MediaViewModel"/>.
		/// </summary>
		/// <seealso cref="ExtensionType.Decline"/>
		public event Action DeclineItems;

		/// <summary>
		/// Occurs when an action will be taken on the selected <see cref="MediaViewModel"/>.
		/// </summary>
		/// <seealso cref="ExtensionType.Junk"/>
		public event Action JunkItems;


		/// <seealso cref="FolderContentViewModel.Discard"/>
		public event Action DiscardDraftItems;

		/// <summary>
		/// Occurs when an action will be taken on the selected <see cref="MediaViewModel"/>.
		/// </summary>
		/// <seealso cref="ExtensionType.Hold"/>
		public event Action HoldItems;

		/// <summary>
		/// Occurs when an action will be taken on the selected <see cref="MediaViewModel"/>.
		/// </summary>
		/// <seealso cref="ExtensionType.RemoveHold"/>
		public event Action RemoveHoldItems;

		/// <summary>
		/// Occurs when an action will be taken on the selected <see cref="MediaViewModel"/>.
		/// </summary>
		/// <seealso cref="ExtensionType.LongestCallItem"/>
		public event Action LongestWaitItems;

		/// <summary>
		/// Occurs when an action will be taken on the selected <see cref="MediaViewModel"/>.
		/// </summary>
		/// <seealso cref="ExtensionType.EndConversation"/>
		public event Action EndConversationItem;

		/// <seealso cref="ExtensionType.Retry"/>
		public event Action RetryItem;

		/// <seealso cref="ExtensionType.Complete"/>
		public event Action CompleteConversationItem;

		#endregion

		#region Properties

		/// <summary>
		/// Gets the <see cref="IRealtimeServer"/> to query against.
		/// </summary>
		public IRealtimeServer RealTimeServer
		{
			// Set only by the constructor. IsMediaOperationSupportedFor treats a null server as
			// supporting every operation, so a controller built with null hides no item for lack
			// of server support.
			get;
			private set;
		}

		/// <summary>
		/// Gets the <see cref="FolderContentViewModel"/> being observed.
		/// </summary>
		public FolderContentViewModel ObservingFolder
		{
			// Replaced only through ObserveFolderChanges, which moves the CollectionChanged and
			// PropertyChanged subscriptions from the previous folder to the new one before
			// refreshing the bar.
			get;
			private set;
		}

		/// <summary>
		/// Gets the <see cref="MediaViewModel"/> being observed.
		/// </summary>
		public MediaViewModel ObservingMedia
		{
			// Replaced only through ObserveMediaChanges, which moves the subscriptions on both the
			// view model and, when it raises change notifications, its underlying Model.
			get;
			private set;
		}

		/// <summary>
		/// Gets the collection of buttons that represent the enabled actions.
		/// </summary>
		public ObservableCollection<IContentAction> ObservingActions
		{
			// Holds the same collection instance as the view model's ActionBarRightContent, so
			// toggling Visible or Enabled here changes the items the bar displays. It stays null
			// until ObserveAndManage runs, and the Show, Hide, Enable and Disable helpers do
			// nothing while it is null.
			get;
			private set;
		}

		/// <summary>
		/// Gets a value indicating whether at least one item is selected.
		/// </summary>
		public bool HasSelection
		{
			get
			{
				// UpdateStates uses this as its gate: both observed objects must exist, the folder
				// must have content, and either SelectedMedia or a non-empty Selection must be
				// present. When it fails, every item is hidden and no branch runs.
				return this.ObservingMedia != null
					&& this.ObservingFolder != null
					&& this.ObservingFolder.Content.Count > 0
					&& (this.ObservingFolder.SelectedMedia != null || this.ObservingFolder.Selection.Count() > 0);
			}
		}

		/// <summary>
		/// Gets a value indicating whether multiple items are selected.
		/// </summary>
		/// <remarks>Requires the observed <see cref="IListFolderContent.Selection"/> property to be formed as a <see cref="IList{T}"/> collection.</remarks>
		public bool HasMultipleSelection
		{
			// True only when Selection holds two or more items. A folder that has SelectedMedia
			// but an empty Selection counts as a single selection, so the single-item rules apply.
			get { return this.ObservingFolder != null && this.ObservingFolder.Selection != null && this.ObservingFolder.Selection.Count() > 1; }
		}

		/// <summary>
		/// Gets a value indicating whether a repeating request was made that has not yet received a response from the server.
		/// </summary>
		public bool HasPendingServerAction
		{
			get
			{
				// Only items in Selection are checked, not ObservingMedia on its own. Any on an
				// empty selection gives false, so an empty selection never disables the bar.
				if (this.ObservingFolder != null)
				{
					return this.ObservingFolder.Selection.Any(item => item.IsPendingServerRequest);
				}

				return false;
			}
		}

		#endregion

		#region Constructors

		/// <summary>
		/// Initializes a new instance of the <see cref="MediaActionStateController"/> class.
		/// </summary>
		public MediaActionStateController(IRealtimeServer realtimeServer)
		{
			// Stored as given, including null. See RealTimeServer for what a null server means for
			// operation checks.
			this.RealTimeServer = realtimeServer;

			// Each key maps to path-geometry markup used as the item's GlyphData. Only keys listed
			// here become action bar items in CreateActionItems. Because a collection initializer
			// calls Add, listing the same key twice throws at construction. Keys are
			// LocalizedActionName structs, compared by both ActionName and LocalizedText.
			this.ActionItems = new Dictionary<LocalizedActionName, string>
							{
								{ SendActionKey,           "M1.3298071,7.2189996C0.069377362,19.047994 7.4314376,29.596084 17.920897,30.874561 24.282898,31.652145 30.344097,28.8344 34.495197,23.8722L29.635798,20.074174 50.076,11.822937 47.002998,33.650705 42.372799,30.032276C37.376598,36.205253 29.415598,39.746782 20.952198,38.714305 7.8871871,37.121934 -1.4150026,25.24077 0.17746729,12.17463 0.38840741,10.449265 0.78171724,8.7944074 1.3298071,7.2189996z M5.8582464,2.5479999L20.605509,17.294059C21.092606,17.780954,21.879002,17.780954,22.364698,17.294059L37.057301,2.6040888C37.3568,2.8020868,37.556,3.1406436,37.556,3.52723L37.556,14.406086 25.09638,19.438538 30.350246,23.544 8.2397605,23.544C7.125268,22.45281,6.1094647,21.235521,5.2540002,19.894234L5.2540002,3.52723C5.2540002,3.0988941,5.5014983,2.7304878,5.8582464,2.5479999z M7.5706955,0L35.406998,0C35.391399,0.26562262,35.283295,0.52868223,35.077492,0.73058462L22.214069,13.522098C21.783062,13.941394,21.102051,13.943894,20.693144,13.525998L7.8622609,0.7916193C7.6486374,0.57543421,7.5549455,0.28637409,7.5706955,0z" },
								{ TransferKey,             "F1M1332.17,1189.59L1349.06,1172.61 1349.06,1180.59C1382.85,1180.59 1385.5,1200.57 1385.5,1204.56 1378.21,1188.58 1349.06,1196.57 1349.06,1196.57L1349.06,1204.56 1332.17,1189.59z" },
								{ ForwardKey,              "F1M1332.17,1189.59L1349.06,1172.61 1349.06,1180.59C1382.85,1180.59 1385.5,1200.57 1385.5,1204.56 1378.21,1188.58 1349.06,1196.57 1349.06,1196.57L1349.06,1204.56 1332.17,1189.59z" },
								{ PickActionKey,           "M56.850046,5.4969997L60.220999,10.69225 25.209057,33.397 21.838,28.200282 21.839826,28.199097 14.341,16.636033 19.537599,13.267 27.036416,24.829411z M0,0L45.399,0 45.399,9.6670117 38.571999,14.094078 38.571999,6.8280005 6.8280001,6.8280005 6.8280001,38.572001 38.571999,38.572001 38.571999,27.987296 45.399,23.560133 45.399,45.398001 0,45.398001z" },
								{ PickAndReplyActionKey,   "M56.850046,5.4969997L60.220999,10.69225 25.209057,33.397 21.838,28.200282 21.839826,28.199097 14.341,16.636033 19.537599,13.267 27.036416,24.829411z M0,0L45.399,0 45.399,9.6670117 38.571999,14.094078 38.571999,6.8280005 6.8280001,6.8280005 6.8280001,38.572001 38.571999,38.572001 38.571999,27.987296 45.399,23.560133 45.399,45.398001 0,45.398001z" },
								{ ReplyActionKey,          "F1M1568.35,1934.42L1551.46,1917.44 1551.46,1925.43C1517.67,1925.43 1515.02,1945.4 1515.02,1949.39 1522.31,1933.42 1551.46,1941.4 1551.46,1941.4L1551.46,1949.39 1568.35,1934.42z" },
								{ ReplyAllKey,             "M12.595992,23.940117L12.595992,31.110001 27.031013,31.110001 27.031013,39.272 12.595992,39.272 12.595992,46.450108 6.2989954,40.820111 0,35.190113 6.2989954,29.570114z M18.391011,16.06996L18.417011,16.06996 28.358013,25.809975 39.432013,36.679985 50.508013,25.809975 60.448011,16.06996 60.539011,16.06996 60.539011,43.73 18.391011,43.73 18.391011,41.583012 29.336012,41.583012 29.336012,28.810013 18.391011,28.810013z M20.894986,12.849827L39.464006,12.849827 58.031992,12.849827 48.745989,22.164433 39.464006,31.478794 30.183006,22.164433z M11.346015,6.2199901L11.347015,6.2199901 14.530016,6.2199901 48.791025,6.2199901 48.791025,9.4029839 14.530016,9.4029839 14.530016,19.122305 11.346015,21.966433z M5.2010133,0L8.3830152,0 42.645021,0 42.645021,3.1839946 8.3830152,3.1839946 8.3830152,24.613152 5.2010133,27.455492 5.2010133,3.1839946z" },
								{ NoReplyActionKey,        "M6.8879995,25.111L6.8879995,42.444 60.665001,42.444 60.665001,25.111z M33.777451,0C52.432533,0 67.555,15.122666 67.555,33.777451 67.555,52.432831 52.432533,67.555 33.777451,67.555 15.122467,67.555 0,52.432831 0,33.777451 0,15.122666 15.122467,0 33.777451,0z" },
								{ JunkActionKey,           "M33.978,27.679999L33.978,58.098995 41.374,58.098995 41.374,27.679999z M14.841001,27.679999L14.841001,58.098995 22.237,58.098995 22.237,27.679999z M4.0320003,22.430001L52.183002,22.430001 52.183002,63.995998 4.0320003,63.995998z M15.974001,0L40.194999,0 40.194999,7.7200003 56.166999,7.7200003 56.166999,15.995 0,15.995 0,7.7200003 15.974001,7.7200003z" },
								{ DiscardActionKey,        "M33.978,27.679999L33.978,58.098995 41.374,58.098995 41.374,27.679999z M14.841001,27.679999L14.841001,58.098995 22.237,58.098995 22.237,27.679999z M4.0320003,22.430001L52.183002,22.430001 52.183002,63.995998 4.0320003,63.995998z M15.974001,0L40.194999,0 40.194999,7.7200003 56.166999,7.7200003 56.166999,15.995 0,15.995 0,7.7200003 15.974001,7.7200003z" },
								{ DeclineActionKey,        "F1M599.758,294.607L583.258,294.607 580.212,297.656 573.223,297.656 570.175,297.656 561.032,297.656 561.032,322.036 573.223,322.036 573.223,315.941 576.932,315.941 586.074,331.18 591.508,331.18 591.508,318.989 603.699,318.989 603.699,298.549 599.758,294.607z M600.652,315.941L588.462,315.941 588.462,328.132 587.8,328.132 578.657,312.894 573.223,312.894 573.223,300.702 581.473,300.702 584.52,297.656 598.497,297.656 600.652,299.811 600.652,315.941z" },
								{ HoldActionKey,           "M27.270001,0L44.310001,0 44.310001,48.643002 27.270001,48.643002z M0,0L17.040001,0 17.040001,48.643002 0,48.643002z" },
								{ RemoveHoldActionKey,     "F1M1188.2,1715.23L1169.93,1728.57 1151.66,1741.9 1151.66,1715.23 1151.66,1688.57 1169.93,1701.9 1188.2,1715.23z" },
								{ LongestWaitActionKey,    "M31.930779,31.763567C32.509285,31.774765,33.089905,31.952132,33.595253,32.308571L45.231865,42.046921C46.578053,42.996224 46.908852,44.880234 45.955757,46.231842 45.710861,46.579644 45.403763,46.858147 45.060066,47.060048L33.501553,56.738495C32.152363,57.691502 30.268377,57.362198 29.317984,56.013092 28.367291,54.669384 28.695389,52.785374 30.046978,51.833569L38.825714,44.479332 30.138277,37.210995C28.790588,36.260491 28.46369,34.377682 29.414183,33.032574 30.008303,32.187821 30.9666,31.744904 31.930779,31.763567z M47.539303,31.313561C48.118458,31.324696,48.699768,31.502245,49.205612,31.86015L60.761715,41.533459C61.106918,41.745659 61.414124,42.021763 61.658928,42.368065 62.609448,43.715683 62.281342,45.597203 60.933617,46.547715L49.299412,56.291321C47.950489,57.240532 46.067658,56.917729 45.11694,55.567414 44.167725,54.218399 44.491928,52.335575 45.843552,51.387665L54.527206,44.114087 45.747353,36.763806C44.400826,35.814595 44.071522,33.930375 45.020737,32.580159 45.614746,31.738711 46.574039,31.295002 47.539303,31.313561z M10.755474,0L47.492527,0C53.42107,3.9372514E-07,58.248005,4.8254484,58.248005,10.755219L58.248005,17.686228C58.257004,17.72793,58.266003,17.77343,58.266003,17.81773L58.266003,19.860733C58.266003,22.328139 56.25819,24.33984 53.789471,24.33984 51.320656,24.33984 49.31044,22.328139 49.31044,19.860733L49.31044,18.018231C49.297241,17.976632,49.29084,17.929631,49.29084,17.88283L49.29084,13.688823C49.29084,11.14712,47.221729,9.0794853,44.680008,9.0794853L13.569194,9.0794853C11.028876,9.0794853,8.9585619,11.14712,8.9585619,13.688823L8.9585619,45.037777C8.9585619,47.579579,11.028876,49.647183,13.569194,49.647183L18.397327,49.641884C20.901245,49.641884 22.937658,51.677189 22.937658,54.177193 22.937658,56.682396 20.901245,58.716198 18.397327,58.716198L16.482014,58.716198 10.755474,58.728001C4.8257132,58.728001,3.0380992E-08,53.903691,0,47.975281L0,10.755219C3.0380992E-08,4.8254484,4.8257132,3.9372514E-07,10.755474,0z" },
								{ RerouteActionKey,        "F1M1350.51,1910.79C1339.79,1910.79,1330.8,1918.3,1328.49,1928.33L1319.8,1928.23 1331.56,1947.22 1343.76,1928.52 1335.7,1928.42C1337.8,1922.21 1343.61,1917.71 1350.51,1917.71 1359.17,1917.71 1366.22,1924.76 1366.22,1933.41 1366.22,1942.08 1359.17,1949.12 1350.51,1949.12 1347.31,1949.12 1344.34,1948.15 1341.85,1946.5L1338.07,1952.29C1341.64,1954.66 1345.92,1956.04 1350.51,1956.04 1362.99,1956.04 1373.14,1945.89 1373.14,1933.41 1373.14,1920.94 1362.99,1910.79 1350.51,1910.79z" },
								{ EndConversationActionKey,"F1 M 16.2013,39.582L 15.4175,39.4096L 14.8094,38.9315L 14.4029,38.2193L 14.25,37.364L 14.25,34.9055C 14.25,33.184 14.6023,31.6057 15.3069,30.1704C 16.0116,28.7352 16.9698,27.4788 18.1818,26.4013C 19.3937,25.3237 20.8095,24.4424 22.429,23.7573C 24.0486,23.0722 25.7732,22.6277 27.6031,22.4239L 31.304,22.0792L 34.9918,21.8256L 39.109,21.715L 42.966,21.8451L 46.101,22.0987L 48.9628,22.489C 50.7276,22.7318 52.3883,23.199 53.945,23.8906C 55.5017,24.5822 56.8567,25.4625 58.0101,26.5313C 59.1635,27.6002 60.0752,28.8468 60.7451,30.2712C 61.4151,31.6956 61.75,33.2599 61.75,34.964L 61.75,37.4486L 61.5874,38.2681L 61.1386,38.9511L 60.4785,39.4096L 59.6752,39.582L 51.8897,39.582L 51.0994,39.4096L 50.4588,38.9413L 50.0327,38.2584L 49.8799,37.4226L 49.8799,32.1217L 49.7075,31.1656L 49.2295,30.3818L 48.5075,29.8452C 48.23,29.7108 47.9286,29.6436 47.6034,29.6436L 28.7413,29.6436C 28.4161,29.6436 28.0974,29.7108 27.7852,29.8452L 26.9722,30.3818L 26.4128,31.1851C 26.2697,31.4973 26.1982,31.8225 26.1982,32.1607L 26.1982,37.364L 26.0356,38.2193L 25.5803,38.9315L 24.9104,39.4096L 24.1038,39.582L 16.2013,39.582 Z M 34.8333,41.1667L 41.1666,41.1667L 41.1667,52.6458L 45.9167,47.8958L 45.9167,54.2292L 38,62.5417L 30.0833,54.2292L 30.0833,47.8958L 34.8333,52.6458L 34.8333,41.1667 Z " },
								{ RetryActionKey,          "F1M195.899,526.12L185.857,507.959C185.627,507.433,185.273,507.441,185.068,507.978L176.012,526.838C175.808,527.375,176.077,527.644,176.611,527.436L181.331,525.605C181.81,525.42,182.326,525.774,182.326,526.286L182.326,531.838C182.318,536.448,178.59,540.186,173.975,540.192L147.715,540.192C143.102,540.186,139.368,536.448,139.359,531.838L139.359,502.374C139.368,497.767,143.102,494.034,147.715,494.02L178.054,494.02C178.71,494.02 179.304,494.386 179.704,494.907 181.016,496.617 183.079,497.721 185.402,497.721 189.369,497.721 192.587,494.504 192.587,490.537 192.587,486.569 189.369,483.353 185.402,483.353 183.188,483.353 181.214,484.357 179.898,485.931 179.459,486.457 178.855,486.863 178.17,486.863L147.715,486.863C139.145,486.863,132.197,493.808,132.197,502.374L132.197,531.838C132.197,540.405,139.145,547.352,147.715,547.352L173.975,547.352C182.511,547.352,189.432,540.459,189.49,531.938L189.488,531.838 189.486,531.836 189.486,526.378C189.486,525.838,189.995,525.442,190.519,525.578L195.307,526.815C195.865,526.955,196.132,526.644,195.899,526.12z" },
								{ CompleteActionKey,       "M262.15521,0L285.30499,31.972985 74.63865,191.5 51.475247,159.54538 51.493207,159.5316 0,88.366782 31.276521,64.698332 82.760751,135.84048z" }
							};
		}

		#endregion

		#region Methods

		/// <summary>
		/// Removes the handler before adding it, so repeated calls leave a single subscription
		/// instead of stacking handlers that would run UpdateStates several times per change. Until
		/// this is called, employee state changes do not refresh the bar.
		/// </summary>
		public void AttachEmployeeAssistantPropertyChanged()
		{
			Extension.Instance.EmployeeAssistant.PropertyChanged -= this.EmployeeAssistant_PropertyChanged;
			Extension.Instance.EmployeeAssistant.PropertyChanged += this.EmployeeAssistant_PropertyChanged;
		}

		/// <summary>
		/// Sets the call conversation window's own buttons on the given model, separately from the
		/// action bar items. The silent-monitoring check reads ObservingMedia, not the model passed
		/// in, so the two should normally be the same object.
		/// </summary>
		public void UpdateCallConversationViewModelStates(MediaViewModel model)
		{
			
			// Computed once and used only for the RemoveHold button below. An SFB call without a
			// HoldInitiator detail gives false here, which hides RemoveHold.
			bool isHoldInitiatedByCurrentAgent = CheckIsHoldInitiatedByCurrentAgent(model.Model);

			// Hold and Hangup need an answered call. RemoveHold needs a held call put on hold by
			// one of the current agent's identities. Hold and RemoveHold are also suppressed
			// during silent monitoring, and Hangup is suppressed while a merge is in progress.
			model.ShowCallConversationButton(HoldActionKey.ActionName, model.Model.MediaState == MediaMetaState.Answered && !IsItSilentMonitoringConversation());
			model.ShowCallConversationButton(EndConversationActionKey.ActionName, model.Model.MediaState == MediaMetaState.Answered && !model.IsMergeGoingOn);
			model.ShowCallConversationButton(ActionName.RemoveHold, model.Model.MediaState == MediaMetaState.Hold && isHoldInitiatedByCurrentAgent && !IsItSilentMonitoringConversation());
			// On SFB calls, invite and dial pad are shown or hidden for the whole folder at once.
			// If any SFB item in the folder, or this model, is Native, all of them hide the
			// buttons. Example: two SFB items, one with Native true, gives
			// ShowInviteAndDialPadButton(false) on both.
			if (model.Model.MediaServerType == NodeTypes.SFBMediaServer)
			{
				if (this.ObservingFolder != null && this.ObservingFolder.Content != null)
				{
					bool isAnyNative = ObservingFolder.Content.Any(x => x.Model.MediaServerType == NodeTypes.SFBMediaServer && x.Model.Native == true);
					// The model itself is included even when it is not part of Content, so a
					// native call outside the folder still hides the buttons on every SFB item in
					// the folder.
					isAnyNative = isAnyNative || model.Model.Native == true;

					ObservingFolder.Content.Where(x => x.Model.MediaServerType == NodeTypes.SFBMediaServer).ForEach(mod => mod.ShowInviteAndDialPadButton(!isAnyNative));

					model.ShowInviteAndDialPadButton(!isAnyNative);
				}
			}
		}

		/// <summary>
		/// Builds a fresh collection with one ActionBarItem per ActionItems entry, taking the title
		/// from the localized text and the glyph from the dictionary value. Every item shares the
		/// same callback, DoMediaAction, which dispatches on the clicked item's Key.
		/// </summary>
		internal ObservableCollection<IContentAction> CreateActionItems()
		{
			// Create and wire each action.
			return new ObservableCollection<IContentAction>(
				ActionItems.Select(item => new ActionBarItem(item.Key.ActionName)
													{
														Title = item.Key.LocalizedText,
														GlyphData = item.Value,
														Action = new Action<IContentAction>(this.DoMediaAction)
													}));
		}

		/// <summary>
		/// Assigns the attached <see cref="MediaViewModel"/> instance to listen for any changes of media states.
		/// </summary>
		/// <param name="viewModel">The view model.</param>
		internal void ObserveAndManage(MultimediaViewModel viewModel)
		{
			// A null view model leaves every event, subscription and ObservingActions untouched.
			if (viewModel != null)
			{
				// Handlers are added with +=, so calling this twice with the same view model
				// subscribes twice, and each click then raises the view model's handler twice.
				this.TransferItem += viewModel.OnTransferItem;
				this.SendForwardItem += viewModel.OnSendForwardItem;
				this.ForwardItem += viewModel.OnForwardItem;
				this.PickItem += viewModel.OnPickItem;
				this.PickAndReplyItem += viewModel.OnPickAndReplyItem;
				this.ReplyItem += viewModel.OnReplyItem;
				this.ReplyAll += viewModel.OnReplyAll;
				this.SendItem += viewModel.OnSendItem;
				this.NoReplyItems += viewModel.OnNoReplyItems;
				this.DeclineItems += viewModel.OnDeclineItems;
				this.JunkItems += viewModel.OnJunkItems;
				this.DiscardDraftItems += viewModel.OnDiscardDraftItems;
				this.HoldItems += viewModel.OnHoldItems;
				this.RemoveHoldItems += viewModel.OnRemoveHoldItems;
				this.LongestWaitItems += viewModel.OnLongestItems;
				this.EndConversationItem += viewModel.OnEndConversationItem;
				this.RerouteItems += viewModel.OnRerouteItems;
				this.RetryItem += viewModel.OnRetryItem;
				// Complete and Hangup both reach the view model's OnEndConversationItem; only the
				// bar item and its visibility rule differ.
				this.CompleteConversationItem += viewModel.OnEndConversationItem;
				viewModel.PropertyChanged += this.OnViewModelPropertyChanged;
				// Must be assigned before the two Observe calls below, because each of them calls
				// UpdateStates, and the show and enable helpers skip their work while
				// ObservingActions is null.
				this.ObservingActions = viewModel.ActionBarRightContent;

				// Folder first, then media: each call runs UpdateStates, and HasSelection needs
				// both values. The closing UpdateStates call repeats the refresh once both are in
				// place.
				this.ObserveFolderChanges(viewModel.CurrentFolder);
				this.ObserveMediaChanges(viewModel.CurrentMedia);
				this.UpdateStates();
			}
		}

		/// <summary>
		/// Employee state, the work-timer flag and the do-not-disturb ID change whether Pick and
		/// PickAndReply are enabled and whether ACD items tied to the work timer are shown, so each
		/// of them triggers a full refresh.
		/// </summary>
		private void EmployeeAssistant_PropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			if (e.PropertyName == "EmployeeState" || e.PropertyName == "HasAgentOnWorkTimer")
			{
				this.UpdateStates();
			}

			if (e.PropertyName == "IsDNDIDSet")
			{
				this.UpdateStates();
			}
		}

		/// <summary>
		/// Returns true only when ObservingMedia's conversation carries an OutboundCallType detail
		/// and a SupervisorID detail equal to the current employee's ID, and the call type names a
		/// SilentMonitorLevel other than Normal. Any exception, such as no media, a failed cast or
		/// a missing SupervisorID, is swallowed and yields false.
		/// </summary>
		private bool IsItSilentMonitoringConversation()
		{
			bool res = false;
			try
			{
				// Both casts must succeed: the model must be a pFAcdRecord whose Source is a
				// Conversation. Otherwise the cast throws, the catch below absorbs it, and the
				// result stays false.
				IDictionary<string, MatchedPair<string>> details = ((Conversation)((pFAcdRecord)this.ObservingMedia.Model).Source).SupplementalDetails;
				// Details are matched on Value.First, case-insensitively, not on the dictionary
				// key. Example: a detail whose first value is "outboundcalltype" matches.
				var outboundCallTypeDetail = details.FirstOrDefault(det => det.Value.First.ToLower().Equals("OutboundCallType".ToLower()));
				var supervisorIDDetail = details.FirstOrDefault(det => det.Value.First.ToLower().Equals("SupervisorID".ToLower()));
				// FirstOrDefault on a KeyValuePair sequence returns the default pair when nothing
				// matches, so comparing against default is how absence is detected.
				if (!outboundCallTypeDetail.Equals(default(KeyValuePair<string, MatchedPair<string>>)))
				{
					// Without a SupervisorID detail, supervisorIDDetail is the default pair with a
					// null Value, so this line throws and the method returns false.
					string supervisorId = supervisorIDDetail.Value.Second;
					Guid agentId = Extension.Instance.EmployeeAssistant.Employee.ID;
					SilentMonitorLevel silentMonitorLevel;
					// The supervisor ID is compared ordinally with the lower-case hyphenated form
					// Guid.ToString() produces. Enum.IsDefined with a string accepts only an exact
					// member name, so a numeric or differently cased value fails before TryParse.
					// Example: "Normal" parses but is excluded by the last test.
					if (supervisorId.Equals(agentId.ToString()) && 
						Enum.IsDefined(typeof(SilentMonitorLevel), outboundCallTypeDetail.Value.Second) && 
						Enum.TryParse(outboundCallTypeDetail.Value.Second, out silentMonitorLevel) &&
						silentMonitorLevel != SilentMonitorLevel.Normal
						)
					{
						res = true;
					}
				}
			}
			catch
			{
			}
			return res;
		}
		/// <summary>
		/// Applies permission and context rules to one item. It makes the item visible first and
		/// then sets Enabled only for Transfer, Pick, PickAndReply and Junk; Forward and any other
		/// key become visible with Enabled unchanged. Nothing happens at all while the employee
		/// assistant is null.
		/// </summary>
		private void EnabledDisable(IContentAction item)
		{
			if (Extension.Instance.EmployeeAssistant != null)
			{
				// Visibility is set before the switch so the Transfer case can hide the item again
				// while the other cases leave it shown.
				item.Visible = true;
				// The shared principal is prepared per check: each case writes the "operation"
				// authorization parameter and only then calls CheckAccess, so the parameter must
				// be written first or the previous case's operation would be checked.
				var principal = Authentication.Instance.CurrentPrincipal;

				switch (item.Key)
				{
					case ActionName.Forward:
						break;

					case ActionName.Transfer:
						principal.AuthorizationParameters["operation"] = "uuid://OPERATION/maytransfercontacts";
						item.Enabled = principal.CheckAccess(new RuleParameters(true, false, false, false));
						if (this.ObservingMedia != null)
						{
							// Transfer stays permission-enabled but is hidden for a held voice
							// call, an SFB conference, a native SFB call, or an SFB call the agent
							// is silently monitoring.
							if((this.ObservingMedia.Model.MediaType == SystemMediaType.Voice && this.ObservingMedia.Model.MediaState == MediaMetaState.Hold)
								|| (this.ObservingMedia.Model.MediaServerType == NodeTypes.SFBMediaServer && this.ObservingMedia.IsConference)
								|| (this.ObservingMedia.Model.MediaServerType == NodeTypes.SFBMediaServer && (this.ObservingMedia.Model.Native || (IsItSilentMonitoringConversation()))))
							{
								item.Visible = false;
							}

						}
						// Mirrors the bar result into the call conversation window: its transfer
						// button is shown only when the bar item is both enabled and visible.
						if (this.ObservingMedia != null && item.Enabled && item.Visible)
						{
							this.ObservingMedia.ShowCallConversationButton(ActionName.Transfer, true);
						}
						else if (this.ObservingMedia != null && !(item.Visible && item.Enabled))
						{
							this.ObservingMedia.ShowCallConversationButton(ActionName.Transfer, false);
						}
						break;

					case ActionName.Pick:
						principal.AuthorizationParameters["operation"] = "uuid://OPERATION/maypickandreplycontacts";
						// Do-not-disturb, whether by state or by a set DND ID, disables Pick
						// whatever the permission says. The && short-circuits, so CheckAccess is
						// skipped in that case.
						item.Enabled = Extension.Instance.EmployeeAssistant.EmployeeState != SystemAgentState.DoNotDisturb && !Extension.Instance.EmployeeAssistant.IsDNDIDSet
									   && principal.CheckAccess(new RuleParameters(true, false, false, false));
						break;

					case ActionName.PickAndReply:
						principal.AuthorizationParameters["operation"] = "uuid://OPERATION/maypickandreplycontacts";
						// Same as Pick, and additionally needs an observed non-voice item, so
						// voice calls can never be picked and replied to from the bar.
						item.Enabled = Extension.Instance.EmployeeAssistant.EmployeeState != SystemAgentState.DoNotDisturb && this.ObservingMedia != null
									   && this.ObservingMedia.Model.MediaType != SystemMediaType.Voice && !Extension.Instance.EmployeeAssistant.IsDNDIDSet
									   && principal.CheckAccess(new RuleParameters(true, false, false, false));
						break;

					case ActionName.Junk:
						principal.AuthorizationParameters["operation"] = "uuid://OPERATION/mayjunkcontacts";
						item.Enabled = principal.CheckAccess(new RuleParameters(true, false, false, false));
						break;
				}
			}
		}

		private static bool IsActiveNonAcd(AcdConversation acdConversation)
		{
			return acdConversation.ConversationState == ConversationState.Active && acdConversation.ConversationType == ConversationType.Simple;
		}
		/// <summary>
		/// Starts from every item hidden and enabled; only items passed through EnabledDisable
		/// become visible. With a single selection, Transfer, Pick and PickAndReply are candidates,
		/// plus Junk and NoReply when any selected item is email, chat or SMS. With several
		/// selected, only Junk and NoReply can appear, and only when all are email or SMS and none
		/// is on hold.
		/// </summary>
		private void UpdateIVQStates()
		{
			this.HideAllItems();
			this.EnableAllItems();
			if (!this.HasMultipleSelection)
			{
				//// Enabled
				if (this.ObservingActions != null)
				{
					this.ObservingActions.Where(
						item => item.Key == TransferKey.ActionName ||
								item.Key == PickActionKey.ActionName ||
								item.Key == PickAndReplyActionKey.ActionName ||
								(item.Key == JunkActionKey.ActionName && this.AreAnyEmailSMSOrOpenMedia()) ||
								(item.Key == NoReplyActionKey.ActionName && this.AreAnyEmailSMSOrOpenMedia()))
							.ToList()
							.ForEach(this.EnabledDisable);
				}
			}
			else
			{
				if (this.ObservingActions != null && this.AreAllNotHoldAndEmailSmsMediaType())
				{
					this.ObservingActions.Where(item => item.Key == ActionName.Junk || item.Key == ActionName.NoReply)
						.ToList()
						.ForEach(this.EnabledDisable);
				}
			}

			// Items chosen above stay visible but are disabled until no selected item awaits a
			// server response.
			if (this.HasPendingServerAction)
			{
				this.DisableAllItems();
			}
		}
		/// <summary>
		/// Takes a snapshot of AgentStates and matches on agent ID. It returns true only for
		/// exactly one match in WorkTimer, so zero or duplicate matches give false. Any exception
		/// also gives false, so a failure never hides items that depend on this test.
		/// </summary>
		private static bool IsAgentInWorkTimer(Guid agentId)
		{
			try
			{
				var agents = Extension.Instance.EmployeeAssistant.AgentStates.ToSafeList()
											.Where(x => x.AgentId == agentId).ToList();
				return agents.Count() == 1 && agents[0].CurrentState == CurrentState.WorkTimer;
			}
			catch
			{
				return false;
			}
		}
		/// <summary>
		/// Defaults to true. It gives false only when a detail whose first value is exactly
		/// "AllowRemoveHoldHangup" has a second value equal to "false", ignoring case. The cast to
		/// Conversation sits outside the try, so a non-Conversation source throws to the caller.
		/// </summary>
		private bool CheckAllowRemoveHoldHangup(IMediaMetadata model)
		{
			IDictionary<string, MatchedPair<string>> details = ((Conversation)model.Source).SupplementalDetails;

			bool executeRemoveHoldLogic = true;
			if (details != null)
			{
				if (details.Any(detail => detail.Value.First == "AllowRemoveHoldHangup"))
				{
					try
					{
						// A null second value throws here; the catch logs it and the result stays
						// true.
						if (details.FirstOrDefault(detail => detail.Value.First == "AllowRemoveHoldHangup").Value.Second.ToLower().Equals("false"))
						{
							executeRemoveHoldLogic = false;
						}
					}
					catch (Exception ex)
					{
						Logger.Log(this, ex);
					}
				}
			}
			return executeRemoveHoldLogic;
		}
		/// <summary>
		/// With a HoldInitiator detail, the result is true when any of the employee assistant's
		/// agents has a Reporting value equal to the detail's value, ignoring case. Without the
		/// detail, non-SFB calls count as initiated by the current agent and SFB calls do not.
		/// Example: an SFB call with no HoldInitiator gives false.
		/// </summary>
		private bool CheckIsHoldInitiatedByCurrentAgent(IMediaMetadata model)
		{
			IDictionary<string, MatchedPair<string>> details = ((Conversation)model.Source).SupplementalDetails;

			bool isHoldInitiatedByCurrentAgent = false;
			if (details != null && details.Any(detail => detail.Value.First == "HoldInitiator"))
			{
				try
				{
					var holdInitiatorDetail = details.FirstOrDefault(detail => detail.Value.First == "HoldInitiator");
					// The match runs through Agents.Query; any exception it raises is logged and
					// leaves the result false.
					if (Extension.Instance.EmployeeAssistant.Agents.Query(agents =>
								agents.Any(agent => string.Equals(agent.Reporting, holdInitiatorDetail.Value.Second, StringComparison.InvariantCultureIgnoreCase))))
					{
						isHoldInitiatedByCurrentAgent = true;
					}
				}
				catch (Exception ex)
				{
					Logger.Log(this, ex);
				}
			}
			else if (model.MediaServerType != NodeTypes.SFBMediaServer)
			{
				isHoldInitiatedByCurrentAgent = true;
			}
			return isHoldInitiatedByCurrentAgent;
		}

		/// <summary>
		/// Requires both the SFB node type and a SIPMediaServer whose ServerType is
		/// SkypeForBusiness. Any exception, such as a null MediaServer, quietly yields false.
		/// UpdateACDStates uses this to keep Reply hidden on such servers.
		/// </summary>
		private bool IsSkypeForBusinessMediaServer(MediaViewModel mediaViewModel)
		{
			try
			{
				if (mediaViewModel.MediaServer.MediaServerType == NodeTypes.SFBMediaServer)
				{
					SIPMediaServer sipmediaServer = mediaViewModel.MediaServer as SIPMediaServer;
					if (sipmediaServer != null && sipmediaServer.ServerType == PbxType.SkypeForBusiness)
					{
						return true;
					}
				}
			}
			catch { } //do not put logs here

			return false;
		}
		/// <summary>
		/// Every selected item's Source is cast to AcdConversation, so this branch assumes an ACD
		/// folder holds only ACD conversations; a different source throws. Ended conversations
		/// empty the bar. Otherwise items start enabled and hidden, the call window is refreshed,
		/// and each action is shown by its own media-state rule.
		/// </summary>
		private void UpdateACDStates()
		{
			// Hide all actions if the acd call is disconnected or transferred
			if (((AcdConversation)ObservingMedia.Model.Source).ConversationState == ConversationState.Ended)
			{
				// Returns before any reset, so Enabled flags keep their previous values while
				// every item is hidden; the transfer window is closed and the call window disposed
				// as well.
				this.HideAllItems();
				this.ObservingMedia.HideCallConversationTransferWindow();
				this.ObservingMedia.DisposeWindowCallConversationWindow();
				return;
			}

			// Employee might have two media items, first being in hold, Hide all actions when 1st media is disconnected or transferred
			if (ObservingFolder.Selection.Any(s => ((AcdConversation)s.Model.Source).ConversationState == ConversationState.Ended))
			{
				// Unlike the branch above, the call conversation window is left as it is here.
				this.HideAllItems();
				return;
			}

			// Enable all at the start of each update.
			this.EnableAllItems();
			this.HideAllItems();
			// Called before the validity check so the call window's buttons match the media state
			// even when the bar stays empty.
			UpdateCallConversationViewModelStates(ObservingMedia);

			// AreAllValidACDStates also returns false for an empty selection, so no item is shown
			// in that case.
			if (!this.AreAllValidACDStates()) // Hold or Answered
			{
				return;
			}

			// Runs on every qualifying update, not only when the media changes.
			this.ObservingMedia.ReCreateCallConversationWindow();


			bool executeRemoveHoldLogic = CheckAllowRemoveHoldHangup(this.ObservingMedia.Model);
			bool isHoldInitiatedByCurrentAgent = CheckIsHoldInitiatedByCurrentAgent(this.ObservingMedia.Model);

			// CheckAllowRemoveHoldHangup's result is recorded here alongside the hold initiator,
			// the Native flag and the conversation ID.
			Logger.Log(this, Level.Information, "AllowRemoveHoldHangup [{0}], IsHoldInitiatedByCurrentAgent [{1}], Native [{2}], ConversationId [{3}]", executeRemoveHoldLogic, isHoldInitiatedByCurrentAgent, this.ObservingMedia.Model.Native, this.ObservingMedia.Model.ConversationId);
			//// Single action
			if (!this.HasMultipleSelection && this.ObservingMedia != null)
			{
				// Transfer goes through EnabledDisable only for non-alerting media whose agent is
				// not in work time, so the permission check and the hiding rules for SFB and held
				// voice apply.
				if (this.ObservingMedia.Model.MediaState != MediaMetaState.Alerting)
				{
					//Transfer is an action for which we don't have a menu item for current media yet. 
					//We do it here to cover the change of menu items when the selected media is changed. ex. open a draft and then click on another media. It needs to go back to the draft menu.
					if (!IsAgentInWorkTimer(((AcdConversation)this.ObservingMedia.Model.Source).AgentId))
					{
						this.ObservingActions.Where(item => item.Key == TransferKey.ActionName).ToList().ForEach(x => this.EnabledDisable(x)); //It allows agent to transfer from conversation.
					}
				}

				// Reply needs alerting media, ReplyLater support on the real-time server, and a
				// server that is not Skype for Business.
				this.ShowItem(ReplyActionKey.ActionName, this.ObservingMedia.Model.MediaState == MediaMetaState.Alerting && this.IsMediaOperationSupportedFor(CommandType.ReplyLater, this.ObservingMedia) && !this.IsSkypeForBusinessMediaServer(this.ObservingMedia));
				// ReplyAll is shown for alerting email only, so an alerting email offers both
				// Reply and ReplyAll.
				this.ShowItem(ReplyAllKey.ActionName, this.ObservingMedia.Model.MediaState == MediaMetaState.Alerting && this.ObservingMedia.Model.MediaType == SystemMediaType.Email);
				// Hold needs answered media, server support for Hold, no work timer for the
				// conversation's agent, and no silent monitoring.
				this.ShowItem(HoldActionKey.ActionName, this.ObservingMedia.Model.MediaState == MediaMetaState.Answered && this.IsMediaOperationSupportedFor(CommandType.Hold, this.ObservingMedia) && !IsAgentInWorkTimer(((AcdConversation)this.ObservingMedia.Model.Source).AgentId) && !IsItSilentMonitoringConversation());
				// Hangup applies only to answered voice calls with no merge in progress,
				// Disconnect support and no work timer.
				this.ShowItem(EndConversationActionKey.ActionName, this.ObservingMedia.Model.MediaState == MediaMetaState.Answered && this.ObservingMedia.Model.MediaType == SystemMediaType.Voice && !this.ObservingMedia.IsMergeGoingOn && IsMediaOperationSupportedFor(CommandType.Disconnect, this.ObservingMedia) && !IsAgentInWorkTimer(((AcdConversation)this.ObservingMedia.Model.Source).AgentId));
				// Send is shown for answered email only.
				this.ShowItem(SendActionKey.ActionName, this.ObservingMedia.Model.MediaType == SystemMediaType.Email && this.ObservingMedia.Model.MediaState == MediaMetaState.Answered);
				// Decline needs every selected item to be neither answered nor on hold, and at
				// least one to be non-voice or on an SFB server. Example: a single alerting voice
				// call on another server type keeps Decline hidden.
				this.ShowItem(DeclineActionKey.ActionName, AreAllNotHoldAndNotActive() && AreSelectedItemsMultimediaORSIP());
				
				// Complete mirrors Hangup for answered chat, using the same Disconnect support and
				// work-timer tests.
				this.ShowItem(CompleteActionKey.ActionName, this.ObservingMedia.Model.MediaState == MediaMetaState.Answered && this.ObservingMedia.Model.MediaType == SystemMediaType.Chat && IsMediaOperationSupportedFor(CommandType.Disconnect, this.ObservingMedia) && !IsAgentInWorkTimer(((AcdConversation)this.ObservingMedia.Model.Source).AgentId));
			}

			// Applies to single and multiple selections alike. Every selected item must be on
			// hold, while server support, hold initiator and silent monitoring are judged from
			// ObservingMedia alone.
			this.ShowItem(RemoveHoldActionKey.ActionName, this.AreAllHold() && IsMediaOperationSupportedFor(CommandType.RetrieveHeld, this.ObservingMedia) && isHoldInitiatedByCurrentAgent && !IsItSilentMonitoringConversation()); // Hide it in silent monitoring conv.

			// Junk goes through EnabledDisable so its permission check decides Enabled; it is a
			// candidate only when every selected item is email or SMS and none is on hold.
			if (this.ObservingActions != null && this.AreAllNotHoldAndEmailSmsMediaType())
			{
				this.ObservingActions.Where(item => item.Key == ActionName.Junk).ToList().ForEach(this.EnabledDisable);
			}

			this.ShowItem(ActionName.NoReply, this.AreAllNotHoldAndEmailSmsMediaType());
			// LongestWait is offered only for a single SMS or Longevity item that is answered or
			// on hold.
			this.ShowItem(ActionName.LongestWait, this.AreAnyLongWaitItemAvailable());
			if (this.HasPendingServerAction)
			{
				// Disabling runs last so it overrides every enable above while keeping visibility
				// as computed.
				this.DisableAllItems();
			}
		}

		/// <summary>
		/// Serves search folders. Single selection judges ObservingMedia by media type, state,
		/// category, failed-route reason and folder name, which is compared with localized resource
		/// strings. Forward and Send below follow the same pattern: Forward needs a non-draft
		/// email, SMS or Longevity item outside the listed work categories whose failure is not
		/// RouteAvailableForAgent; Send covers drafts, the Assigned category and submitted items.
		/// Multiple selection requires every selected item to satisfy each rule.
		/// </summary>
		private void UpdateArchiveStates()
		{
			this.EnableAllItems();
			this.HideAllItems();
			if (this.ObservingMedia != null && !this.HasMultipleSelection)
			{
				//// Single item action
				this.ShowItem(ActionName.Reroute, this.ObservingMedia.Model.MediaType == SystemMediaType.Email && this.ObservingFolder.Name == Resources.Failed
											 && this.ObservingMedia.Model.MediaState != MediaMetaState.DraftProcessing
											 && !this.ObservingMedia.Model.FailedRouteReason.Equals(SearchResultsConversationWrapper.GetFailedRouteReasonString(FailedRouteReason.RouteAvailableForAgent))
											 && !this.ObservingMedia.Model.FailedRouteReason.Equals(SearchResultsConversationWrapper.GetFailedRouteReasonString(FailedRouteReason.ArchivedByPolicy)));
				// Retry is shown exactly when the failure reason is RouteAvailableForAgent and the
				// item has not been submitted, which is the case Reroute excludes.
				this.ShowItem(ActionName.Retry, this.ObservingMedia.Model.FailedRouteReason.Equals(SearchResultsConversationWrapper.GetFailedRouteReasonString(FailedRouteReason.RouteAvailableForAgent))
											&& this.ObservingMedia.Model.MediaState != MediaMetaState.Submitted);

				// Make sure, only failed ones don't have Junk menu item.
				if ((this.ObservingMedia.Model.MediaType == SystemMediaType.Email || this.ObservingMedia.Model.MediaType == SystemMediaType.SMS
					 || this.ObservingMedia.Model.MediaType == SystemMediaType.Longevity) &&
					((this.ObservingFolder.Name == Resources.Failed || this.ObservingFolder.Name == Resources.BounceDetectedFolder)
					 && (this.ObservingMedia.Model.MediaState != MediaMetaState.DraftProcessing
						  && !this.ObservingMedia.Model.FailedRouteReason.Equals(
							  SearchResultsConversationWrapper.GetFailedRouteReasonString(FailedRouteReason.RouteAvailableForAgent)))) || (
							  this.ObservingMedia.Model.Category == FolderNames.Assigned.ToString() &&
							  this.ObservingMedia.Model.MediaState != MediaMetaState.Hold))
				{
					// The condition groups as (text-type media in the Failed or bounce folder, not
					// a draft, not RouteAvailableForAgent) or (Assigned category and not on hold).
					// The second alternative alone is enough, whatever the media type or folder.
					this.ObservingActions.Where(item => item.Key == ActionName.Junk).ToList().ForEach(this.EnabledDisable);
				}

				// Because && binds tighter than ||, this reads as (email, SMS or Longevity in
				// DraftProcessing) or a Draft or TransferDraft category; an item in either
				// category shows Discard whatever its media type.
				this.ShowItem(ActionName.DiscardDraft,
							(this.ObservingMedia.Model.MediaType == SystemMediaType.Email
							 || this.ObservingMedia.Model.MediaType == SystemMediaType.SMS
							 || this.ObservingMedia.Model.MediaType == SystemMediaType.Longevity)
							&& this.ObservingMedia.Model.MediaState == MediaMetaState.DraftProcessing ||
							(this.ObservingMedia.Model.Category == FolderNames.Draft.ToString() || this.ObservingMedia.Model.Category == FolderNames.TransferDraft.ToString()));

				// When email doesn't fail, forward is available
				this.ShowItem(ActionName.Forward, (this.ObservingMedia.Model.MediaType == SystemMediaType.Email
												       || this.ObservingMedia.Model.MediaType == SystemMediaType.SMS
												       || this.ObservingMedia.Model.MediaType == SystemMediaType.Longevity)
										         && this.ObservingMedia.Model.MediaState != MediaMetaState.DraftProcessing
										         && this.ObservingMedia.Model.Category != FolderNames.Inquiry.ToString()
										       	 && this.ObservingMedia.Model.Category != FolderNames.My.ToString()
										       	 && this.ObservingMedia.Model.Category != FolderNames.Draft.ToString()
										       	 && this.ObservingMedia.Model.Category != FolderNames.TransferDraft.ToString()
										       	 && this.ObservingMedia.Model.Category != FolderNames.Assigned.ToString()
										       	 && this.ObservingMedia.Model.Category != FolderNames.TeamInquiry.ToString()
										       	 && this.ObservingMedia.Model.Category != FolderNames.Instances.ToString() &&
										       	!this.ObservingMedia.Model.FailedRouteReason.Equals(
										       		SearchResultsConversationWrapper.GetFailedRouteReasonString(FailedRouteReason.RouteAvailableForAgent)));
				
				// When email fails, it should send and reroute. Otherwise, forward and reply.
				this.ShowItem(ActionName.Send, (this.ObservingMedia.Model.MediaType == SystemMediaType.Email
												 || this.ObservingMedia.Model.MediaType == SystemMediaType.SMS
												 || this.ObservingMedia.Model.MediaType == SystemMediaType.Longevity) &&
												 (this.ObservingMedia.Model.MediaState == MediaMetaState.DraftProcessing
												|| this.ObservingMedia.Model.Category == FolderNames.Draft.ToString()
												|| this.ObservingMedia.Model.Category == FolderNames.TransferDraft.ToString()
												|| this.ObservingMedia.Model.Category == FolderNames.Assigned.ToString()
												|| this.ObservingMedia.Model.MediaState == MediaMetaState.Submitted));

				// Make enabled if "am in team queue and the media is in in team queue folder"
				if (this.ObservingMedia.Model.Category == FolderNames.Assigned.ToString() || this.ObservingMedia.Model.Category == FolderNames.Instances.ToString())
				{
					// Transfer goes through EnabledDisable, with its permission check and hiding
					// rules, only for items in the Assigned or Instances category.
					this.ObservingActions.Where(item => item.Key == TransferKey.ActionName).ToList().ForEach(x => this.EnabledDisable(x));
				}

				if (this.ObservingMedia.Model.Category == FolderNames.Assigned.ToString())
				{
					// Assigned items offer Hold unconditionally; NoReply also needs every selected
					// item to be non-held email or SMS.
					this.ShowItem(ActionName.Hold);
					this.ShowItem(ActionName.NoReply, this.AreAllNotHoldAndEmailSmsMediaType());
				}
				else if (this.ObservingMedia.Model.Category == FolderNames.Instances.ToString())
				{
					// Items in the Instances category offer RemoveHold without further checks.
					this.ShowItem(ActionName.RemoveHold);
				}
			}
			else if (this.ObservingMedia != null && this.HasMultipleSelection)
			{
				// Multiselection action
				this.ShowItem(ActionName.Reroute, this.ObservingFolder.Name == Resources.Failed &&
												 this.ObservingFolder.Selection.TrueForAll(e => e.Model.MediaType == SystemMediaType.Email)
												 && this.ObservingFolder.Selection.TrueForAll(e => !e.Model.FailedRouteReason.Equals(SearchResultsConversationWrapper.GetFailedRouteReasonString(FailedRouteReason.RouteAvailableForAgent)) &&
																										!e.Model.FailedRouteReason.Equals(SearchResultsConversationWrapper.GetFailedRouteReasonString(FailedRouteReason.ArchivedByPolicy))));

				// Make sure, only failed ones don't have Junk menu item.
				if (this.ObservingFolder.Name == Resources.Failed &&
					(this.ObservingFolder.Selection.TrueForAll(e => e.Model.MediaType == SystemMediaType.Email || e.Model.MediaType == SystemMediaType.SMS || e.Model.MediaType == SystemMediaType.Longevity)
					&& this.ObservingFolder.Selection.TrueForAll(e => !e.Model.FailedRouteReason.Equals(
						SearchResultsConversationWrapper.GetFailedRouteReasonString(FailedRouteReason.RouteAvailableForAgent))))
					|| (this.ObservingFolder.Selection.TrueForAll(e => e.Model.Category == FolderNames.Assigned.ToString()) &&
					this.ObservingFolder.Selection.TrueForAll(e => e.Model.MediaState != MediaMetaState.Hold)))
				{
					// Grouped as (Failed folder, all email, SMS or Longevity, none
					// RouteAvailableForAgent) or (all Assigned and none on hold). TrueForAll
					// relies on Selection being a List.
					this.ObservingActions.Where(item => item.Key == ActionName.Junk).ToList().ForEach(this.EnabledDisable);
					// NoReply is added only in the all-Assigned case, not for a Failed-folder
					// selection.
					if (this.ObservingFolder.Selection.TrueForAll(e => e.Model.Category == FolderNames.Assigned.ToString()))
					{
						this.ShowItem(ActionName.NoReply);
					}
				}
				// Every selected item must be an email in a Draft or TransferDraft category; one
				// SMS draft in the selection hides Discard.
				this.ShowItem(ActionName.DiscardDraft,
							this.ObservingFolder.Selection.TrueForAll(e => e.Model.Category == FolderNames.Draft.ToString() || e.Model.Category == FolderNames.TransferDraft.ToString())
							&& this.ObservingFolder.Selection.TrueForAll(e => e.Model.MediaType == SystemMediaType.Email));
				// RemoveHold for several items needs them all to be emails in the Instances
				// category.
				if (this.ObservingFolder.Selection.TrueForAll(e => e.Model.Category == FolderNames.Instances.ToString()) && this.ObservingFolder.Selection.TrueForAll(e => e.Model.MediaType == SystemMediaType.Email))
				{
					this.ShowItem(ActionName.RemoveHold);
				}
			}
			
			// Applied after both selection branches, so pending requests disable whatever either
			// branch showed.
			if (this.HasPendingServerAction)
			{
				this.DisableAllItems();
			}
		}

		/// <summary>
		/// Only CurrentFolder and CurrentMedia are acted on; a sender that is not a
		/// MultimediaViewModel, or any other property, is ignored.
		/// </summary>
		private void OnViewModelPropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			MultimediaViewModel viewModel = sender as MultimediaViewModel;

			if (viewModel != null)
			{
				switch (e.PropertyName)
				{
					case "CurrentFolder":
						this.ObserveFolderChanges(viewModel.CurrentFolder);
						break;

					case "CurrentMedia":
						this.ObserveMediaChanges(viewModel.CurrentMedia);
						break;
				}
			}
		}

		/// <summary>
		/// Passing the current folder again only refreshes the bar. Otherwise subscriptions move
		/// from the old folder to the new one, and null clears them. Unsubscribing first matters:
		/// without it, changes in a folder no longer shown would keep triggering UpdateStates.
		/// </summary>
		private void ObserveFolderChanges(FolderContentViewModel folder)
		{
			if (this.ObservingFolder == folder)
			{
				this.UpdateStates();
				return;
			}

			// unwire handler
			if (this.ObservingFolder != null)
			{
				this.ObservingFolder.Content.CollectionChanged -= this.OnFolderContentChanged;
				this.ObservingFolder.PropertyChanged -= this.OnFolderPropertyChanged;
			}

			// Assigned between unwiring and rewiring so that each folder has at most one
			// subscription from this controller.
			this.ObservingFolder = folder;

			// rewire handler
			if (this.ObservingFolder != null)
			{
				this.ObservingFolder.Content.CollectionChanged += this.OnFolderContentChanged;
				this.ObservingFolder.PropertyChanged += this.OnFolderPropertyChanged;
			}

			this.UpdateStates();
		}

		/// <summary>
		/// Follows the same pattern as ObserveFolderChanges, but watches two sources: the view
		/// model, and its Model when that model raises change notifications.
		/// </summary>
		private void ObserveMediaChanges(MediaViewModel media)
		{
			if (this.ObservingMedia == media)
			{
				this.UpdateStates();
				return;
			}

			// unwire handler
			if (this.ObservingMedia != null)
			{
				this.ObservingMedia.PropertyChanged -= this.OnMediaViewModelPropertyChanged;
				// A model that does not raise change notifications was never subscribed, so there
				// is nothing to remove; only the view model is watched in that case.
				if (this.ObservingMedia.Model as INotifyPropertyChanged != null)
				{
					(this.ObservingMedia.Model as INotifyPropertyChanged).PropertyChanged -= this.OnMediaPropertyChanged;
				}
			}

			this.ObservingMedia = media;

			// rewire handler
			if (this.ObservingMedia != null)
			{
				this.ObservingMedia.PropertyChanged += this.OnMediaViewModelPropertyChanged;
				var mediaModel = this.ObservingMedia.Model as INotifyPropertyChanged;
				if (mediaModel != null)
				{
					mediaModel.PropertyChanged += this.OnMediaPropertyChanged;
				}
			}

			this.UpdateStates();
		}

		/// <summary>
		/// Chooses an action from the media's state, bypassing the bar's visibility and enabled
		/// rules. Queued media runs PickAndReply if permitted; alerting email runs ReplyAll and
		/// other alerting media Reply. Answered media that is not completed, or held media, opens
		/// ObservingMedia's call window rather than one for the media passed in. Search records and
		/// other states do nothing.
		/// </summary>
		public void PickBestMediaAction(IMediaMetadata media)
		{
			if (!(media is pFSearchRecord))
			{
				if (media.MediaState == MediaMetaState.Queued)
				{
					var principal = Authentication.Instance.CurrentPrincipal;
					// The operation parameter must be written before CheckAccess, exactly as in
					// EnabledDisable.
					principal.AuthorizationParameters["operation"] = "uuid://OPERATION/maypickandreplycontacts";

					if (principal.CheckAccess(new RuleParameters(true, false, false, false)))
					{
						this.DoMediaAction(this.PickAndReplyActionKey.ActionName);
					}
				}
				else if (media.MediaState == MediaMetaState.Alerting)
				{
					this.DoMediaAction(media.MediaType == SystemMediaType.Email ? this.ReplyAllKey.ActionName : this.ReplyActionKey.ActionName);
				}
				else if ((media.ConversationState != MediaMetaState.Completed && media.MediaState == MediaMetaState.Answered) || media.MediaState == MediaMetaState.Hold)
				{
					if (this.ObservingMedia != null)
					{
						this.ObservingMedia.ShowCallConversationWindow();
					}
				}
			}
		}

		#region Execution

		/// <summary>
		/// Every bar item's callback comes here; only the item's Key decides the action.
		/// </summary>
		private void DoMediaAction(IContentAction obj)
		{
			this.DoMediaAction(obj.Key);
		}

		/// <summary>
		/// The switch is handed to Extension.ExecuteOnThreadPool instead of running inside this
		/// call, so handlers should not assume the clicking thread. Each event is null-checked, so
		/// an action with no subscriber is silently skipped.
		/// </summary>
		private void DoMediaAction(ActionName key)
		{
			Extension.ExecuteOnThreadPool = () =>
			{
				switch (key)
				{
					case ActionName.Transfer:
						if (this.TransferItem != null)
						{
							this.TransferItem();
						}
						break;

					case ActionName.Forward:
						if (this.ForwardItem != null)
						{
							this.ForwardItem(); //OnForwardItem
						}
						break;

					// Send splits by draft status read when the delegate runs: draft items,
					// whether by DraftProcessing or by Draft or TransferDraft category, raise
					// SendForwardItem, and everything else raises SendItem. ObservingMedia may
					// have changed since the click.
					case ActionName.Send:
						if (this.ObservingMedia != null
							&& (this.ObservingMedia.Model.MediaState == MediaMetaState.DraftProcessing
								|| this.ObservingMedia.Model.Category == FolderNames.Draft.ToString()
								|| this.ObservingMedia.Model.Category == FolderNames.TransferDraft.ToString()))
						{
							if (this.SendForwardItem != null)
							{
								this.SendForwardItem();
							}
						}
						else if (this.SendItem != null)
						{
							this.SendItem();
						}

						break;

					case ActionName.Pick:
						if (this.PickItem != null)
						{
							this.PickItem();
						}
						break;

					case ActionName.PickAndReply:
						if (this.PickAndReplyItem != null)
						{
							this.PickAndReplyItem();
						}
						break;

					case ActionName.Reply:
						if (this.ReplyItem != null)
						{
							this.ReplyItem();
						}
						break;

					case ActionName.ReplyAll:
						if (this.ReplyAll != null)
						{
							this.ReplyAll();
						}
						break;

					case ActionName.NoReply:
						if (this.NoReplyItems != null)
						{
							this.NoReplyItems();
						}
						break;

					case ActionName.Decline:
						if (this.DeclineItems != null)
						{
							this.DeclineItems();
						}
						break;

					case ActionName.Junk:
						if (this.JunkItems != null)
						{
							this.JunkItems();
						}
						break;

					case ActionName.DiscardDraft:
						if (this.DiscardDraftItems != null)
						{
							this.DiscardDraftItems();
						}
						break;

					case ActionName.Reroute:
						if (this.RerouteItems != null)
						{
							this.RerouteItems();
						}
						break;

					case ActionName.Hold:
						if (this.HoldItems != null)
						{
							this.HoldItems();
						}
						break;

					case ActionName.RemoveHold:
						if (this.RemoveHoldItems != null)
						{
							this.RemoveHoldItems();
						}
						break;

					case ActionName.LongestWait:
						if (this.LongestWaitItems != null)
						{
							this.LongestWaitItems();
						}
						break;

					// The Hangup key raises EndConversationItem; Complete below reaches the same
					// view-model handler through CompleteConversationItem.
					case ActionName.Hangup:
						if (this.EndConversationItem != null)
						{
							this.EndConversationItem();
						}
						break;
					
					case ActionName.Retry:
						if (this.RetryItem != null)
						{
							this.RetryItem();
						}
						break;

					case ActionName.Complete:
						if (this.CompleteConversationItem != null)
						{
							this.CompleteConversationItem();
						}
						break;
				}
			};
		}

		#endregion

		/// <summary>
		/// Any add, remove, move or reset in the folder's content triggers a full refresh, since
		/// the selection and HasSelection may have changed.
		/// </summary>
		private void OnFolderContentChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
		{
			this.UpdateStates();
		}

		private void OnFolderPropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			// Any property whose lower-cased name contains "select", such as SelectedMedia or
			// Selection, triggers a refresh; all other folder properties are ignored.
			if (e.PropertyName.ToLower().Contains("select"))
			{
				this.UpdateStates();
			}
		}

		private void OnMediaViewModelPropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			// These five view-model properties feed HasSelection, HasPendingServerAction,
			// conference and work-timer hiding, and the merge check for Hangup.
			if (e.PropertyName == "IsSelected" || e.PropertyName == "IsPendingServerRequest" || e.PropertyName == "IsConference" || e.PropertyName == "SelectedConversationInWorkTimer" || e.PropertyName == "IsMergeGoingOn")
			{
				this.UpdateStates();
			}
			else if (e.PropertyName == "ShowTransferWindow" && !((MediaViewModel)sender).IsTransferringItem)
			{
				// While the transfer window opens and no transfer is running, every item is
				// disabled, because Enabled is set to the negation of true. Closing it restores
				// states through a normal refresh.
				if (((MediaViewModel)sender).ShowTransferWindow)
				{
					this.ObservingActions.ForEach(x =>
					{
						x.Enabled = !((MediaViewModel)sender).ShowTransferWindow;
					});
				}
				else
				{
					this.UpdateStates();
				}
			}
			else if (e.PropertyName == "IsTransferringItem" && !((MediaViewModel)sender).IsTransferringItem)
			{
				// When a transfer finishes, every item is re-enabled directly after a delay
				// instead of re-running UpdateStates, so visibility stays as it was while all
				// items become enabled until the next refresh.
				Extension.ExecuteOnThreadPool = () => // To allow card ui to continue before the double check the card is transferred
				{
					// Blocks the worker for 2000 ms before the re-enable is posted back through
					// ExecuteOnUIThread, where ObservingActions is touched.
					Task.Delay(2000).Wait();
					Extension.ExecuteOnUIThread = () =>
					{
						this.ObservingActions.ForEach(x =>
						{
							x.Enabled = true;
						});
					};
				};
			}
		}
		
		private void OnMediaPropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			// Only take action if a property that affects behavior changes
			if (e.PropertyName == "MediaState" || e.PropertyName == "Category" || e.PropertyName == "Native" || e.PropertyName == "SupplementalDetails")
			{
				// Only these four model properties affect the rules above; any other model change
				// leaves the bar untouched.
				this.UpdateStates();
			}
		}

		/// <summary>
		/// Logs the current context, hides everything when there is no valid selection, and
		/// otherwise runs exactly one branch. Folders are tested in order, so a folder flagged both
		/// IVQ and ACD gets the IVQ rules. A folder of none of these kinds leaves the items as the
		/// previous update set them.
		/// </summary>
		private void UpdateStates()
		{
			// Each argument falls back to a placeholder text when no media or folder is observed,
			// so logging never dereferences null.
			Logger.Log(this, Level.Information, "Updating Action Bar States:\r\n\tMedia: {0}\r\n\tMedia State: {1}\r\n\tMedia Type: {2}\r\n\tFolder: {3}",
					this.ObservingMedia != null ? this.ObservingMedia.Model.ConversationId : "no media selected",
					this.ObservingMedia != null ? this.ObservingMedia.Model.MediaState.ToString() : "-",
					this.ObservingMedia != null ? this.ObservingMedia.Model.MediaType.ToString() : "-",
					this.ObservingFolder != null ? this.ObservingFolder.Name : "no folder selected");

			// Eject if there's no valid selection.
			if (!this.HasSelection)
			{
				this.HideAllItems();
				return;
			}

			if (this.ObservingFolder.IsIVQFolder || this.ObservingFolder.IsUnifiedFolder || this.ObservingFolder.IsReportingFolder)
			{
				this.UpdateIVQStates();
			}
			else if (this.ObservingFolder.IsACDFolder)
			{
				this.UpdateACDStates();
			}
			else if (this.ObservingFolder.IsSearchFolder)
			{
				this.UpdateArchiveStates();
			}
		}

		/// <summary>
		/// Only items whose Visible differs from the target are assigned, so items already in that
		/// state see no property set. Every item sharing the key is updated.
		/// </summary>
		private void ShowItem(ActionName key, bool isVisible)
		{
			if (this.ObservingActions != null)
			{
				this.ObservingActions.Where(item => item.Key == key && item.Visible != isVisible)
					.ToList()
					.ForEach(item => item.Visible = isVisible);
			}
		}

		private void ShowItem(ActionName key)
		{
			this.ShowItem(key, true);
		}

		private void HideItem(ActionName key)
		{
			this.ShowItem(key, false);
		}

		/// <summary>
		/// Hides by key through ShowItem, which rescans the collection for each key.
		/// </summary>
		private void HideAllItems()
		{
			if (this.ObservingActions != null)
			{
				this.ObservingActions.Select(item => item.Key).ToList().ForEach(this.HideItem);
			}
		}

		/// <summary>
		/// Same pattern as ShowItem, applied to Enabled.
		/// </summary>
		private void EnableItem(ActionName key, bool enable)
		{
			if (this.ObservingActions != null)
			{
				this.ObservingActions.Where(item => item.Key == key && item.Enabled != enable)
					.ToList()
					.ForEach(item => item.Enabled = enable);
			}
		}

		private void EnableItem(ActionName key)
		{
			this.EnableItem(key, true);
		}

		private void DisableItem(ActionName key)
		{
			this.EnableItem(key, false);
		}

		private void EnableAllItems()
		{
			if (this.ObservingActions != null)
			{
				this.ObservingActions.Select(item => item.Key).ToList().ForEach(this.EnableItem);
			}
		}

		private void DisableAllItems()
		{
			if (this.ObservingActions != null)
			{
				this.ObservingActions.Select(item => item.Key).ToList().ForEach(this.DisableItem);
			}
		}

		/// <summary>
		/// TrueForAll is true on an empty list, so this returns true when GetSelectedMedia yields
		/// nothing; the HasSelection gate in UpdateStates keeps that case from reaching callers.
		/// </summary>
		private bool AreAllHold()
		{
			return this.GetSelectedMedia()
					.ToList()
					.TrueForAll(media => media.Model.MediaState == MediaMetaState.Hold);
		}

		/// <summary>
		/// Also true on an empty list. Only email and SMS qualify here, unlike the Junk rules in
		/// the archive branch, which also accept Longevity.
		/// </summary>
		private bool AreAllNotHoldAndEmailSmsMediaType()
		{
			return this.GetSelectedMedia()
					.ToList()
					.TrueForAll(media => media.Model.MediaState != MediaMetaState.Hold && ((media.Model.MediaType == SystemMediaType.Email) || (media.Model.MediaType == SystemMediaType.SMS)));
		}

		/// <summary>
		/// Counts alerting, queued or any other state that is neither answered nor held as not
		/// active; an empty list gives true.
		/// </summary>
		private bool AreAllNotHoldAndNotActive()
		{
			return this.GetSelectedMedia()
					.ToList()
					.TrueForAll(media => media.Model.MediaState != MediaMetaState.Answered && media.Model.MediaState != MediaMetaState.Hold);
		}

		private bool AreAnyNotVoice()
		{
			return this.GetSelectedMedia()
					.Any(media => media.Model.MediaType != SystemMediaType.Voice);
		}
		/// <summary>
		/// Any is false on an empty list, so Decline stays hidden without selected media.
		/// </summary>
		private bool AreSelectedItemsMultimediaORSIP()
		{
			return this.GetSelectedMedia()
					.Any(media => (media.Model.MediaType != SystemMediaType.Voice) || (media.Model.MediaServerType == NodeTypes.SFBMediaServer));
		}
		/// <summary>
		/// Reads Selection.Count directly, so ObservingFolder must be set whenever ObservingMedia
		/// is; UpdateStates guarantees this through HasSelection.
		/// </summary>
		private bool AreAnyLongWaitItemAvailable()
		{
			if (this.ObservingMedia == null || this.ObservingFolder.Selection.Count > 1)
			{
				return false;
			}

			if (this.ObservingMedia.Model.MediaType != SystemMediaType.Longevity && this.ObservingMedia.Model.MediaType != SystemMediaType.SMS)
			{
				return false;
			}

			return this.ObservingMedia.Model.MediaState == MediaMetaState.Answered || this.ObservingMedia.Model.MediaState == MediaMetaState.Hold;
		}

		private bool AreAnyEmailSMSOrOpenMedia()
		{
			// Chat counts here as well as email and SMS; Longevity does not.
			return this.GetSelectedMedia()
				.Select(media => media.Model.MediaType)
				.Any(type => type == SystemMediaType.Email || type == SystemMediaType.Chat || type == SystemMediaType.SMS);
		}

		/// <summary>
		/// Unlike the TrueForAll helpers, an empty selection gives false, which stops
		/// UpdateACDStates after the reset.
		/// </summary>
		private bool AreAllValidACDStates()
		{
			var model = this.GetSelectedMedia();
			if (CollectionUtil.IsNullOrEmpty(model)) return false;
			return model.All(media => media.Model.MediaState == MediaMetaState.Answered || media.Model.MediaState == MediaMetaState.Alerting || media.Model.MediaState == MediaMetaState.Hold);
		}

		/// <summary>
		/// When ObservingMedia is part of Selection, the selection alone is returned; otherwise
		/// ObservingMedia is appended. Example: selection A and B with C observed gives A, B, C.
		/// The result is lazy and re-reads Selection on each enumeration; with no media or folder
		/// it is an empty list.
		/// </summary>
		private IEnumerable<MediaViewModel> GetSelectedMedia()
		{
			if (this.ObservingMedia == null || this.ObservingFolder == null)
			{
				return new List<MediaViewModel>();
			}

			// is ObservingMedia a selection of one? or is it part of the selection
			if (this.ObservingFolder.Selection.Contains(this.ObservingMedia))
			{
				return this.ObservingFolder.Selection.Where(media => media != null);
			}

			return this.ObservingFolder.Selection.Concat(this.ObservingMedia.ToEnumerable())
						.Where(model => model != null);
		}

		/// <summary>
		/// Null view model, or a Source that is not a Conversation, gives false. A null
		/// RealTimeServer gives true; otherwise the server decides for that command and
		/// conversation.
		/// </summary>
		private bool IsMediaOperationSupportedFor(CommandType command, MediaViewModel mediaVM)
		{
			if (mediaVM == null)
			{
				return false;
			}

			var conversation = mediaVM.Model.Source as Conversation;
			if (conversation == null)
			{
				return false;
			}

			return null == this.RealTimeServer || this.RealTimeServer.IsSupportedMediaOperation(command, conversation);
		}

		/// <summary>
		/// Value type used as the ActionItems key, so two keys with equal ActionName and
		/// LocalizedText are the same key.
		/// </summary>
		public struct LocalizedActionName
		{
			public ActionName ActionName { get; set; }

			public string LocalizedText { get; set; }
		}

		#endregion
	}
}
