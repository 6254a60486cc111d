/*
 * Keeps process-wide, lazily loaded caches of entity collections and fixed value lists, shared by
 * every caller through static properties. Each cache lives in a static field guarded by its own
 * lock object, which the static constructor creates per field name. Each getter builds its list on
 * first use through LockCreateNew, or, for lists with a leading blank or "not assigned" entry,
 * through LockCreateNewWithInsert over the base list. Change notifications come in through
 * SyncChanges, which maps a type name to the affected fields and adds, swaps or erases the single
 * changed entity in place. Reset drops caches so the next getter reloads them, while RefreshAll
 * and the Reset* helpers reload existing instances in place. AutoSynchronizeChanges wires the
 * change and data-provider events to these paths; until it is called, caches change only through
 * direct SyncChanges, refresh or reset calls.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Threading;
using Csla;
using Csla.Core;
using jaltaRen.Configuration.BusinessObjects.Alarms;
using jaltaRen.Configuration.BusinessObjects.CallAccounting;
using jaltaRen.Configuration.BusinessObjects.CallAccounting.Rates;
using jaltaRen.Configuration.BusinessObjects.CCS;
using jaltaRen.Configuration.BusinessObjects.DataProviders;
using jaltaRen.Configuration.BusinessObjects.SIP;
using jaltaRen.Configuration.BusinessObjects.IntelligentQueue;
using jaltaRen.Configuration.BusinessObjects.IntelligentQueue.Databases;
using jaltaRen.Configuration.BusinessObjects.IntelligentQueue.Prompts;
using jaltaRen.Configuration.BusinessObjects.MediaEntities;
using jaltaRen.Framework.Common;
using jaltaRen.Framework.Common.Collections;
using jaltaRen.Framework.Common.Interfaces;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Framework.Common.Utils;
using jaltaRen.Configuration.EnterpriseServices.Client;
using jaltaRen.Configuration.EnterpriseServices.Configuration.Types;
using Elderix.Routing.Workflow.Common.Prompt;

namespace jaltaRen.Configuration.BusinessObjects
{
    using jaltaRen.Configuration.BusinessObjects.Properties;
	/// <summary>
	/// A static class holding all the lookup lists.  Lists are only loaded once, when first accessed.
	/// </summary>
	public class LookUpManager : ILookUpManager
	{
		/// <summary>
		/// Maps each static field name of this class to its own lock object. Every helper looks its
		/// lock up by the string passed as fieldName, so that string must match the field name
		/// exactly or the dictionary indexer throws KeyNotFoundException.
		/// </summary>
		private static readonly Dictionary<string, object> mLockMap;

		/// <summary>
		/// Runs before any static member is used, so every lock object exists before the first
		/// getter runs. Reflection returns every static field declared in this class, including
		/// this map and the synchronizing flag, so a cached field added later gets a lock without
		/// any change here.
		/// </summary>
		static LookUpManager()
		{
			mLockMap = new Dictionary<string, object>();
			foreach (FieldInfo field in typeof(LookUpManager).GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
			{
				mLockMap.Add(field.Name, new object());
			}
		}

		#region Cached LookUp Entity Collections

		#region Conpoundable Lookups

		private static EnterpriseCollection mEnterprises;
		/// <summary>
		/// Loaded on first access and sorted by the Name property, because no order columns are
		/// passed. Later calls return the same cached instance until Reset clears the field or a
		/// sync edits its items.
		/// </summary>
		public static EnterpriseCollection Enterprises
		{
			get
			{
				return LockCreateNew(ref mEnterprises, "mEnterprises");
			}
		}

		public static Enterprise Enterprise
		{
			// Takes the first loaded enterprise, or null when the cache is null or empty. Each
			// mention of Enterprises goes back through the locked getter, so after the first load
			// these are field reads behind a lock check.
			get { return (Enterprises == null || Enterprises.Count <= 0) ? null : Enterprises[0]; }
		}

		private static SMTPServerCollection mSmtpServers;
		public static SMTPServerCollection SMTPServers
		{
			// Same lazy pattern as Enterprises, sorted by Name by default.
			get { return LockCreateNew(ref mSmtpServers, "mSmtpServers"); }
		}

		public static SMTPServer SMTPServer
		{
			// First SMTP server, or null when there is none, using the same null-or-empty test as
			// Enterprise.
			get { return (SMTPServers == null || SMTPServers.Count <= 0) ? null : SMTPServers[0]; }
		}

		private static GatewayMediaServerCollection mGatewayMediaServers;
		public static GatewayMediaServerCollection GatewayMediaServers
		{
			get { return LockCreateNew(ref mGatewayMediaServers, "mGatewayMediaServers"); }
		}

		public static GatewayMediaServer GatewayMediaServer
		{
			// First gateway media server, or null when the cached list is null or empty.
			get { return (GatewayMediaServers == null || GatewayMediaServers.Count <= 0) ? null : GatewayMediaServers[0]; }
		}

		private static List<KeyValuePair<byte, String>> mCalculatedHolidays;
		public static List<KeyValuePair<byte, String>> CalculatedHolidays
		{
			get
			{
				// Returns a fresh copy of the cached list on every call, so a caller that adds or
				// removes entries leaves the cache untouched. The keys 0 to 3 are the positions of
				// the four resource-named holidays.
				return new List<KeyValuePair<byte, String>>(LockCreateNew(ref mCalculatedHolidays, "mCalculatedHolidays",
					delegate(ref List<KeyValuePair<byte, String>> collection)
					{
						collection = new List<KeyValuePair<byte, String>>
							{
								new KeyValuePair<byte, String>(0, Resources.GoodFriday),
								new KeyValuePair<byte, String>(1, Resources.EasterSunday),
								new KeyValuePair<byte, String>(2, Resources.EasterMonday),
								new KeyValuePair<byte, String>(3, Resources.VictoriaDay)
							};
					}));
			}
		}

		private static CallflowCollection mCallflow;
		public static CallflowCollection CallFlowAll
		{
			get
			{
				// Orders callflows explicitly by Name, which skips the lookup of a Name property
				// by its string name that the default path performs.
				return LockCreateNew(ref mCallflow, "mCallflow", new PropertyInfo<string>[] {Callflow.Properties.Name});
			}
		}

		//Call Flow with Not Assigned
		private static CallflowCollection mCallflowAllNotAssigned;
		public static CallflowCollection CallFlowAllWithNotAssigned
		{
			get
			{
				// A new placeholder is fetched and renamed on every call, but it is only used
				// while the cached list is still null. Afterwards it is discarded and the already
				// cached list, with its first placeholder, is returned.
				var notAssigned = Callflow.EmptyCallflow;
				notAssigned.Name = Resources.NotAssigned;
				// Reading CallFlowAll here loads the base list first if needed, so the derived
				// list is built from a loaded base collection, with the placeholder inserted at
				// index 0.
				return LockCreateNewWithInsert(ref mCallflowAllNotAssigned, CallFlowAll, "mCallflowAllNotAssigned", notAssigned);
			}
		}
		//interface implementation
		CallflowCollection ILookUpManager.CallFlowAll
		{
			// Explicit interface members forward to the static cache, so code holding an
			// ILookUpManager instance reads the same shared lists as static callers.
			get { return CallFlowAll; }
		}

		private static SmsProviderCollection mSmsProvidersAll;
		public static SmsProviderCollection SmsProviderAll
		{
			get
			{
				// SMS providers use the default path: a new collection sorted by Name, loaded once
				// and kept until reset.
				return LockCreateNew(ref mSmsProvidersAll, "mSmsProvidersAll");
			}
		}

		private static CallTypeCollection mCallTypeAll;
		public static CallTypeCollection CallTypeAll
		{
			get
			{
				return LockCreateNew(ref mCallTypeAll, "mCallTypeAll");
			}
		}

		//Call Type with Not Assigned
		private static CallTypeCollection mCallTypeAllWithNotAssigned;
		public static CallTypeCollection CallTypeAllWithNotAssigned
		{
			get
			{
				var notAssigned = CallType.EmptyCallType;
				notAssigned.Name = Resources.NotAssigned;
				// The "not assigned" variants differ from the "with blank" ones only in setting a
				// display name on the empty placeholder before insertion.
				return LockCreateNewWithInsert(ref mCallTypeAllWithNotAssigned, CallTypeAll, "mCallTypeAllWithNotAssigned", notAssigned);
			}
		}

		private static CarrierPlanCollection mCarrierPlanAll;
		public static CarrierPlanCollection CarrierPlanAll
		{
			get
			{
				return LockCreateNew(ref mCarrierPlanAll, "mCarrierPlanAll");
			}
		}

		//Carrier Plan with Not Assigned
		private static CarrierPlanCollection mCarrierPlanAllWithNotAssigned;
		public static CarrierPlanCollection CarrierPlanAllWithNotAssigned
		{
			get
			{
				var notAssigned = CarrierPlan.EmptyCarrierPlan;
				notAssigned.Name = Resources.NotAssigned;
				return LockCreateNewWithInsert(ref mCarrierPlanAllWithNotAssigned, CarrierPlanAll, "mCarrierPlanAllWithNotAssigned", notAssigned);
			}
		}

		private static ClusterCollection mClusters;
		public static ClusterCollection Clusters
		{
			get
			{
				return LockCreateNew(ref mClusters, "mClusters");
			}
		}

		//Cluster with Blank
		private static ClusterCollection mClustersWithBlank;
		public static ClusterCollection ClustersWithBlank
		{
			get
			{
				// Inserts the empty cluster as it is, so the first row carries no name; the base
				// Clusters list is loaded first if it is still null.
				return LockCreateNewWithInsert(ref mClustersWithBlank, Clusters, "mClustersWithBlank", Cluster.EmptyCluster);
			}
		}

		private static ComputerCollection mComputers;
		public static ComputerCollection Computers
		{
			get
			{
				// Computers and gateways pass Name as an explicit order column rather than relying
				// on the default lookup by name.
				return LockCreateNew(ref mComputers, "mComputers", new PropertyInfo<string>[] { Computer.Properties.Name });
			}
		}

		//Computers with Not Assigned
		private static ComputerCollection mComputersWithNotAssigned;
		public static ComputerCollection ComputersWithNotAssigned
		{
			get
			{
				var notAssigned = Computer.EmptyComputer;
				notAssigned.Name = Resources.NotAssigned;
				return LockCreateNewWithInsert(ref mComputersWithNotAssigned, Computers, "mComputersWithNotAssigned", notAssigned);
			}
		}


		private static GatewayCollection mGateways;
		public static GatewayCollection Gateways
		{
			get  //gateway
			{
				return LockCreateNew(ref mGateways, "mGateways", new PropertyInfo<string>[] { Gateway.Properties.Name });
			}
		}

		private static List<KeyValuePair<int, String>> mDataAlarmTimeoutMinutes;
		public static ReadOnlyCollection<KeyValuePair<int, string>> DataAlarmTimeoutMinutes
		{
			get
			{
				// AsReadOnly wraps the one cached list on each call, so callers get a read-only
				// view and cannot change the shared entries. Each key and its text carry the same
				// number of minutes, from 0 to 120.
				return LockCreateNew(ref mDataAlarmTimeoutMinutes, "mDataAlarmTimeoutMinutes", delegate(ref List<KeyValuePair<int, String>> collection)
					{
						collection = new List<KeyValuePair<int, String>>
							{
								new KeyValuePair<int, string>(0, "0"),
								new KeyValuePair<int, string>(5, "5"),
								new KeyValuePair<int, string>(10, "10"),
								new KeyValuePair<int, string>(15, "15"),
								new KeyValuePair<int, string>(25, "25"),
								new KeyValuePair<int, string>(30, "30"),
								new KeyValuePair<int, string>(45, "45"),
								new KeyValuePair<int, string>(60, "60"),
								new KeyValuePair<int, string>(90, "90"),
								new KeyValuePair<int, string>(120, "120")
							};
					}).AsReadOnly();
			}
		}

		private static List<KeyValuePair<int, String>> mCertificateWarningMonths;
		public static ReadOnlyCollection<KeyValuePair<int, string>> CertificateWarningMonths
		{
			get
			{
				// Twelve entries, keys 1 to 12 with matching text. Like the other read-only lists,
				// the underlying list is built once and wrapped per call.
				return LockCreateNew(ref mCertificateWarningMonths, "mCertificateWarningMonths", delegate(ref List<KeyValuePair<int, String>> collection)
					{
						collection = new List<KeyValuePair<int, String>>
							{
								new KeyValuePair<int, string>(1, "1"),
								new KeyValuePair<int, string>(2, "2"),
								new KeyValuePair<int, string>(3, "3"),
								new KeyValuePair<int, string>(4, "4"),
								new KeyValuePair<int, string>(5, "5"),
								new KeyValuePair<int, string>(6, "6"),
								new KeyValuePair<int, string>(7, "7"),
								new KeyValuePair<int, string>(8, "8"),
								new KeyValuePair<int, string>(9, "9"),
								new KeyValuePair<int, string>(10, "10"),
								new KeyValuePair<int, string>(11, "11"),
								new KeyValuePair<int, string>(12, "12")
							};
					}).AsReadOnly();
			}
		}

		private static List<KeyValuePair<byte, String>> mDayOfWeek;
		public static List<KeyValuePair<byte, String>> DayOfWeek
		{
			get
			{
				// Keys run from Sunday = 0 to Saturday = 6, the same numbering as
				// System.DayOfWeek. Like the other byte-keyed lists, a mutable copy is returned on
				// every call.
				return new List<KeyValuePair<byte, String>>(LockCreateNew(ref mDayOfWeek, "mDayOfWeek",
					delegate(ref List<KeyValuePair<byte, String>> collection)
					{
						collection = new List<KeyValuePair<byte, String>>
							{
								new KeyValuePair<byte, string>(0, Resources.Sunday),
								new KeyValuePair<byte, string>(1, Resources.Monday),
								new KeyValuePair<byte, string>(2, Resources.Tuesday),
								new KeyValuePair<byte, string>(3, Resources.Wednesday),
								new KeyValuePair<byte, string>(4, Resources.Thursday),
								new KeyValuePair<byte, string>(5, Resources.Friday),
								new KeyValuePair<byte, string>(6, Resources.Saturday)
							};
					}));
			}
		}

		private static EmployeeCollection mEmployeeAll;
		public static EmployeeCollection EmployeeAll
		{
			get
			{
				// Orders by last name and then first name; the two properties are applied in this
				// order by the Aggregate inside LockCreateNew.
				return LockCreateNew(ref mEmployeeAll, "mEmployeeAll", new PropertyInfo<string>[] { Employee.Properties.LastName, Employee.Properties.FirstName });
			}
		}

		//Employee with Not Assigned
		private static EmployeeCollection mEmployeeAllWithNotAssigned;
		public static EmployeeCollection EmployeeAllWithNotAssigned
		{
			get
			{
				var notAssigned = Employee.EmptyEmployee;
				// Employee has no single Name set here; the placeholder text is stored in
				// FirstName instead.
				notAssigned.FirstName = Resources.NotAssigned;
				return LockCreateNewWithInsert(ref mEmployeeAllWithNotAssigned, EmployeeAll, "mEmployeeAllWithNotAssigned", notAssigned);

			}
		}

		//Employee with Blank
		private static EmployeeCollection mEmployeeAllWithBlank;
		public static EmployeeCollection EmployeeAllWithBlank
		{
			get
			{
				// Uses the unnamed empty employee, so the first row of this list has no text,
				// unlike EmployeeAllWithNotAssigned.
				return LockCreateNewWithInsert(ref mEmployeeAllWithBlank, EmployeeAll, "mEmployeeAllWithBlank", Employee.EmptyEmployee);
			}
		}

		private static EmployeeCollection mSupervisorsAll;
		public static EmployeeCollection SupervisorsAll
		{
			get
			{
				return LockCreateNew(ref mSupervisorsAll, "mSupervisorsAll",
					delegate(ref EmployeeCollection collection)
					{
						// Filters on IsSupervisor = true and chains two OrderBy calls, last name
						// first and then first name, before loading. This custom handler replaces
						// the default Name ordering.
						collection = new EmployeeCollection()
							.Where(Employee.Properties.IsSupervisor, true)
							.OrderBy(Employee.Properties.LastName)
							.OrderBy(Employee.Properties.FirstName)
							.Load();
					});
			}
		}

		//Employee with Blank
		private static EmployeeCollection mSupervisorsAllWithBlank;
		public static EmployeeCollection SupervisorsAllWithBlank
		{
			get
			{
				// Built from SupervisorsAll rather than EmployeeAll, so only supervisors follow
				// the blank entry.
				return LockCreateNewWithInsert(ref mSupervisorsAllWithBlank, SupervisorsAll, "mSupervisorsAllWithBlank", Employee.EmptyEmployee);
			}
		}

		private static List<KeyValuePair<int, String>> mEndTime15MinIntervals;
		public static ReadOnlyCollection<KeyValuePair<int, string>> EndTime15MinIntervals
		{
			get
			{
				return LockCreateNew(ref mEndTime15MinIntervals, "mEndTime15MinIntervals",
					delegate(ref List<KeyValuePair<int, String>> list)
					{
						// Starting at 15 minutes gives 96 slots from 00:15 to 24:00, so the
						// end-time list never offers 00:00 and can end at midnight;
						// Create15MinuteIntervals holds the trace.
						list = Create15MinuteIntervals(TimeSpan.FromMinutes(15));
					}).AsReadOnly();
			}
		}

		private static List<KeyValuePair<int, String>> mDeviceTypeValueStrings;
		public static ReadOnlyCollection<KeyValuePair<int, string>> DeviceTypeValueStrings
		{
			get
			{
				return LockCreateNew(ref mDeviceTypeValueStrings, "mDeviceTypeValueStrings",
										delegate(ref List<KeyValuePair<int, String>> collection)
										{
											var deviceTypes = Enum.GetValues(typeof(Lookup.DeviceTypes));

											// Enum.GetValues yields boxed enum members; Cast<int>
											// unboxes each to its underlying int, which works only
											// while Lookup.DeviceTypes keeps int as its underlying
											// type. The display text comes from the enum's type
											// converter.
											collection = deviceTypes.Cast<int>().Select(device => new KeyValuePair<int, String>(device, EnumUtil.TypeConverterToString((Lookup.DeviceTypes)device))).ToList();


										}).AsReadOnly();
			}
		}

		private static HolidayCollection mHolidays;
		public static HolidayCollection Holidays
		{
			get
			{
				return LockCreateNew(ref mHolidays, "mHolidays");
			}
		}

		//Holidays with Blank
		private static HolidayCollection mHolidaysWithBlank;
		public static HolidayCollection HolidaysWithBlank
		{
			get
			{
				// The blank holiday variant inserts the empty holiday unchanged at index 0 of a
				// copy built from Holidays.
				return LockCreateNewWithInsert(ref mHolidaysWithBlank, Holidays, "mHolidaysWithBlank", Holiday.EmptyHoliday);
			}
		}

		//Holidays with Not Assigned
		private static HolidayCollection mHolidaysWithNotAssigned;
		public static HolidayCollection HolidaysWithNotAssigned
		{
			get
			{
				var notAssigned = Holiday.EmptyHoliday;
				notAssigned.Name = Resources.NotAssigned;
				return LockCreateNewWithInsert(ref mHolidaysWithNotAssigned, Holidays, "mHolidaysWithNotAssigned", notAssigned);
			}
		}

		private static List<KeyValuePair<int, String>> mLowDiskThreshHoldValues;
		public static ReadOnlyCollection<KeyValuePair<int, string>> LowDiskThreshHoldValues
		{
			get
			{
				return LockCreateNew(ref mLowDiskThreshHoldValues, "mLowDiskThreshHoldValues",
					delegate(ref List<KeyValuePair<int, String>> collection)
					{
						// Eight thresholds from 50 to 1000, each with its number as text; the list
						// is fixed and never reloaded.
						collection = new List<KeyValuePair<int, string>>
							{
								new KeyValuePair<int, string>(50, "50"),
								new KeyValuePair<int, string>(100, "100"),
								new KeyValuePair<int, string>(150, "150"),
								new KeyValuePair<int, string>(200, "200"),
								new KeyValuePair<int, string>(250, "250"),
								new KeyValuePair<int, string>(500, "500"),
								new KeyValuePair<int, string>(750, "750"),
								new KeyValuePair<int, string>(1000, "1000")
							};
					}).AsReadOnly();
			}
		}

		#region MediaServers

		//All MediaServers
		private static MediaServerCollection mMediaServerAll;
		public static MediaServerCollection MediaServersAll
		{
			get
			{
				// All media servers, sorted by Name through the default path; this field is one of
				// the three that LockSyncMediaServerAllCollections updates for every media server
				// change.
				return LockCreateNew(ref mMediaServerAll, "mMediaServerAll");
			}
		}

		private static List<KeyValuePair<MediaServerFunction, String>> mMediaServerControllerTypes;
		public static ReadOnlyCollection<KeyValuePair<MediaServerFunction, string>> MediaServerControllerTypes
		{
			get
			{
				return LockCreateNew(ref mMediaServerControllerTypes, "mMediaServerControllerTypes",
					delegate(ref List<KeyValuePair<MediaServerFunction, String>> collection)
					{
						// Three server functions mapped to resource texts, in this display order.
						collection = new List<KeyValuePair<MediaServerFunction, string>>
							{
								new KeyValuePair<MediaServerFunction, String>(MediaServerFunction.AgentExtensionGateway, Resources.MediaServerType_Agents),
								new KeyValuePair<MediaServerFunction, String>(MediaServerFunction.EnterpriseNode, Resources.MediaServerType_Node),
								new KeyValuePair<MediaServerFunction, String>(MediaServerFunction.QueuingGateway, Resources.MediaServerType_QG)
							};
					}).AsReadOnly();
			}
		}


		//Device Media MediaServers
		private static MediaServerCollection mMediaServerDeviceMediasOnly;
		public static MediaServerCollection MediaServerDevicesMediaOnly
		{
			get
			{
				return LockCreateNew(ref mMediaServerDeviceMediasOnly, "mMediaServerDeviceMediasOnly",
					delegate(ref MediaServerCollection collection)
					{
						// Each filtered media-server list runs its own query with its own Where
						// filter and is loaded independently; SyncChanges updates only the
						// filtered lists named in the case for the changed server type.
						collection = new MediaServerCollection().WhereIsDeviceMediaOnly().OrderBy(MediaServerBase.Properties.Name).Load();
					});
			}
		}

		//SMS MediaServers
		private static MediaServerCollection mSmsMediaServerOnly;
		public static MediaServerCollection SmsMediaServerOnly
		{
			get
			{
				return LockCreateNew(ref mSmsMediaServerOnly, "mSmsMediaServerOnly",
					delegate(ref MediaServerCollection collection)
					{
						collection = new MediaServerCollection().WhereIsSmsOnly().OrderBy(MediaServerBase.Properties.Name).Load();
					});
			}
		}

		//EmailMediaServerOnly
		private static MediaServerCollection mEmailMediaServerOnly;
		public static MediaServerCollection EmailMediaServerOnly
		{
			get
			{
				return LockCreateNew(ref mEmailMediaServerOnly, "mEmailMediaServerOnly",
					delegate(ref MediaServerCollection collection)
					{
						collection = new MediaServerCollection().WhereIsEmailOnly().OrderBy(MediaServerBase.Properties.Name).Load();
					});
			}
		}

		//OpenMediaMediaServerOnly
		private static MediaServerCollection mOpenMediaMediaServerOnly;
		public static MediaServerCollection OpenMediaMediaServerOnly
		{
			get
			{
				return LockCreateNew(ref mOpenMediaMediaServerOnly, "mOpenMediaMediaServerOnly",
					delegate(ref MediaServerCollection collection)
					{
						collection = new MediaServerCollection().WhereIsOpenMediaOnly().OrderBy(MediaServerBase.Properties.Name).Load();
					});
			}
		}

		//ChatMediaServerOnly
		private static MediaServerCollection mChatMediaServerOnly;
		public static MediaServerCollection ChatMediaServerOnly
		{
			get
			{
				return LockCreateNew(ref mChatMediaServerOnly, "mChatMediaServerOnly",
					delegate(ref MediaServerCollection collection)
					{
						collection = new MediaServerCollection().WhereIsChatOnly().OrderBy(MediaServerBase.Properties.Name).Load();
					});
			}
		}


		//Multimedia MediaServers
		private static MediaServerCollection mMediaServerMultiMediaOnly;
		public static MediaServerCollection MediaServerMultiMediaOnly
		{
			get
			{
				return LockCreateNew(ref mMediaServerMultiMediaOnly, "mMediaServerMultiMediaOnly",
					delegate(ref MediaServerCollection collection)
					{
						collection = new MediaServerCollection().WhereIsMultiMediaOnly().OrderBy(MediaServerBase.Properties.Name).Load();
					});
			}
		}

		//Voice MediaServers
		private static MediaServerCollection mMediaServerVoiceOnly;
		public static MediaServerCollection MediaServerVoiceOnly
		{
			get
			{
				return LockCreateNew(ref mMediaServerVoiceOnly, "mMediaServerVoiceOnly",
					delegate(ref MediaServerCollection collection)
					{
						collection = new MediaServerCollection().WhereIsVoiceOnly().OrderBy(MediaServerBase.Properties.Name).Load();
					});
			}
		}

		//Off Elderix Voice MediaServers
		private static MediaServerCollection mMediaServerOffboardVoiceOnly;
		public static MediaServerCollection MediaServerOffboardVoiceOnly
		{
			get
			{
				return LockCreateNew(ref mMediaServerOffboardVoiceOnly, "mMediaServerOffboardVoiceOnly",
					delegate(ref MediaServerCollection collection)
					{
						collection = new MediaServerCollection().WhereIsOffBoardVoiceOnly().OrderBy(MediaServerBase.Properties.Name).Load();
					});
			}
		}

		//On Elderix Voice MediaServers

		private static MediaServerCollection mMediaServerOnBoardVoiceOnly;
		public static MediaServerCollection MediaServerOnBoardVoiceOnly
		{
			get
			{
				return LockCreateNew(ref mMediaServerOnBoardVoiceOnly, "mMediaServerOnBoardVoiceOnly",
					delegate(ref MediaServerCollection collection)
					{
						collection = new MediaServerCollection().WhereIsOnBoardVoiceOnly().OrderBy(MediaServerBase.Properties.Name).Load();
					});
			}
		}

		//Elderix Voice MediaServers
		private static MediaServerCollection mMediaServerElderixOnly;
		public static MediaServerCollection MediaServerElderixVoiceOnly
		{
			get
			{
				return LockCreateNew(ref mMediaServerElderixOnly, "mMediaServerElderixOnly",
					delegate(ref MediaServerCollection collection)
					{
						collection = new MediaServerCollection().WhereIsElderix().OrderBy(MediaServerBase.Properties.Name).Load();
					});
			}
		}

		#region MediaServers with Not Assigned

		// Device Media
		private static MediaServerCollection mMediaServerDevicesMediaOnlyWithNotAssigned;
		public static MediaServerCollection MediaServerDevicesMediaOnlyWithNotAssigned
		{
			get
			{
				// Uses a MediaServerBase placeholder, while the voice variant below builds its
				// placeholder from a specific media server type.
				var notAssigned = MediaServerBase.EmptyMediaServerBase;
				notAssigned.Name = Resources.NotAssigned;
				return LockCreateNewWithInsert(ref mMediaServerDevicesMediaOnlyWithNotAssigned, MediaServerDevicesMediaOnly, "mMediaServerDevicesMediaOnlyWithNotAssigned", notAssigned);
			}
		}

		//Voice
		private static MediaServerCollection mMediaServerVoiceOnlyWithNotAssigned;
		public static MediaServerCollection MediaServerVoiceOnlyWithNotAssigned
		{
			get
			{
				var notAssigned = ICP3300MediaServer.EmptyMediaServer;
				notAssigned.Name = Resources.NotAssigned;
				// The base list is MediaServerVoiceOnly, so the placeholder is followed only by
				// voice servers.
				return LockCreateNewWithInsert(ref mMediaServerVoiceOnlyWithNotAssigned, MediaServerVoiceOnly, "mMediaServerVoiceOnlyWithNotAssigned", notAssigned);
			}
		}


		#endregion

		private static MediaServerCollection mMediaServerHistoricalOnly;
		public static MediaServerCollection MediaServerHistoricalOnly
		{
			get
			{
				return LockCreateNew(ref mMediaServerHistoricalOnly, "mMediaServerHistoricalOnly",
					delegate(ref MediaServerCollection collection)
					{
						// Historical and non-historical lists filter on the same IsHistorical flag
						// with true and false, so together they split the servers by that flag.
						collection = new MediaServerCollection().Where(MediaServerBase.Properties.IsHistorical, true).OrderBy(MediaServerBase.Properties.Name).Load();
					});
			}
		}

		private static MediaServerCollection mMediaServerNonHistoricalOnly;
		public static MediaServerCollection MediaServerNonHistoricalOnly
		{
			get
			{
				return LockCreateNew(ref mMediaServerNonHistoricalOnly, "mMediaServerNonHistoricalOnly",
					delegate(ref MediaServerCollection collection)
					{
						collection = new MediaServerCollection().Where(MediaServerBase.Properties.IsHistorical, false).OrderBy(MediaServerBase.Properties.Name).Load();
					});
			}
		}

		private static MediaServerCollection mMediaServerCallatorOnly;
		public static MediaServerCollection MediaServerCallatorOnly
		{
			get
			{
				return LockCreateNew(ref mMediaServerCallatorOnly, "mMediaServerCallatorOnly",
					delegate(ref MediaServerCollection collection)
					{
						// Filtered through its own Where extension and sorted by Name like the
						// other media-server subsets.
						collection = new MediaServerCollection().WhereIsCallatorOnly().OrderBy(MediaServerBase.Properties.Name).Load();
					});
			}
		}

		#endregion

		private static List<KeyValuePair<int, String>> mMitaiRuntimeVersions;
		public static ReadOnlyCollection<KeyValuePair<int, string>> MiTAIRuntimeVersions
		{
			get
			{
				return LockCreateNew(ref mMitaiRuntimeVersions, "mMitaiRuntimeVersions", delegate(ref List<KeyValuePair<int, String>> collection)
					{
						// Keys 1 to 5 follow the order of the fixed version labels; the list is
						// built once and exposed read-only.
						collection = new List<KeyValuePair<int, string>>
							{
								new KeyValuePair<int, string>(1, "7.5.3"),
								new KeyValuePair<int, string>(2, "8.0.7"),
								new KeyValuePair<int, string>(3, "8.11"),
								new KeyValuePair<int, string>(4, "10.0"),
								new KeyValuePair<int, string>(5, "11.01+")
							};
					}).AsReadOnly();
			}
		}

		private static List<KeyValuePair<byte, String>> mMonths;
		public static List<KeyValuePair<byte, String>> Months
		{
			get
			{
				// Keys are zero-based, January = 0 to December = 11, whereas DateTime.Month runs
				// from 1 to 12, so a DateTime.Month value needs one subtracted to match a key
				// here.
				return new List<KeyValuePair<byte, String>>(LockCreateNew(ref mMonths, "mMonths", delegate(ref List<KeyValuePair<byte, String>> collection)
			 {
				 collection = new List<KeyValuePair<byte, String>>
							{

								new KeyValuePair<byte, string>(0, Resources.January),
								new KeyValuePair<byte, string>(1, Resources.February),
								new KeyValuePair<byte, string>(2, Resources.March),
								new KeyValuePair<byte, string>(3, Resources.April),
								new KeyValuePair<byte, string>(4, Resources.May),
								new KeyValuePair<byte, string>(5, Resources.June),
								new KeyValuePair<byte, string>(6, Resources.July),
								new KeyValuePair<byte, string>(7, Resources.August),
								new KeyValuePair<byte, string>(8, Resources.September),
								new KeyValuePair<byte, string>(9, Resources.October),
								new KeyValuePair<byte, string>(10, Resources.November),
								new KeyValuePair<byte, string>(11, Resources.December)
							};
			 }));
			}
		}


		private static List<KeyValuePair<byte, String>> mOccurence;
		public static List<KeyValuePair<byte, String>> Occurence
		{
			get
			{
				return new List<KeyValuePair<byte, String>>(LockCreateNew(ref mOccurence, "mOccurence", delegate(ref List<KeyValuePair<byte, String>> collection)
			{
				// Keys 0 to 3 are the first to fourth occurrence and 4 stands for the last one.
				collection = new List<KeyValuePair<byte, string>>
							{
								new KeyValuePair<byte, string>(0, Resources.first),
								new KeyValuePair<byte, string>(1, Resources.second),
								new KeyValuePair<byte, string>(2, Resources.third),
								new KeyValuePair<byte, string>(3, Resources.fourth),
								new KeyValuePair<byte, string>(4, Resources.last)
							};
			}));
			}
		}

		private static HuntGroupCollection mHuntgroups;
		public static HuntGroupCollection HuntGroups
		{
			get
			{
				// Hunt groups are ordered by Name explicitly.
				return LockCreateNew(ref mHuntgroups, "mHuntgroups", new PropertyInfo<string>[] { HuntGroup.Properties.Name });
			}
		}

		private static RateCollection mRateAll;
		public static RateCollection RateAll
		{
			get
			{
				return LockCreateNew(ref mRateAll, "mRateAll");
			}
		}

		//Rate with NotAssigned
		private static RateCollection mRateAllWithNotAssigned;
		public static RateCollection RateAllWithNotAssigned
		{
			get
			{
				var notAssigned = Rate.Empty;
				notAssigned.Name = Resources.NotAssigned;
				// The placeholder comes from Rate.Empty and is renamed before insertion, as in the
				// other "not assigned" lists.
				return LockCreateNewWithInsert(ref mRateAllWithNotAssigned, RateAll, "mRateAllWithNotAssigned", notAssigned);
			}
		}

		private static ScheduleExclusionDayCollection mScheduleExclusionDays;
		public static ScheduleExclusionDayCollection ScheduleExclusionDays
		{
			get
			{
				// Exclusion days are ordered by their Guid ID, not by a name, so the order follows
				// the identifiers rather than anything readable.
				return LockCreateNew(ref mScheduleExclusionDays, "mScheduleExclusionDays", new PropertyInfo<Guid>[] { ScheduleExclusionDay.Properties.ID });
			}
		}

		private static ScheduleExclusionDaysListCollection mScheduleExclusionDaysLists;
		public static ScheduleExclusionDaysListCollection ScheduleExclusionDaysLists
		{
			get
			{
				// Base list for the two derived exclusion-day lists below;
				// ResetScheduleExclusionDaysLists reloads all three.
				return LockCreateNew(ref mScheduleExclusionDaysLists, "mScheduleExclusionDaysLists");
			}
		}

		//ScheduleExclusionDaysList with Blank
		private static ScheduleExclusionDaysListCollection mScheduleExclusionDaysListsWithBlank;
		public static ScheduleExclusionDaysListCollection ScheduleExclusionDaysListsWithBlank
		{
			get
			{
				return LockCreateNewWithInsert(ref mScheduleExclusionDaysListsWithBlank, ScheduleExclusionDaysLists, "mScheduleExclusionDaysListsWithBlank", ScheduleExclusionDaysList.EmptyScheduleExclusionDaysList);
			}
		}

		//ScheduleExclusionDaysList with Not Assigned
		private static ScheduleExclusionDaysListCollection mScheduleExclusionDaysListsWithNotAssigned;
		public static ScheduleExclusionDaysListCollection ScheduleExclusionDaysListsWithNotAssigned//
		{
			get
			{
				var notAssigned = ScheduleExclusionDaysList.EmptyScheduleExclusionDaysList;
				notAssigned.Name = Resources.NotAssigned;
				return LockCreateNewWithInsert(ref mScheduleExclusionDaysListsWithNotAssigned, ScheduleExclusionDaysLists, "mScheduleExclusionDaysListsWithNotAssigned", notAssigned);
			}
		}


		private static BusinessScheduleCollection mSchedules;
		public static BusinessScheduleCollection Schedules
		{
			get
			{
				// Schedules are ordered by Name explicitly and feed both the blank and the "not
				// assigned" variants.
				return LockCreateNew(ref mSchedules, "mSchedules", new PropertyInfo<string>[] { BusinessSchedule.Properties.Name });
			}
		}

		//Schedules with Blank
		private static BusinessScheduleCollection mSchedulesWithBlank;
		public static BusinessScheduleCollection SchedulesWithBlank
		{
			get
			{
				return LockCreateNewWithInsert(ref mSchedulesWithBlank, Schedules, "mSchedulesWithBlank", BusinessSchedule.Empty);
			}
		}

		//Schedules with Not Assigned
		private static BusinessScheduleCollection mSchedulesWithNotAssigned;
		public static BusinessScheduleCollection SchedulesWithNotAssigned
		{
			get
			{
				var notAssigned = BusinessSchedule.Empty;
				notAssigned.Name = Resources.NotAssigned;
				return LockCreateNewWithInsert(ref mSchedulesWithNotAssigned, Schedules, "mSchedulesWithNotAssigned", notAssigned);
			}
		}

		private static SecurityRoleCollection mSecurityRoles;
		public static SecurityRoleCollection SecurityRoles
		{
			get
			{
				return LockCreateNew(ref mSecurityRoles, "mSecurityRoles");
			}
		}

		//SecurityRole with Blank
		private static SecurityRoleCollection mSecurityRolesWithBlank;
		public static SecurityRoleCollection SecurityRolesWithBlank
		{
			get
			{
				return LockCreateNewWithInsert(ref mSecurityRolesWithBlank, SecurityRoles, "mSecurityRolesWithBlank", SecurityRole.EmptySecurityRole);
			}
		}

		//SecurityRole with NotAssigned
		private static SecurityRoleCollection mSecurityRolesWithNotAssigned;
		public static SecurityRoleCollection SecurityRolesWithNotAssigned
		{
			get
			{
				var notAssigned = SecurityRole.EmptySecurityRole;
				notAssigned.Name = Resources.NotAssigned;
				return LockCreateNewWithInsert(ref mSecurityRolesWithNotAssigned, SecurityRoles, "mSecurityRolesWithNotAssigned", notAssigned);
			}
		}

		private static SiteCollection mSites;
		public static SiteCollection Sites
		{
			get
			{
				return LockCreateNew(ref mSites, "mSites");
			}
		}

		//Site with Blank
		private static SiteCollection mSitesWithBlank;
		public static SiteCollection SitesWithBlank
		{
			get
			{
				// BusinessObjects.Sites is qualified because inside this class the bare name Sites
				// binds to the Sites property above.
				return LockCreateNewWithInsert(ref mSitesWithBlank, Sites, "mSitesWithBlank", BusinessObjects.Sites.EmptySite);
			}
		}

		//Site with Not Assigned
		private static SiteCollection mSitesWithNotAssigned;
		public static SiteCollection SitesWithNotAssigned
		{
			get
			{
				var notAssigend = BusinessObjects.Sites.EmptySite;
				notAssigend.Name = Resources.NotAssigned;
				return LockCreateNewWithInsert(ref mSitesWithNotAssigned, Sites, "mSitesWithNotAssigned", notAssigend);
			}
		}

		private static List<KeyValuePair<int, String>> mStartTime15MinIntervals;
		public static ReadOnlyCollection<KeyValuePair<int, string>> StartTime15MinIntervals
		{
			get
			{
				return LockCreateNew(ref mStartTime15MinIntervals, "mStartTime15MinIntervals",
					delegate(ref List<KeyValuePair<int, String>> list)
					{
						// Starting at zero gives 96 slots from 00:00 to 23:45; FromMinutes(00) is
						// plain zero.
						list = Create15MinuteIntervals(TimeSpan.FromMinutes(00));
					}).AsReadOnly();
			}
		}

		private static SubscriberPlanCollection mSubscriberPlanAll;
		public static SubscriberPlanCollection SubscriberPlanAll
		{
			get
			{
				return LockCreateNew(ref mSubscriberPlanAll, "mSubscriberPlanAll");
			}
		}

		//SubscriberPlan with Not Assigned
		private static SubscriberPlanCollection mSubscriberPlanAllWithNotAssigned;
		public static SubscriberPlanCollection SubscriberPlanAllWithNotAssigned
		{
			get
			{
				var notAssigned = SubscriberPlan.EmptySubscriberPlan;
				notAssigned.Name = Resources.NotAssigned;
				return LockCreateNewWithInsert(ref mSubscriberPlanAllWithNotAssigned, SubscriberPlanAll, "mSubscriberPlanAllWithNotAssigned", notAssigned);
			}
		}

		private static TimeSlotCollection mAllTimeSlots;
		public static TimeSlotCollection AllTimeSlots
		{
			get
			{
				// Time slots, countries and regions below all use the default Name ordering.
				return LockCreateNew(ref mAllTimeSlots, "mAllTimeSlots");
			}
		}

		private static CountryCollection mAllCountries;
		public static CountryCollection CountryAll
		{
			get
			{
				return LockCreateNew(ref mAllCountries, "mAllCountries");
			}
		}
		private static RegionCollection mAllRegion;
		public static RegionCollection RegionAll
		{
			get
			{
				return LockCreateNew(ref mAllRegion, "mAllRegion");
			}
		}

		private static AgentGroupCollection mAllAgentGroups;
		public static AgentGroupCollection AgentGroupAll
		{
			get
			{
				// Agent groups are sorted by Name explicitly.
				return LockCreateNew(ref mAllAgentGroups, "mAllAgentGroups", new PropertyInfo<string>[] { AgentGroup.Properties.Name });
			}
		}

		private static SubroutineCollection mSubroutineAll;
		SubroutineCollection ILookUpManager.SubroutineAll
		{
			// Interface forwarder to the static SubroutineAll cache, so instance and static
			// callers share one list.
			get { return SubroutineAll; }
		}

		public static SubroutineCollection SubroutineAll
		{
			get
			{
				return LockCreateNew(ref mSubroutineAll, "mSubroutineAll", new PropertyInfo<string>[] { Subroutine.Properties.Name });
			}
		}

		private static AgentCollection mAgentsAll;
		public static AgentCollection AgentsAll
		{
			get
			{
				// Agents are sorted by Name explicitly; ResetAgentsAll clears this field so the
				// next read reloads it.
				return LockCreateNew(ref mAgentsAll, "mAgentsAll", new PropertyInfo<string>[] { Agent.Properties.Name });
			}
		}

		//Subroutine with Not Assigned
		private static SubroutineCollection mSubroutineAllWithNotAssigned;
		public static SubroutineCollection SubroutineAllWithNotAssigned
		{
			get
			{
				var notAssigned = Subroutine.EmptySubroutine;
				notAssigned.Name = Resources.NotAssigned;
				return LockCreateNewWithInsert(ref mSubroutineAllWithNotAssigned, SubroutineAll, "mSubscriberPlanAllWithNotAssigned", notAssigned);
			}
		}

		private static RulesCollection mRulesAll;
		public static RulesCollection RulesAll
		{
			get
			{
				// Rules are ordered by Name and serve as the base of RulesAllWithNotAssigned.
				return LockCreateNew(ref mRulesAll, "mRulesAll", new PropertyInfo<string>[] { Rules.Properties.Name });
			}
		}

		//Rule with Not Assigned
		private static RulesCollection mRulesAllWithNotAssigned;
		public static RulesCollection RulesAllWithNotAssigned
		{
			get
			{
				var notAssigned = Rules.EmptyRule;
				notAssigned.Name = Resources.NotAssigned;
				return LockCreateNewWithInsert(ref mRulesAllWithNotAssigned, RulesAll, "mRulesAllWithNotAssigned", notAssigned);
			}
		}

		//Voice Queue
		private static QueueCollection mQueueVoiceOnly;
		public static QueueCollection QueueVoiceOnly
		{
			get
			{
				return LockCreateNew(ref mQueueVoiceOnly, "mQueueVoiceOnly",
					delegate(ref QueueCollection collection)
					{
						// Only voice queues, sorted by the VoiceQueue Name property.
						collection = new QueueCollection().WhereVoiceQueuesOnly().OrderBy(VoiceQueue.Properties.Name).Load();
					});
			}
		}

		//All Queues
		private static QueueCollection mQueue;
		public static QueueCollection Queue
		{
			get
			{
				return LockCreateNew(ref mQueue, "mQueue",
					delegate(ref QueueCollection collection)
					{
						// Every queue type, sorted by the QueueBase Name property; voice, email,
						// chat and SMS queue changes all update this list.
						collection = new QueueCollection().OrderBy(QueueBase.Properties.Name).Load();
					});
			}
		}

		//Voice Queue with Not Assigned
		private static QueueCollection mQueueVoiceOnlyWithNotAssigned;
		public static QueueCollection QueueVoiceOnlyWithNotAssigned
		{
			get
			{
				var notAssigned = VoiceQueue.EmptyQueue;
				notAssigned.Name = Resources.NotAssigned;
				// Built from QueueVoiceOnly, so only voice queues follow the "not assigned" entry.
				return LockCreateNewWithInsert(ref mQueueVoiceOnlyWithNotAssigned, QueueVoiceOnly, "mQueueVoiceOnlyWithNotAssigned", notAssigned);
			}
		}

		private static QueueGroupCollection mQueueGroups;
		public static QueueGroupCollection QueueGroup
		{
			get
			{
				return LockCreateNew(ref mQueueGroups, "mQueueGroups", delegate(ref QueueGroupCollection collection)
				{
					// MediaEntities.QueueGroup is qualified because inside this class QueueGroup
					// names the property being defined here, not the entity type.
					collection = new QueueGroupCollection().OrderBy(MediaEntities.QueueGroup.Properties.Name).Load();
				});
			}
		}

		private static QueueGroupCollection mQueueGroupsWithNotAssigned;
		public static QueueGroupCollection QueueGroupWithNotAssigned
		{
			get
			{
				var notAssigned = MediaEntities.QueueGroup.EmptyQueueGroup;
				notAssigned.Name = Resources.NotAssigned;
				return LockCreateNewWithInsert(ref mQueueGroupsWithNotAssigned, QueueGroup, "mQueueGroupsWithNotAssigned", notAssigned);
			}
		}

		private static PromptCollection mPrompts;
		public static PromptCollection PromptAll
		{
			get
			{
				return LockCreateNew(ref mPrompts, "mPrompts", delegate(ref PromptCollection collection)
				{
					// Prompts and prompt members each load through their own handler, sorted by
					// Name.
					collection = new PromptCollection().OrderBy(Prompt.Properties.Name).Load();
				});
			}
		}

		private static PromptMemberCollection mPromptMembers;
		public static PromptMemberCollection PromptMembers
		{
			get
			{
				return LockCreateNew(ref mPromptMembers, "mPromptMembers", delegate(ref PromptMemberCollection collection)
				{
					collection = new PromptMemberCollection().OrderBy(PromptMember.Properties.Name).Load();
				});
			}
		}

		private static PromptSystemRecordingCollection mSystemRecordingCollection;
		public static PromptSystemRecordingCollection PromptSystemRecording
		{
			get
			{
				return LockCreateNew(ref mSystemRecordingCollection, "mSystemRecordingCollection", delegate(ref PromptSystemRecordingCollection collection)
				{
					// System, custom and text recording lists all sort by the shared
					// PromptRecording Name property; a PromptRecording change is applied to all
					// three.
					collection = new PromptSystemRecordingCollection().OrderBy(PromptRecording.Properties.Name).Load();
				});
			}
		}

		private static PromptCustomRecordingCollection mCustomRecordingCollection;
		public static PromptCustomRecordingCollection PromptCustomRecording
		{
			get
			{
				return LockCreateNew(ref mCustomRecordingCollection, "mCustomRecordingCollection", delegate(ref PromptCustomRecordingCollection collection)
				{
					collection = new PromptCustomRecordingCollection().OrderBy(PromptRecording.Properties.Name).Load();
				});
			}
		}

		private static PromptTextCollection mTextCollection;
		public static PromptTextCollection PromptText
		{
			get
			{
				return LockCreateNew(ref mTextCollection, "mTextCollection", delegate(ref PromptTextCollection collection)
				{
					collection = new PromptTextCollection().OrderBy(PromptRecording.Properties.Name).Load();
				});
			}
		}

		private static DatabaseCollection mDatabases;
		public static DatabaseCollection DatabaseAll
		{
			get
			{
				return LockCreateNew(ref mDatabases, "mDatabases", delegate(ref DatabaseCollection collection)
				{
					// Databases of all provider kinds share this list, sorted by the
					// DatabaseProvider Name property.
					collection = new DatabaseCollection().OrderBy(DatabaseProvider.Properties.Name).Load();
				});
			}
		}

		//CallVariable
		private static CallVariableCollection mCallVariables;
		public static CallVariableCollection CallVariableAll
		{
			get
			{
				// Call variables and workloads are sorted by Name explicitly.
				return LockCreateNew(ref mCallVariables, "mCallVariables", new PropertyInfo<string>[] { CallVariable.Properties.Name });
			}
		}

		private static WorkLoadCollection mWorkLoads;
		public static WorkLoadCollection WorkLoadAll
		{
			get
			{
				return LockCreateNew(ref mWorkLoads, "mWorkLoads", new PropertyInfo<string>[] { WorkLoad.Properties.Name });
			}
		}

		private static SMDROptionsCollection mSmdrOptions;
		public static SMDROptionsCollection SmdrOptions
		{
			get
			{
				// Loaded through a custom handler with no OrderBy, so items keep the order Load
				// returns.
				return LockCreateNew(ref mSmdrOptions, "mSmdrOptions", delegate(ref SMDROptionsCollection collection) { collection = new SMDROptionsCollection().Load(); });
			}
		}

		private static QueueControlPlanCollection mQueueControlPlanCollection;

		private static DNDReasonCodeCollection mDndReasonCode;
		public static DNDReasonCodeCollection DNDReasonCodeAll
		{
			get
			{
				// Reason codes use the default Name ordering through LockCreateNew.
				return LockCreateNew(ref mDndReasonCode, "mDndReasonCode");
			}
		}

		private static MakeBusyReasonCollection mMakeBusyReasons;
		public static MakeBusyReasonCollection MakeBusyCodeAll
		{
			get
			{
				return LockCreateNew(ref mMakeBusyReasons, "mMakeBusyReasons");
			}
		}


		private static QueueConditionCollection mQueueConditions;
		public static QueueConditionCollection QueueConditions
		{
			get
			{
				// Queue conditions load without ordering; their remote changes are fetched through
				// GetQueueConditionEntity.
				return LockCreateNew(ref mQueueConditions, "mQueueConditions", delegate(ref QueueConditionCollection collection) { collection = new QueueConditionCollection().Load(); });
			}
		}

		private static AlarmConfigCollection mAlarmConfigs;
		public static AlarmConfigCollection AlarmConfigs
		{
			get
			{
				return LockCreateNew(ref mAlarmConfigs, "mAlarmConfigs",
					delegate(ref AlarmConfigCollection collection)
					{
						// Alarm configurations also load unordered through a custom handler.
						collection = new AlarmConfigCollection().Load();
					});
			}
		}

		private static BusinessScheduleCollection mBusinessScheduleCollection;

		private static ExtensionCollection mExtensions;
		public static ExtensionCollection Extensions
		{
			get
			{
				// Extensions are sorted by Name explicitly.
				return LockCreateNew(ref mExtensions, "mExtensions", new PropertyInfo<string>[] { Extension.Properties.Name });
			}
		}
		#endregion

		#endregion

		/// <summary>
		/// Resolves a short list name to one cached list. The names map to voice-only or "not
		/// assigned" variants where those exist, and any other name, null included, falls to
		/// default and returns null rather than throwing.
		/// </summary>
		public static IEntityCollection GetList(string name)
		{
			switch (name)
			{
				case "Queue":
					return QueueVoiceOnlyWithNotAssigned;
				case "MediaServer":
					return MediaServerVoiceOnlyWithNotAssigned;
				case "Subroutine":
					return SubroutineAllWithNotAssigned;
				case "Prompt":
					return PromptAll;
				case "DSN":
					return DatabaseAll;
				default:
					return null;
			}
		}

		public static void SyncChanges(IEntityCollection collection)
		{
			// The cast throws InvalidCastException unless the collection also implements
			// IEnumerable<IEntity>; a null collection passes the cast and is ignored by the
			// overload.
			SyncChanges((IEnumerable<IEntity>)collection);
		}

		public static void SyncChanges(IEnumerable<IEntity> collection)
		{
			if (collection != null)
			{
				// Each entity goes through SyncChanges(IEntity), which picks Add for new entities
				// and Edit for the rest.
				collection.ForEach(SyncChanges);
			}
		}

		public static void SyncChanges(IEnumerable<IEntity> collection, EntityDataChangeType changeType)
		{
			if (collection != null)
			{
				// Applies the one given change type to every entity, unlike the overload above
				// that decides per entity.
				collection.ForEach(entity => SyncChanges(entity, changeType));
			}
		}

		public static void SyncDeletes(List<IEntity> deletedItems)
		{
			if (deletedItems != null)
			{
				// Each deleted entity is its own source, so removal uses its ID directly and
				// nothing is fetched.
				deletedItems.ForEach(entity => SyncChanges(entity, EntityDataChangeType.Delete));
			}
		}

		public static void SyncChanges(List<EntityDataChange> changeList)
		{
			// Processes notifications in list order; a null list throws NullReferenceException
			// when the loop starts.
			foreach (var change in changeList)
			{
				// A change from either named process, or any entry whose DeviceTypeFullName is
				// SyncStamp, drops every cache through Reset instead of patching one entity. Later
				// entries in the same list are still processed, but LockSync skips the now null
				// fields.
				if ("w3wp".Equals(change.ProcessName, StringComparison.OrdinalIgnoreCase) ||
					"ZENVAFENWeb".Equals(change.ProcessName, StringComparison.OrdinalIgnoreCase)
					|| "SyncStamp".Equals(change.DeviceTypeFullName, StringComparison.OrdinalIgnoreCase)
					)
				{
					Reset();
				}
				else if (!object.Equals(change.ProcessName, ClientContext.ProcessName) ||
						 !object.Equals(change.ProcessID, ClientContext.ProcessID) ||
						 !object.Equals(change.LastModifiedBy, ClientContext.AuditingName) ||
						 !object.Equals(change.ComputerName, Authentication.Instance.CurrentIdentity.EndPoint.Identifier.ComputerName))
				{
					// Reached only when at least one of process name, process ID, auditing name or
					// computer name differs from this client; a change whose four values all match
					// is skipped. QueueCondition uses a two-part key from Tag, so it has its own
					// loader, and the lambda captures change and ignores its argument.
					if (change.DeviceType == "QueueCondition")
						SyncChanges(change, change.DeviceType, change.ChangeType, source => GetQueueConditionEntity(change));
					else
						SyncChanges(change, change.DeviceType, change.ChangeType, source => GetEntity(change));
					// Tag may carry a nested list of related changes, processed recursively with
					// the same filtering; any other Tag value, such as the string list of a queue
					// condition, gives null here and is ignored.
					var relatedChange = change.Tag as List<EntityDataChange>;
					if (relatedChange != null)
						SyncChanges(relatedChange);
				}
			}
		}

		public static void SyncChanges(IEntity entity, EntityDataChangeType changeType)
		{
			// Uses the runtime class name as the type key, so an entity class whose name has no
			// case in the switch changes nothing. The lambda returns the given entity, so nothing
			// is reloaded.
			SyncChanges(entity, entity.GetType().Name, changeType, source => entity);
		}

		public static void SyncChanges(IEntity entity)
		{
			// A new entity is treated as Add and any other as Edit; both reach LockSync, which
			// swaps by ID or appends.
			SyncChanges(entity, (entity.IsNew ? EntityDataChangeType.Add : EntityDataChangeType.Edit));
		}

		private static IEntity GetEntity(EntityDataChange change)
		{
			if (change.DeviceType == "PromptRecording")
			{
				try
				{
					// Tag is read as a backslash-separated path and its second segment is parsed
					// as a Lookup.Languages value; for a Tag of X\Y\Z the language text is Y.
					var promptFile = change.Tag.ToString().Split('\\');
					return PromptRecording.New(change.Name, (Lookup.Languages)StringEnum.Parse(typeof(Lookup.Languages), promptFile[1]), PromptTypes.Prompt);
				}
				catch (Exception)
				{
					// Any failure, such as a null Tag, a path with one segment or text that is not
					// a language, falls back to Lookup.Languages.English_UnitedStates with the
					// same name and prompt type.
					return PromptRecording.New(change.Name, Lookup.Languages.English_UnitedStates, PromptTypes.Prompt);
				}
			}
			else
			{
				// Resolves the type from its full name and invokes its public static
				// GetByID(Guid), searching base classes too because of FlattenHierarchy. Without
				// an assembly-qualified name, Type.GetType searches only this assembly and the
				// core library; an unresolved name yields null and the chained call throws. A
				// result that is not an IEntity becomes null, which LockSync skips.
				return Type.GetType(change.DeviceTypeFullName).GetMethod("GetByID", BindingFlags.Static | BindingFlags.Public | BindingFlags.FlattenHierarchy, null, new[] { typeof(Guid) }, null).Invoke(null, new object[] { change.ID }) as IEntity;
			}
		}

		private static IEntity GetQueueConditionEntity(EntityDataChange change)
		{
			// Tag must be a List<string> with the record Guid text at index 0 and a number at
			// index 1; any other shape throws from the cast, the Guid constructor or
			// Convert.ToInt16. The target type must expose public static GetSingleRecord(Guid,
			// int).
			var tag = (List<string>)change.Tag;
			return Type.GetType(change.DeviceTypeFullName).GetMethod("GetSingleRecord", BindingFlags.Static | BindingFlags.Public | BindingFlags.FlattenHierarchy, null, new[] { typeof(Guid), typeof(int) }, null).Invoke(null, new object[] { new Guid(tag[0]), Convert.ToInt16(tag[1]) }) as IEntity;
		}

		/// <summary>
		/// Routes one change to every cached field that can hold the changed type; a device type
		/// with no case does nothing. handler is passed down unevaluated, so each LockSync on a
		/// loaded, non-delete field calls it again: a remote Employee edit with all five employee
		/// lists loaded fetches the entity five times.
		/// </summary>
		private static void SyncChanges(object source, string deviceType, EntityDataChangeType changeType, Func<object, IEntity> handler)
		{
			switch (deviceType)
			{
				case nameof(Enterprise):
					LockSync(ref mEnterprises, "mEnterprises", changeType, source, handler);
					// Most cases follow their LockSync calls with LookupManagerEx.Clear for the
					// same collection type, so the other manager's entries of that type are
					// handled in the same step.
					LookupManagerEx.Clear<EnterpriseCollection>();
					break;

				case nameof(SMTPServer):
					LockSync(ref mSmtpServers, "mSmtpServers", changeType, source, handler);
					LookupManagerEx.Clear<SMTPServerCollection>();
					break;

				case nameof(GatewayMediaServer):
					LockSync(ref mGatewayMediaServers, "mGatewayMediaServers", changeType, source, handler);
					LookupManagerEx.Clear<GatewayMediaServerCollection>();
					break;

				// Each multimedia server type updates its own filtered list and the shared
				// multimedia list, then the all, historical and non-historical lists through
				// LockSyncMediaServerAllCollections.
				case nameof(ChatMediaServer):
					LockSync(ref mChatMediaServerOnly, "mChatMediaServerOnly", changeType, source, handler);
					LockSync(ref mMediaServerMultiMediaOnly, "mMediaServerMultiMediaOnly", changeType, source, handler);
					LockSyncMediaServerAllCollections(source, changeType, handler);
					break;

				case nameof(SmsMediaServer):
					LockSync(ref mSmsMediaServerOnly, "mSmsMediaServerOnly", changeType, source, handler);
					LockSync(ref mMediaServerMultiMediaOnly, "mMediaServerMultiMediaOnly", changeType, source, handler);
					LockSyncMediaServerAllCollections(source, changeType, handler);
					break;

				case nameof(EmailMediaServer):
					LockSync(ref mEmailMediaServerOnly, "mEmailMediaServerOnly", changeType, source, handler);
					LockSync(ref mMediaServerMultiMediaOnly, "mMediaServerMultiMediaOnly", changeType, source, handler);
					LockSyncMediaServerAllCollections(source, changeType, handler);
					break;

				case nameof(AgentGroup):
					LockSync(ref mAllAgentGroups, "mAllAgentGroups", changeType, source, handler);
					break;

				case nameof(Agent):
					LockSync(ref mAgentsAll, "mAgentsAll", changeType, source, handler);
					break;

				// Three voice server type names share one case; two are string literals rather
				// than nameof, so renaming those classes would not update these labels.
				case nameof(ICP3300MediaServer):
				case "Callator5000MediaServer":
				case "SIPMediaServer":
					LockSync(ref mMediaServerDeviceMediasOnly, "mMediaServerDeviceMediasOnly", changeType, source, handler);
					LockSync(ref mMediaServerVoiceOnly, "mMediaServerVoiceOnly", changeType, source, handler);
					LockSync(ref mMediaServerOffboardVoiceOnly, "mMediaServerOffboardVoiceOnly", changeType, source, handler);
					LockSyncMediaServerAllCollections(source, changeType, handler);
					break;

				case nameof(SubscriberPlan):
					LockSync(ref mSubscriberPlanAll, "mSubscriberPlanAll", changeType, source, handler);
					LookupManagerEx.Clear<SubscriberPlanCollection>();
					break;

				// The employee case is the one that also syncs the derived blank and "not
				// assigned" lists directly, so these keep their placeholder and gain or swap the
				// changed employee in place.
				case nameof(Employee):
					LockSync(ref mEmployeeAll, "mEmployeeAll", changeType, source, handler);
					LockSync(ref mEmployeeAllWithBlank, "mEmployeeAllWithBlank", changeType, source, handler);
					LockSync(ref mSupervisorsAll, "mSupervisorsAll", changeType, source, handler);
					LockSync(ref mSupervisorsAllWithBlank, "mSupervisorsAllWithBlank", changeType, source, handler);
					LockSync(ref mEmployeeAllWithNotAssigned, "mEmployeeAllWithNotAssigned", changeType, source, handler);
					LookupManagerEx.Clear<EmployeeCollection>();
					break;

				case nameof(CarrierPlan):
					LockSync(ref mCarrierPlanAll, "mCarrierPlanAll", changeType, source, handler);
					LookupManagerEx.Clear<CarrierPlanCollection>();
					break;

				case nameof(Rate):
					LockSync(ref mRateAll, "mRateAll", changeType, source, handler);
					LookupManagerEx.Clear<RateCollection>();
					break;

				case nameof(CallType):
					LockSync(ref mCallTypeAll, "mCallTypeAll", changeType, source, handler);
					LookupManagerEx.Clear<CallTypeCollection>();
					break;

				case nameof(Sites):
					LockSync(ref mSites, "mSites", changeType, source, handler);
					LookupManagerEx.Clear<SiteCollection>();
					break;

				case nameof(SecurityRole):
					LockSync(ref mSecurityRoles, "mSecurityRoles", changeType, source, handler);
					LookupManagerEx.Clear<SecurityRoleCollection>();
					break;

				case nameof(Cluster):
					LockSync(ref mClusters, "mClusters", changeType, source, handler);
					LookupManagerEx.Clear<ClusterCollection>();
					break;

				case nameof(Computer):
					LockSync(ref mComputers, "mComputers", changeType, source, handler);
					LookupManagerEx.Clear<ComputerCollection>();
					break;

				case nameof(Gateway):
					LockSync(ref mGateways, "mGateways", changeType, source, handler);
					LookupManagerEx.Clear<GatewayCollection>();
					break;

				// Holiday and Holidays both update mHolidays; nameof(Holidays) yields the text
				// Holidays.
				case nameof(Holiday):
				case nameof(Holidays):
					LockSync(ref mHolidays, "mHolidays", changeType, source, handler);
					LookupManagerEx.Clear<HolidayCollection>();
					break;

				case nameof(HuntGroup):
					LockSync(ref mHuntgroups, "mHuntgroups", changeType, source, handler);
					LookupManagerEx.Clear<HuntGroupCollection>();
					break;

				case nameof(Extension):
					LockSync(ref mExtensions, "mExtensions", changeType, source, handler);
					LookupManagerEx.Clear<ExtensionCollection>();
					break;

				// Both spellings of the callflow type name are accepted; only the base mCallflow
				// list is patched here.
				case nameof(Callflow):
				case "CallFlow":
					LockSync(ref mCallflow, "mCallflow", changeType, source, handler);
					LookupManagerEx.Clear<CallflowCollection>();
					break;

				case nameof(ScheduleExclusionDaysList):
					LockSync(ref mScheduleExclusionDaysLists, "mScheduleExclusionDaysLists", changeType, source, handler);
					LookupManagerEx.Clear<ScheduleExclusionDaysListCollection>();
					break;

				case nameof(BusinessSchedule):
					LockSync(ref mSchedules, "mSchedules", changeType, source, handler);
					LookupManagerEx.Clear<BusinessScheduleCollection>();
					break;

				case nameof(ScheduleExclusionDay):
					LockSync(ref mScheduleExclusionDays, "mScheduleExclusionDays", changeType, source, handler);
					// An exclusion-day change patches the day list and calls LookupManagerEx.Clear
					// for the exclusion-day list collection type.
					LookupManagerEx.Clear<ScheduleExclusionDaysListCollection>();
					break;

				case nameof(TimeSlot):
					LockSync(ref mAllTimeSlots, "mAllTimeSlots", changeType, source, handler);
					LookupManagerEx.Clear<TimeSlotCollection>();
					break;

				case nameof(Country):
					LockSync(ref mAllCountries, "mAllCountries", changeType, source, handler);
					LookupManagerEx.Clear<CountryCollection>();
					break;

				case nameof(Region):
					LockSync(ref mAllRegion, "mAllRegion", changeType, source, handler);
					LookupManagerEx.Clear<RegionCollection>();
					break;

				case nameof(SmsProvider):
					LockSync(ref mSmsProvidersAll, "mSmsProvidersAll", changeType, source, handler);
					LookupManagerEx.Clear<SmsProviderCollection>();
					break;

				// Voice and SIP queue changes patch both the voice-only list and the list of all
				// queues.
				case nameof(VoiceQueue):
				case "SIPQueue":
					LockSync(ref mQueueVoiceOnly, "mQueueVoiceOnly", changeType, source, handler);
					LockSync(ref mQueue, "mQueue", changeType, source, handler);
					LookupManagerEx.Clear<QueueCollection>();
					break;

				// Email, chat and SMS queues exist only in the all-queue list, so only that one is
				// patched.
				case nameof(EmailQueue):
				case nameof(ChatQueue):
				case "SMSQueue":
					LockSync(ref mQueue, "mQueue", changeType, source, handler);
					LookupManagerEx.Clear<QueueCollection>();
					break;

				case nameof(Subroutine):
					LockSync(ref mSubroutineAll, "mSubroutineAll", changeType, source, handler);
					LookupManagerEx.Clear<SubroutineCollection>();
					break;

				// nameof yields only the last identifier, so this case matches the text Rules.
				case nameof(IntelligentQueue.Rules):
					LockSync(ref mRulesAll, "mRulesAll", changeType, source, handler);
					LookupManagerEx.Clear<RulesCollection>();
					break;

				case nameof(QueueGroup):
					LockSync(ref mQueueGroups, "mQueueGroups", changeType, source, handler);
					LookupManagerEx.Clear<QueueGroupCollection>();
					break;

				case nameof(Prompt):
					// nameof(mPrompts) ties the lock key to the field name at compile time, so a
					// rename keeps the key valid.
					LockSync(ref mPrompts, nameof(mPrompts), changeType, source, handler);
					LookupManagerEx.Clear<PromptCollection>();
					break;

				case nameof(PromptMember):
					LockSync(ref mPromptMembers, nameof(mPromptMembers), changeType, source, handler);
					LookupManagerEx.Clear<PromptMemberCollection>();
					break;

				case nameof(CallVariable):
					LockSync(ref mCallVariables, "mCallVariables", changeType, source, handler);
					LookupManagerEx.Clear<CallVariableCollection>();
					break;

				case nameof(WorkLoad):
					LockSync(ref mWorkLoads, "mWorkLoads", changeType, source, handler);
					LookupManagerEx.Clear<WorkLoadCollection>();
					break;

				case "QueueControlPlan":
					LockSync(ref mQueueControlPlanCollection, "mQueueControlPlanCollection", changeType, source, handler);
					LookupManagerEx.Clear<QueueControlPlanCollection>();
					break;

				case nameof(QueueCondition):
					LockSync(ref mQueueConditions, "mQueueConditions", changeType, source, handler);
					LookupManagerEx.Clear<QueueConditionCollection>();
					break;

				case nameof(AlarmConfig):
					LockSync(ref mAlarmConfigs, "mAlarmConfigs", changeType, source, handler);
					LookupManagerEx.Clear<AlarmConfigCollection>();
					break;

				// Three database provider types share one cached list of all databases.
				case nameof(MSSQLDatabase):
				case nameof(ODBCDatabase):
				case nameof(OleDatabase):
					LockSync(ref mDatabases, "mDatabases", changeType, source, handler);
					LookupManagerEx.Clear<DatabaseCollection>();
					break;

				// A recording change is applied to all three recording lists, since one type name
				// covers custom, system and text recordings; an Add goes into each loaded list
				// through Swap-or-Add.
				case nameof(PromptRecording):
					LockSync(ref mCustomRecordingCollection, "mCustomRecordingCollection", changeType, source, handler);
					LockSync(ref mSystemRecordingCollection, "mSystemRecordingCollection", changeType, source, handler);
					LockSync(ref mTextCollection, "mTextCollection", changeType, source, handler);
					LookupManagerEx.Clear<PromptSystemRecordingCollection>();
					LookupManagerEx.Clear<PromptTextCollection>();
					break;
			}
		}

		/// <summary>
		/// Shared tail for every media server case: patches the all, historical and non-historical
		/// lists, then calls LookupManagerEx.Clear for MediaServerCollection.
		/// </summary>
		private static void LockSyncMediaServerAllCollections(object source, EntityDataChangeType changeType, Func<object, IEntity> handler)
		{
			LockSync(ref mMediaServerAll, "mMediaServerAll", changeType, source, handler);
			LockSync(ref mMediaServerHistoricalOnly, "mMediaServerHistoricalOnly", changeType, source, handler);
			LockSync(ref mMediaServerNonHistoricalOnly, "mMediaServerNonHistoricalOnly", changeType, source, handler);
			LookupManagerEx.Clear<MediaServerCollection>();
		}

		/// <summary>
		/// Reset the lookup managers completly since a new database is connected
		/// and refresh all the collections
		/// </summary>
		public static void RefreshAll()
		{
			// Reloads each cache that is already loaded, in place, keeping the same instances so
			// holders of a reference see new contents; null fields are skipped. A field whose lock
			// is held at that moment is also skipped rather than waited for.
			RefreshCollection(mSmtpServers, "mSmtpServers");
			RefreshCollection(mGatewayMediaServers, "mGatewayMediaServers");
			RefreshCollection(mSmdrOptions, "mSmdrOptions");
			RefreshCollection(mEnterprises, "mEnterprises");
			RefreshCollection(mMediaServerAll, "mMediaServerAll");
			RefreshCollection(mMediaServerDeviceMediasOnly, "mMediaServerDeviceMediasOnly");
			RefreshCollection(mChatMediaServerOnly, "mChatMediaServerOnly");
			RefreshCollection(mOpenMediaMediaServerOnly, "mOpenMediaMediaServerOnly");
			RefreshCollection(mSmsMediaServerOnly, "mSmsMediaServerOnly");
			RefreshCollection(mEmailMediaServerOnly, "mEmailMediaServerOnly");
			// Derived lists go through RefreshCollectionWithInsert so the placeholder is put back
			// at index 0 after the reload.
			RefreshCollectionWithInsert(mMediaServerDevicesMediaOnlyWithNotAssigned, "mMediaServerDevicesMediaOnlyWithNotAssigned");
			RefreshCollection(mMediaServerVoiceOnly, "mMediaServerVoiceOnly");
			RefreshCollection(mMediaServerOffboardVoiceOnly, "mMediaServerOffboardVoiceOnly");
			RefreshCollectionWithInsert(mMediaServerVoiceOnlyWithNotAssigned, "mMediaServerVoiceOnlyWithNotAssigned");
			RefreshCollection(mMediaServerMultiMediaOnly, "mMediaServerMultiMediaOnly");
			RefreshCollection(mSubscriberPlanAll, "mSubscriberPlanAll");
			RefreshCollectionWithInsert(mSubscriberPlanAllWithNotAssigned, "mSubscriberPlanAllWithNotAssigned");
			RefreshCollection(mEmployeeAll, "mEmployeeAll");
			RefreshCollectionWithInsert(mEmployeeAllWithBlank, "mEmployeeAllWithBlank");
			RefreshCollectionWithInsert(mEmployeeAllWithNotAssigned, "mEmployeeAllWithNotAssigned");
			RefreshCollection(mCarrierPlanAll, "mCarrierPlanAll");
			RefreshCollectionWithInsert(mCarrierPlanAllWithNotAssigned, "mCarrierPlanAllWithNotAssigned");
			RefreshCollection(mRateAll, "mRateAll");
			RefreshCollectionWithInsert(mRateAllWithNotAssigned, "mRateAllWithNotAssigned");
			RefreshCollection(mCallTypeAll, "mCallTypeAll");
			RefreshCollectionWithInsert(mCallTypeAllWithNotAssigned, "mCallTypeAllWithNotAssigned");
			RefreshCollection(mSites, "mSites");
			RefreshCollectionWithInsert(mSitesWithBlank, "mSitesWithBlank");
			RefreshCollectionWithInsert(mSitesWithNotAssigned, "mSitesWithNotAssigned");
			RefreshCollection(mSecurityRoles, "mSecurityRoles");
			RefreshCollectionWithInsert(mSecurityRolesWithBlank, "mSecurityRolesWithBlank");
			RefreshCollectionWithInsert(mSecurityRolesWithNotAssigned, "mSecurityRolesWithNotAssigned");
			RefreshCollection(mClusters, "mClusters");
			RefreshCollectionWithInsert(mClustersWithBlank, "mClustersWithBlank");
			RefreshCollection(mComputers, "mComputers");
			RefreshCollectionWithInsert(mComputersWithNotAssigned, "mComputersWithNotAssigned");
			RefreshCollection(mGateways, "mGateways");
			RefreshCollection(mHolidays, "mHolidays");
			RefreshCollectionWithInsert(mHolidaysWithBlank, "mHolidaysWithBlank");
			RefreshCollectionWithInsert(mHolidaysWithNotAssigned, "mHolidaysWithNotAssigned");
			RefreshCollection(mHuntgroups, "mHuntgroups");
			RefreshCollection(mCallflow, "mCallflow");
			RefreshCollection(mCallflowAllNotAssigned, "mCallflowAllNotAssigned");
			RefreshCollection(mScheduleExclusionDaysLists, "mScheduleExclusionDaysLists");
			RefreshCollectionWithInsert(mScheduleExclusionDaysListsWithBlank, "mScheduleExclusionDaysListsWithBlank");
			RefreshCollectionWithInsert(mScheduleExclusionDaysListsWithNotAssigned, "mScheduleExclusionDaysListsWithNotAssigned");
			RefreshCollection(mSchedules, "mSchedules");
			RefreshCollectionWithInsert(mSchedulesWithBlank, "mSchedulesWithBlank");
			RefreshCollectionWithInsert(mSchedulesWithNotAssigned, "mSchedulesWithNotAssigned");
			RefreshCollection(mScheduleExclusionDays, "mScheduleExclusionDays");
			RefreshCollection(mAllTimeSlots, "mAllTimeSlots");
			RefreshCollection(mAllCountries, "mAllCountries");
			RefreshCollection(mAllRegion, "mAllRegion");
			RefreshCollection(mSmsProvidersAll, "mSmsProvidersAll");
			RefreshCollection(mQueueVoiceOnly, "mQueueVoiceOnly");
			RefreshCollection(mQueue, "mQueue");
			RefreshCollection(mQueueVoiceOnlyWithNotAssigned, "mQueueVoiceOnlyWithNotAssigned");
			RefreshCollection(mSubroutineAll, "mSubroutineAll");
			RefreshCollection(mAllAgentGroups, "mAllAgentGroups");
			RefreshCollection(mAgentsAll, "mAgentsAll");
			RefreshCollection(mSubroutineAllWithNotAssigned, "mSubroutineAllWithNotAssigned");
			RefreshCollection(mRulesAll, "mRulesAll");
			RefreshCollection(mRulesAllWithNotAssigned, "mRulesAllWithNotAssigned");
			RefreshCollection(mQueueGroups, "mQueueGroups");
			RefreshCollection(mQueueGroupsWithNotAssigned, "mQueueGroupsWithNotAssigned");
			RefreshCollection(mPrompts, "mPrompts");
			RefreshCollection(mPromptMembers, "mPromptMembers");
			RefreshCollection(mDatabases, "mDatabases");
			RefreshCollection(mCallVariables, "mCallVariables");
			RefreshCollection(mWorkLoads, "mWorkLoads");
			RefreshCollection(mMediaServerCallatorOnly, "mMediaServerCallatorOnly");
			RefreshCollection(mMediaServerHistoricalOnly, "mMediaServerHistoricalOnly");
			RefreshCollection(mMediaServerNonHistoricalOnly, "mMediaServerNonHistoricalOnly");
			RefreshCollection(mQueueConditions, "mQueueConditions");
			RefreshCollection(mAlarmConfigs, "mAlarmConfigs");
			RefreshCollection(mBusinessScheduleCollection, "mBusinessScheduleCollection");
			RefreshCollection(mExtensions, "mExtensions");
			RefreshCollection(mCustomRecordingCollection, "mCustomRecordingCollection");
			RefreshCollection(mTextCollection, "mTextCollection");
			RefreshCollection(mSystemRecordingCollection, "mSystemRecordingCollection");
			RefreshCollection(mQueueControlPlanCollection, "mQueueControlPlanCollection");

			#region LookupManagerEx 

			// The other manager is reset after this class's own lists have been reloaded.
			LookupManagerEx.Reset();

			#endregion
		}

		/// <summary>
		/// Reset the lookup managers completly since a new database is connected
		/// </summary>
		public static void Reset()
		{
			#region LookupManagerEx

			// Clears the other manager first, then sets each listed field to null under its lock
			// so the next getter reloads from the current data provider. A new cached field is
			// only cleared if it is added to this list.
			LookupManagerEx.Reset();

			#endregion

			ResetEnterprise();
			Reset(ref mSmdrOptions, "mSmdrOptions");
			Reset(ref mMediaServerAll, "mMediaServerAll");
			Reset(ref mMediaServerDeviceMediasOnly, "mMediaServerDeviceMediasOnly");
			Reset(ref mSmsMediaServerOnly, "mSmsMediaServerOnly");
			Reset(ref mEmailMediaServerOnly, "mEmailMediaServerOnly");
			Reset(ref mOpenMediaMediaServerOnly, "mOpenMediaMediaServerOnly");
			Reset(ref mChatMediaServerOnly, "mChatMediaServerOnly");
			Reset(ref mMediaServerDevicesMediaOnlyWithNotAssigned, "mMediaServerDevicesMediaOnlyWithNotAssigned");
			Reset(ref mMediaServerVoiceOnly, "mMediaServerVoiceOnly");
			Reset(ref mMediaServerOffboardVoiceOnly, "mMediaServerOffboardVoiceOnly");
			Reset(ref mMediaServerVoiceOnlyWithNotAssigned, "mMediaServerVoiceOnlyWithNotAssigned");
			Reset(ref mMediaServerMultiMediaOnly, "mMediaServerMultiMediaOnly");
			Reset(ref mSubscriberPlanAll, "mSubscriberPlanAll");
			Reset(ref mSubscriberPlanAllWithNotAssigned, "mSubscriberPlanAllWithNotAssigned");
			Reset(ref mEmployeeAll, "mEmployeeAll");
			Reset(ref mEmployeeAllWithBlank, "mEmployeeAllWithBlank");
			Reset(ref mEmployeeAllWithNotAssigned, "mEmployeeAllWithNotAssigned");
			Reset(ref mCarrierPlanAll, "mCarrierPlanAll");
			Reset(ref mCarrierPlanAllWithNotAssigned, "mCarrierPlanAllWithNotAssigned");
			Reset(ref mRateAll, "mRateAll");
			Reset(ref mRateAllWithNotAssigned, "mRateAllWithNotAssigned");
			Reset(ref mCallTypeAll, "mCallTypeAll");
			Reset(ref mCallTypeAllWithNotAssigned, "mCallTypeAllWithNotAssigned");
			Reset(ref mSites, "mSites");
			Reset(ref mSitesWithBlank, "mSitesWithBlank");
			Reset(ref mSitesWithNotAssigned, "mSitesWithNotAssigned");
			Reset(ref mSecurityRoles, "mSecurityRoles");
			Reset(ref mSecurityRolesWithBlank, "mSecurityRolesWithBlank");
			Reset(ref mSecurityRolesWithNotAssigned, "mSecurityRolesWithNotAssigned");
			Reset(ref mClusters, "mClusters");
			Reset(ref mClustersWithBlank, "mClustersWithBlank");
			Reset(ref mComputers, "mComputers");
			Reset(ref mComputersWithNotAssigned, "mComputersWithNotAssigned");
			Reset(ref mGateways, "mGateways");
			Reset(ref mHolidays, "mHolidays");
			Reset(ref mHolidaysWithBlank, "mHolidaysWithBlank");
			Reset(ref mHolidaysWithNotAssigned, "mHolidaysWithNotAssigned");
			Reset(ref mHuntgroups, "mHuntgroups");
			Reset(ref mCallflow, "mCallflow");
			Reset(ref mCallflowAllNotAssigned, "mCallflowAllNotAssigned");
			Reset(ref mScheduleExclusionDaysLists, "mScheduleExclusionDaysLists");
			Reset(ref mScheduleExclusionDaysListsWithBlank, "mScheduleExclusionDaysListsWithBlank");
			Reset(ref mScheduleExclusionDaysListsWithNotAssigned, "mScheduleExclusionDaysListsWithNotAssigned");
			Reset(ref mSchedules, "mSchedules");
			Reset(ref mSchedulesWithBlank, "mSchedulesWithBlank");
			Reset(ref mSchedulesWithNotAssigned, "mSchedulesWithNotAssigned");
			Reset(ref mScheduleExclusionDays, "mScheduleExclusionDays");
			Reset(ref mAllTimeSlots, "mAllTimeSlots");
			Reset(ref mQueueVoiceOnly, "mQueueVoiceOnly");
			Reset(ref mQueue, "mQueue");
			Reset(ref mQueueVoiceOnlyWithNotAssigned, "mQueueVoiceOnlyWithNotAssigned");
			Reset(ref mSubroutineAll, "mSubroutineAll");
			Reset(ref mAllAgentGroups, "mAllAgentGroups");
			Reset(ref mAgentsAll, "mAgentsAll");
			Reset(ref mSubroutineAllWithNotAssigned, "mSubroutineAllWithNotAssigned");
			Reset(ref mRulesAll, "mRulesAll");
			Reset(ref mRulesAllWithNotAssigned, "mRulesAllWithNotAssigned");
			Reset(ref mQueueGroups, "mQueueGroups");
			Reset(ref mQueueGroupsWithNotAssigned, "mQueueGroupsWithNotAssigned");
			Reset(ref mPrompts, "mPrompts");
			Reset(ref mPromptMembers, "mPromptMembers");
			Reset(ref mDatabases, "mDatabases");
			Reset(ref mCallVariables, "mCallVariables");
			Reset(ref mWorkLoads, "mWorkLoads");
			Reset(ref mMediaServerCallatorOnly, "mMediaServerCallatorOnly");
			Reset(ref mMediaServerHistoricalOnly, "mMediaServerHistoricalOnly");
			Reset(ref mMediaServerNonHistoricalOnly, "mMediaServerNonHistoricalOnly");
			Reset(ref mQueueConditions, "mQueueConditions");
			Reset(ref mAlarmConfigs, "mAlarmConfigs");
			Reset(ref mBusinessScheduleCollection, "mBusinessScheduleCollection");
			Reset(ref mExtensions, "mExtensions");
			Reset(ref mCustomRecordingCollection, "mCustomRecordingCollection");
			Reset(ref mTextCollection, "mTextCollection");
			Reset(ref mSystemRecordingCollection, "mSystemRecordingCollection");
			Reset(ref mQueueControlPlanCollection, "mQueueControlPlanCollection");
			Reset(ref mGatewayMediaServers, "mGatewayMediaServers");
		}

		/// <summary>
		/// Reset the HolidayCollection of Lookup manager when updating Holidays
		/// </summary>
		public static void ResetScheduleExclusionDaysLists()
		{
			// Reloads the exclusion-day caches in place, base lists first; each derived list runs
			// its own Load and then gets its placeholder back.
			RefreshCollection(mScheduleExclusionDays, "mScheduleExclusionDays");
			RefreshCollection(mScheduleExclusionDaysLists, "mScheduleExclusionDaysLists");
			RefreshCollectionWithInsert(mScheduleExclusionDaysListsWithBlank, "mScheduleExclusionDaysListsWithBlank");
			RefreshCollectionWithInsert(mScheduleExclusionDaysListsWithNotAssigned, "mScheduleExclusionDaysListsWithNotAssigned");

			#region Clear Dependent LookupManagerEx Collections

			// Calls LookupManagerEx.Clear for the exclusion-day list collection type after the
			// reload.
			LookupManagerEx.Clear<ScheduleExclusionDaysListCollection>();

			#endregion
		}

		public static void ResetCallTypes()
		{
			// Despite the name, this reloads the existing instances in place instead of nulling
			// them, so references held elsewhere stay valid.
			RefreshCollection(mCallTypeAll, "mCallTypeAll");
			RefreshCollectionWithInsert(mCallTypeAllWithNotAssigned, "mCallTypeAllWithNotAssigned");
		}

		public static void ResetRates()
		{
			// Reloads the base rate list and its "not assigned" copy in place, with the
			// placeholder put back first.
			RefreshCollection(mRateAll, "mRateAll");
			RefreshCollectionWithInsert(mRateAllWithNotAssigned, "mRateAllWithNotAssigned");
		}

		public static void ResetEnterprise()
		{
			// Unlike the refresh helpers, this nulls the field, so the next read of Enterprises or
			// Enterprise queries again.
			Reset(ref mEnterprises, "mEnterprises");
		}

		public static void ResetSMTPServer()
		{
			Reset(ref mSmtpServers, "mSmtpServers");
		}

		public static void ResetGatewayMediaServer()
		{
			Reset(ref mGatewayMediaServers, "mGatewayMediaServers");
		}

		public static void ResetAgentsAll()
		{
			// Nulls the agents cache so AgentsAll reloads on next access.
			Reset(ref mAgentsAll, "mAgentsAll");
		}

		public static void ResetMediaServerCollections()
		{
			// Reloads every loaded media-server list in place; fields that are still null or whose
			// lock is busy are left as they are.
			RefreshCollection(mMediaServerAll, "mMediaServerAll");
			RefreshCollection(mMediaServerCallatorOnly, "mMediaServerCallatorOnly");
			RefreshCollection(mMediaServerVoiceOnly, "mMediaServerVoiceOnly");
			RefreshCollection(mMediaServerOffboardVoiceOnly, "mMediaServerOffboardVoiceOnly");
			RefreshCollection(mMediaServerDeviceMediasOnly, "mMediaServerDeviceMediasOnly");
			RefreshCollection(mSmsMediaServerOnly, "mSmsMediaServerOnly");
			RefreshCollection(mEmailMediaServerOnly, "mEmailMediaServerOnly");
			RefreshCollection(mOpenMediaMediaServerOnly, "mOpenMediaMediaServerOnly");
			RefreshCollection(mChatMediaServerOnly, "mChatMediaServerOnly");
			RefreshCollection(mMediaServerMultiMediaOnly, "mMediaServerMultiMediaOnly");
			RefreshCollection(mMediaServerOnBoardVoiceOnly, "mMediaServerOnBoardVoiceOnly");
			RefreshCollection(mMediaServerHistoricalOnly, "mMediaServerHistoricalOnly");
			RefreshCollection(mMediaServerNonHistoricalOnly, "mMediaServerNonHistoricalOnly");
			RefreshCollection(mMediaServerElderixOnly, "mMediaServerElderixOnly");
			RefreshCollectionWithInsert(mMediaServerDevicesMediaOnlyWithNotAssigned, "mMediaServerDevicesMediaOnlyWithNotAssigned");
			RefreshCollectionWithInsert(mMediaServerVoiceOnlyWithNotAssigned, "mMediaServerVoiceOnlyWithNotAssigned");
			RefreshCollectionWithInsert(mMediaServerDevicesMediaOnlyWithNotAssigned, "mMediaServerDevicesMediaOnlyWithNotAssigned");

		}

		public static void ResetPromptMembers()
		{
			// The three helpers below each reload one loaded list in place through
			// RefreshCollection.
			RefreshCollection(mPromptMembers, "mPromptMembers");
		}

		public static void ResetQueueConditions()
		{
			RefreshCollection(mQueueConditions, "mQueueConditions");
		}

		public static void ResetAlarmConfigs()
		{
			RefreshCollection(mAlarmConfigs, "mAlarmConfigs");
		}

		public static void ResetBusinessScheduleCollection()
		{
			RefreshCollection(mBusinessScheduleCollection, "mBusinessScheduleCollection");
		}

		private static void Reset<T>(ref T collection, string fieldName)
			where T : class
		{
			// Taking the field's lock means the null is not written while another thread is inside
			// LockCreateNew for the same field. Only the field is cleared; a caller still holding
			// the old instance keeps its items.
			lock (mLockMap[fieldName]) { collection = null; }
		}

		/// <summary>
		/// Auto synchronizing will sync lookup manager's collection items with changes 
		/// caused by events on other computers that access the same DB and PS.
		/// </summary>
		private static bool mAutoSynchronizingChanges = false;
		/// <summary>
		/// Subscribes once per process: EntityDataChanged feeds SyncChanges and a data-provider
		/// change triggers a full Reset. The flag makes later calls do nothing, and nothing here
		/// unsubscribes.
		/// </summary>
		public static void AutoSynchronizeChanges()
		{
			if (!mAutoSynchronizingChanges)
			{
				BusinessObjects.Enterprise.EntityDataChanged += (sender, args) =>
				{
					Logger.Log(Level.Debug, "LookUpManager syncing changes.");
					SyncChanges(args.ChangeList);
				};


				DataProviderManager.CurrentProviderChanged += () =>
				{
					Logger.Log(Level.Debug, "Clearing lookups because data provider changed.");
					Reset();
				};


				Logger.Log(Level.Debug, "LookUpManager registered for changes.");
				mAutoSynchronizingChanges = true;
			}
		}

		private static List<KeyValuePair<int, string>> Create15MinuteIntervals(TimeSpan aStartTime)
		{

			List<KeyValuePair<int, string>> intervalsList = new List<KeyValuePair<int, string>>();
			// 96 iterations cover 24 hours at four slots per hour; the keys are the indices 0 to
			// 95.
			for (int i = 0; i < 96; i++)
			{
				if (i == 0)
				{
					// DateTime(ticks) turns the offset into a time of day on the first day of year
					// 1, formatted with a fixed culture so the text is always HH:mm with a colon.
					intervalsList.Add(new KeyValuePair<int, string>(i, new DateTime(aStartTime.Ticks).ToString("HH:mm", CultureInfo.GetCultureInfo("en-US"))));
				}
				else
				{
					// Each slot is derived by parsing the previous slot's text and adding 15
					// minutes, so the list depends on that text staying readable by
					// TimeSpan.Parse.
					TimeSpan SpanFromPrevPeri = TimeSpan.Parse(intervalsList[i - 1].Value);
					TimeSpan NextTimeSpan = SpanFromPrevPeri.Add(TimeSpan.FromMinutes(15));
					double CheckTotalHours = NextTimeSpan.TotalHours;
					// A total of exactly 24 hours would format as 00:00 through DateTime, so it is
					// written as 24:00. With a 15-minute start, index 95 is 00:15 + 95 × 15 min =
					// 24:00, and being the last entry it is never parsed back.
					intervalsList.Add(new KeyValuePair<int, string>(i, CheckTotalHours.Equals(24.0) ? "24:00" : new DateTime(NextTimeSpan.Ticks).ToString("HH:mm", CultureInfo.GetCultureInfo("en-US"))));
				}
			}
			return intervalsList;
		}

		private static void RefreshCollectionWithInsert(IEntityCollection collection, string fieldName)
		{
			if (collection != null)
			{
				// The placeholder is looked up by Guid.Empty before Load runs and inserted again
				// at index 0 afterwards, which keeps it first in the reloaded list.
				var notAssignedEntity = collection.GetByID(Guid.Empty);
				var lockObj = mLockMap[fieldName];
				// If another thread holds the field's lock, the refresh is skipped instead of
				// waited for, so the list keeps its current contents.
				if (Monitor.TryEnter(lockObj))
				{
					try
					{
						collection.Load();
						// Change notifications are turned off before the placeholder is inserted,
						// so the insert raises no list-change event.
						collection.RaiseListChangedEvents = false;
						collection.Insert(0, notAssignedEntity);
					}
					finally { Monitor.Exit(lockObj); }
				}
			}
		}

		private static void RefreshCollection(IEntityCollection collection, string fieldName)
		{
			if (collection != null)
			{
				var lockObj = mLockMap[fieldName];
				// Same skip-when-busy rule as the insert variant: a held lock means this reload
				// does not happen.
				if (Monitor.TryEnter(lockObj))
				{
					try
					{
						collection.Load();
					}
					finally { Monitor.Exit(lockObj); }
				}
			}
		}


		/// <summary>
		/// Passes a null order list, which makes the collection sort by its Name property.
		/// </summary>
		private static T LockCreateNew<T>(ref T collection, string fieldName)
			where T : class, IEntityCollection, new()
		{
			return LockCreateNew(ref collection, fieldName, (IEnumerable<IPropertyInfo>)null);
		}

		private static T LockCreateNew<T>(ref T collection, string fieldName, IEnumerable<IPropertyInfo> orderByColumns)
			where T : class, IEntityCollection, new()
		{
			return LockCreateNew(ref collection, fieldName, delegate(ref T entityCollection) //Done to prevent recompiling with C#3.0
			{
				// A fresh collection is built and only assigned to the cached field through the
				// ref once the handler finishes each step.
				entityCollection = new T();

				// When no order list is given, sorting falls back to the collection's own Name
				// property, found by its string name.
				if (orderByColumns == null)
					orderByColumns = new[] { entityCollection.GetChildPropertyInfoByName("Name") };

				// Aggregate applies OrderBy once per property, in array order, starting from the
				// new collection; for EmployeeAll that is LastName and then FirstName.
				if (orderByColumns != null)
					entityCollection = orderByColumns.Aggregate(entityCollection, (current, propInfo) => (T)current.OrderBy(propInfo));

				// Load's result is cast back to T and stored, so the cached field holds the loaded
				// collection.
				entityCollection = (T)entityCollection.Load();
				// List-change notifications are turned off on the cached collection, so later
				// Swap, Add and Erase calls from sync raise no such events.
				entityCollection.RaiseListChangedEvents = false;
			});
		}


		/// <summary>
		/// Takes the cache field by ref so the handler assigns the new collection directly into the
		/// static field while the caller holds its lock.
		/// </summary>
		private delegate void LockNewHandler<T>(ref T aEntityCollection);
		/// <summary>
		/// The null test runs inside the lock, so only one thread builds a given list. If the
		/// handler throws, the field stays null, the lock is released and the exception propagates,
		/// so the next call tries again.
		/// </summary>
		private static T LockCreateNew<T>(ref T entityCollection, string fieldName, LockNewHandler<T> handler)
			where T : class, ICollection, new()
		{
			var lockObj = mLockMap[fieldName];
			if (Monitor.TryEnter(lockObj))
			{
				try
				{
					if (entityCollection == null)
						handler(ref entityCollection);
				}
				finally
				{
					Monitor.Exit(lockObj);
				}
			}
			else
			{
				// The empty lock body only waits for the thread that holds the lock; the field is
				// then read through the ref, returning whatever that thread stored, null included.
				lock (lockObj) { } //Sync here
			}

			return entityCollection;
		}

		/// <summary>
		/// Receives the cache field by ref, the loaded base list and the placeholder to put in
		/// front.
		/// </summary>
		private delegate void LockNewWithInsertHandler<T, in C>(ref T collection, T baseCollection, C itemToInsert);
		private static T LockCreateNewWithInsert<T, C>(ref T collection, T baseCollection, string fieldName, C itemToInsert)
			where T : class, IEntityCollection, new()
			where C : class, IEntity
		{
			return LockCreateNewWithInsert(ref collection, baseCollection, fieldName, itemToInsert,
			delegate(ref T entityCollection, T baseEntityCollection, C entityToInsert) //Done to prevent recompiling with C#3.0
			{
				// The derived list comes from Clone of the base list, so it is a separate
				// collection object from the base cache.
				entityCollection = (T)baseEntityCollection.Clone();
				entityCollection.RaiseListChangedEvents = false;
				// Index 0 puts the blank or "not assigned" entry first; a base list of 3 items
				// yields 4, placeholder first.
				entityCollection.Insert(0, entityToInsert);
			});
		}


		private static T LockCreateNewWithInsert<T, C>(ref T collection, T baseCollection, string fieldName, C itemToInsert, LockNewWithInsertHandler<T, C> handler)
			where T : class, ICollection, new()
			where C : class, IEntity
		{
			// Only a null field leads to the lock; an already built list is returned without
			// locking.
			if (collection == null)
			{
				var lockObj = mLockMap[fieldName];
				if (Monitor.TryEnter(lockObj))
				{
					try
					{
						handler(ref collection, baseCollection, itemToInsert);
					}
					finally { Monitor.Exit(lockObj); }
				}
				else
				{
					// Waits for the building thread to finish, then returns whatever it stored in
					// the field.
					lock (lockObj) { } //Sync here
				}
			}

			return collection;
		}

		private static void LockSyncDeletesOnly<T>(ref T collection, string fieldName, Guid itemId)
			where T : class, IEntityCollection, new()
		{
			if (collection != null)
			{
				// Unloaded fields are ignored, and a loaded one has the item erased by ID under
				// the field's lock; no entity has to be fetched.
				lock (mLockMap[fieldName])
				{
					collection.Erase(itemId);
				}
			}
		}

		/// <summary>
		/// Deletes need only the ID taken from source, which must implement IUniqueID whether it is
		/// the notification or the entity, or the cast throws InvalidCastException. Other change
		/// kinds go to the overload that fetches the entity.
		/// </summary>
		private static void LockSync<T>(ref T collection, string fieldName, EntityDataChangeType changeType, object source, Func<object, IEntity> handler)
			where T : class, IEntityCollection, new()
		{
			if (changeType == EntityDataChangeType.Delete)
				LockSyncDeletesOnly(ref collection, fieldName, ((IUniqueID) source).ID);
			else
				LockSync(ref collection, fieldName, changeType, handler, source);
		}

		private static void LockSync<T>(ref T collection, string fieldName, EntityDataChangeType changeType, Func<object, IEntity> handler, object source)
			where T : class, IEntityCollection, new()
		{
			if (collection != null)
			{
				// The handler runs only for a loaded field and before the lock is taken, so the
				// fetch happens outside the lock; a null entity leaves the list unchanged.
				var entity = handler(source);
				if (entity != null)
				{
					lock (mLockMap[fieldName])
					{
						switch (changeType)
						{
							
							case EntityDataChangeType.Add:
								//Swap returns false if the object wasn't found in 
								//the list by id; implying that it's a new object to
								//the list entirely.  That's why if it returns false
								//we add it manually.
								if (!collection.Swap(entity))
									collection.Add(entity);
								break;
								

							// Edit only replaces an entry with the same ID; an entity absent from
							// this list stays absent.
							case EntityDataChangeType.Edit:
								collection.Swap(entity);
								break;
								

							case EntityDataChangeType.Delete:
								collection.Delete(entity);
								break;

						}
					}
				}
			}

		}

	}

}
