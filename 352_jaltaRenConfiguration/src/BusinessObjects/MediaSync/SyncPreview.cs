/*
 * Carries a sync request and the sync report data between client and server. The data portal
 * cannot carry the PbxConfig object itself, so it travels as a byte array. DataPortal_Fetch loads
 * it on the server, closes a job left open by a stopped sync service, and serializes it in binary
 * form. The static Fetch turns the bytes back into DSPbxConfig. Save serializes it again, and
 * DataPortal_Insert or DataPortal_Update rebuilds and saves it. ExecuteSync and StopSync send
 * commands through the data portal to start or stop the synchronization service. The file also
 * declares media-server exceptions and a do-nothing IMediaSync.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Linq;
using System.ServiceProcess;
using System.Text;
using Csla;
using Csla.Data;
using Csla.Validation;
using jaltaRen.Configuration.BusinessObjects.MediaEntities;
using jaltaRen.Configuration.BusinessObjects.MediaSync.Mixml.ServiceLayer;
using jaltaRen.Configuration.BusinessObjects.MediaSync.Mixml.ServiceLayer.SyncMessages;
using jaltaRen.Configuration.BusinessObjects.Reusable;
using jaltaRen.Configuration.BusinessObjects.Util;
using jaltaRen.Configuration.EnterpriseServices.Configuration.Types;
using jaltaRen.Framework.Common.Collections;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Framework.Common.SerializationServices;
using jaltaRen.Framework.Common.Utils;

namespace jaltaRen.Configuration.BusinessObjects.MediaSync
{
    using jaltaRen.Configuration.BusinessObjects.Properties;
	[Serializable]
	public class SyncPreview : Entity<SyncPreview>
	{
		/// <summary>
		/// Not serialized. Only mDSPbxConfigByteArray crosses the data portal, and Fetch and
		/// CommitPbxConfig rebuild this object from it.
		/// </summary>
		[NonSerialized]
		PbxConfig mDSPbxConfig;

		byte[] mDSPbxConfigByteArray;

		#region Factory Methods

		/// <summary>
		/// By default no servers are selected and device sync is on.
		/// </summary>
		protected SyncPreview()
		{
			SelectedMediaServers = new MediaServerCollection();
			IsDeviceSync = true;
		}

		internal SyncPreview(Guid id) : base(id) {}
		
		public SyncPreview(IQueryResult aResult, bool isChild) : base(aResult, isChild) {}

		public static SyncPreview GetByID(Guid id)
		{
			return Fetch(id);
		}

		/// <summary>
		/// DataPortal_Fetch ignores the criteria ID, so Get and GetByID load the same
		/// configuration.
		/// </summary>
		public static SyncPreview Get()
		{
			return Fetch(Guid.Empty);
		}

		#endregion
		
		#region BusinessProperties

		public PbxConfig DSPbxConfig
		{
			get { return mDSPbxConfig; }
		}
		
		[PropertyMetadata("")]
		public override string Name
		{
			get { return base.Name; }
			set { base.Name = value; }
		}

		public bool ActiveDirectoryOnlySync { get; set; }

		public MediaServerCollection SelectedMediaServers { get; set; }

		public bool IsDeviceSync { get; set; }

		public DSYourSite DSYourSiteConfigChanges { get; set; }

		public bool Commit { get; set; }

		public bool SkipReadPBXData { get; set; }

		public bool SyncWasInProgress { get; set; }

		/// <summary>
		/// Always false, so the object never counts as changed.
		/// </summary>
		public override bool IsDirty
		{
			get { return false; }
		}

		public MisyncMessage MisyncMessage { get; set; }

		public bool ShowPBXSettingsReport { get; set; }


		#endregion
		
		public MisyncMessage InitializeMisyncMessage()
		{
			// The last argument is the inverse of SkipReadPBXData.
			MisyncMessage = new MisyncMessage(SelectedMediaServers.Select(lMediaServer => lMediaServer.ID), IsDeviceSync, Commit, !SkipReadPBXData);
			return MisyncMessage;
		}


		/// <summary>
		/// InitializeMisyncMessage must run first, because the command and the log line both read
		/// the MisyncMessage property it sets.
		/// </summary>
		public void ExecuteSync()
		{
		    Enterprise.SyncIsActive = true; 
		    InitializeMisyncMessage();
			var lBuilder = new StringBuilder();
			// Builds the comma-separated list of selected server addresses, used only in the log
			// line.
			SelectedMediaServers.ForEach<MediaServerBase>(lMediaServer => lBuilder.AppendFormat("{0},", lMediaServer.IPAddress));
			lBuilder.RemoveLast();

			DataPortal.Execute(new MediaServerSyncCommand(MisyncMessage));
			Logger.Log(Level.Notification, "Data sync requested: MediaServers = {0} SyncDevices = {1} RunSyncEngines = {2} CommitChanges {3} RequesterIdentity = {4} WasSyncInProgress = {5}", lBuilder, MisyncMessage.SyncDevices, MisyncMessage.RunSyncEngines, Commit, MisyncMessage.RequesterIdentity, SyncWasInProgress);
		}

		public void StopSync()
		{
			// Stops the sync service through the data portal and waits for the Stopped status,
			// with a two-minute interval.
			DataPortal.Execute(new ServiceControllerCommand(new ServiceControllerMessage
			                                                	{
			                                                		ServiceName = "jaltaRen Data Synchronization Service", Operation = ServiceControllerOperation.Stop, WaitForStatus = true, 
																	StatusToWaitFor = ServiceControllerStatus.Stopped, 
																	WaitForStatusInterval = TimeSpan.FromMinutes(2)
			                                                	}));
		}

		#region DataPortal

		public override SyncPreview Save()
		{
			// Binary format is set before serializing to bytes. The field holding the object is
			// not serialized, so the bytes are what DataPortal.Update carries.
			DSPbxConfig.RemotingFormat = SerializationFormat.Binary;
			mDSPbxConfigByteArray = Serializer.ToBytes(DSPbxConfig);
			return DataPortal.Update(this);
		}

		protected override string GetTableName()
		{
			return string.Empty;
		}

		protected override void DataPortal_Fetch(object criteria)
		{
            PbxConfig lPbxConfig = PbxConfig.Load();
		    var status = MisyncUtil.GetServiceStatus();

			if (Logger.ShouldLog(Level.Debug))
			{
				Logger.Log(Level.Debug, "Current status of datas sync service is {0} IsJobINProgress {1}",
				           Enum.GetName(typeof(ServiceControllerStatus), status),(lPbxConfig.JobHistory.IsJobInProgress()));
			}

			// If the service is stopped or stopping while the job history still shows a job in
			// progress, that job is ended and saved, so the report does not show it as running.
			if (status == ServiceControllerStatus.StopPending || status == ServiceControllerStatus.Stopped)
			{
			    if(lPbxConfig.JobHistory.IsJobInProgress())
			    {
			        if (Logger.ShouldLog(Level.Debug))
			            Logger.Log(Level.Debug, "Ending current job id {0}",lPbxConfig.JobHistory.GetCurrentJob().Id);
					lPbxConfig.JobHistory.EndCurrentJob();
                    lPbxConfig.Save();
			    }
			}


			// Members are linked before serializing, so the client gets a linked configuration.
			lPbxConfig.LinkMembers();
			lPbxConfig.RemotingFormat = SerializationFormat.Binary;
			mDSPbxConfigByteArray = Serializer.ToBytes(lPbxConfig);
		}

		protected override void DataPortal_Insert()
		{
			CommitPbxConfig();
		}

		protected override void DataPortal_Update()
		{
			CommitPbxConfig();
		}

		protected override void DataPortal_DeleteSelf()
		{
			// Saving a new, empty PbxConfig clears the stored configuration.
			mDSPbxConfig = new PbxConfig();
			mDSPbxConfig.Save(); //This will make JobHistory empty
		}

		protected override void DataPortal_Delete(object criteria)
		{
			mDSPbxConfig = new PbxConfig();
			mDSPbxConfig.Save(); //This will make JobHistory empty
		}

		protected override string[] ConstraintValues()
		{
			return new string [0];
		}

		protected override void LoadFields(IQueryResult aQueryResult)
		{
		}

		#endregion

		protected override void AdditionalParams(IDictionary<string, object> aParams)
		{
		}

		protected override void AddBusinessRules()
		{
			// The rule always returns false, so its informational MandatoryCloseSyncReport message
			// is always reported.
			ValidationRules.AddRule(delegate(SyncPreview aTarget, RuleArgs aArgs)
			                               	{
			                               	    return false;
			                               	}, new RuleArgs(string.Empty, RuleSeverity.Information, Resources.MandatoryCloseSyncReport), 1);
		}


		static SyncPreview Fetch(Guid aId)
		{
			var lSyncPreview =  DataPortal.Fetch<SyncPreview>(new EntityCriteria(aId));
			// Runs on the client after the data portal returns. A null byte array gives an empty
			// PbxConfig. The rebuilt object is switched to XML format.
			lSyncPreview.mDSPbxConfig = (null == lSyncPreview.mDSPbxConfigByteArray) ? new PbxConfig() : (PbxConfig)Serializer.FromBytes(lSyncPreview.mDSPbxConfigByteArray);
			lSyncPreview.mDSPbxConfig.RemotingFormat = SerializationFormat.Xml;
			return lSyncPreview;
		}

		void CommitPbxConfig()
		{
			// Runs on the server. It rebuilds the configuration from the bytes Save produced and
			// saves it in XML format; with no bytes, an empty configuration is saved.
			mDSPbxConfig = (null == mDSPbxConfigByteArray) ? new PbxConfig() : (PbxConfig)Serializer.FromBytes(mDSPbxConfigByteArray);
			mDSPbxConfig.RemotingFormat = SerializationFormat.Xml;
			if (null != mDSPbxConfig)
			{
				mDSPbxConfig.Save();
			}
		}
	}

	[Serializable]
	public class SyncPreviewCollection : EntityCollection<SyncPreviewCollection, SyncPreview>
	{
		protected override string TableName
		{
			get { return string.Empty; }
		}
	}

	[Serializable]
	public class QueueMissingAgentGroupException : MediaServerException
	{
		public QueueMissingAgentGroupException()
		{
		}

		public QueueMissingAgentGroupException(string aMessage) : base(aMessage)
		{
		}

		public QueueMissingAgentGroupException(string aMessage, Exception aInnerException) : base(aMessage, aInnerException)
		{
		}

		public QueueMissingAgentGroupException(System.Runtime.Serialization.SerializationInfo aInfo, System.Runtime.Serialization.StreamingContext aContext) : base(aInfo, aContext)
		{
		}
	}

	/// <summary>
	/// Carries the Dialable value through serialization under the DialableTag key.
	/// </summary>
	[Serializable]
	public class NonHotdeskExternalLicenseException : MediaServerException
	{
		private const string cDialableTag = "DialableTag";

		public readonly string Dialable;

		public NonHotdeskExternalLicenseException()
		{
			Dialable = string.Empty;
		}

		public NonHotdeskExternalLicenseException(string aDialable)
		{
			Dialable = aDialable;
		}

		public NonHotdeskExternalLicenseException(string aDialable, string aMessage) : base(aMessage)
		{
			Dialable = aDialable;
		}

		/// <summary>
		/// Dialable stays null with this constructor.
		/// </summary>
		public NonHotdeskExternalLicenseException(string aMessage, Exception aInnerException) : base(aMessage, aInnerException)
		{
		}

		public NonHotdeskExternalLicenseException(System.Runtime.Serialization.SerializationInfo aInfo, System.Runtime.Serialization.StreamingContext aContext) : base(aInfo, aContext)
		{
			Dialable = aInfo.GetString(cDialableTag);
		}

		public override void GetObjectData(System.Runtime.Serialization.SerializationInfo aInfo, System.Runtime.Serialization.StreamingContext aContext)
		{
			base.GetObjectData(aInfo, aContext);
			aInfo.AddValue(cDialableTag, Dialable);
		}
	}


	/// <summary>
	/// IMediaSync implementation whose Write and Delete do nothing.
	/// </summary>
	class NullMediaSync<T> : IMediaSync<T>
	{
		public void Write(T aEntity)
		{
		}

		public void Delete(T entity)
		{
		}
	}

	/// <summary>
	/// Media-server exception with the standard constructors, including the serialization one.
	/// </summary>
	[Serializable]
	public class AccessCertificateNotFoundException : MediaServerException
	{
		public AccessCertificateNotFoundException()
		{
		}

		public AccessCertificateNotFoundException(string aMessage) : base(aMessage)
		{
		}

		public AccessCertificateNotFoundException(string aMessage, Exception aInnerException) : base(aMessage, aInnerException)
		{
		}

		public AccessCertificateNotFoundException(System.Runtime.Serialization.SerializationInfo aInfo, System.Runtime.Serialization.StreamingContext aContext) : base(aInfo, aContext)
		{
		}
	}
}
