/*
 * Deletes old configuration backup archives. The retention period in days comes from the first
 * enterprise record returned by the config service, and falls back to 30 if that lookup fails for
 * any reason. Every .zip file under the backup directory and its subfolders is then checked by
 * creation time. Each file old enough is deleted on its own, so one failure is logged and the rest
 * are still processed.
 */
using System;
using System.Collections.Generic;
using System.IO;
using jaltaRen.Configuration.EnterpriseServices.Client;
using jaltaRen.Configuration.EnterpriseServices.Client.Configuration;
using jaltaRen.Configuration.EnterpriseServices.Configuration.Messages;
using jaltaRen.Configuration.TaskManagement;
using jaltaRen.Framework.Common.Logging;

namespace jaltaRen.Diagnostics.Maintenance.Tasks {
	public class DeleteConfigBackupTask : ITask {
		public event EventHandler<TaskStatusEventArgs> TaskProgressStatus;
		private EnterpriseConfigService m_configSvc;

		public List<TaskParameter> Parameters { get; set; }

		public EnterpriseConfigService ConfigService {
			// The service is created on first use and cached in m_configSvc for later calls on
			// this instance.
			get { return m_configSvc ?? (m_configSvc = ServiceFactory.Configuration.CreateEnterpriseConfigService()); }
		}


		/// <summary>
		/// When this task is running we delete the configuration backup files older than the days specified in the
		/// enterprise configution screen. (Delete Config Backup Days)
		/// </summary>
		public void Process() {
			OnTaskProgressStatus("Deleting old config task started");

			// This default holds only when the lookup below throws before the assignment.
			int daysToPurge = 30;
			try {
				var request = new GetEnterpriseDataRequest();
				var response = ConfigService.GetEnterpriseData(request);
				response.CheckErrorsAndThrow();
				daysToPurge = response.Data.tblEnterpriseConfig_Enterprise[0].DeleteConfigBackupFilesOlderThanXDays;
			}
			catch (Exception eea) {
				Logger.Log(Framework.Common.Logging.Level.ERROR,
					"Could not get enterprise information from the server. Using defaults. {0}", eea);
			}
			var dirInfo = new DirectoryInfo(BAL.Settings.Common.BackupDir);
			var files = dirInfo.GetFiles("*.zip", SearchOption.AllDirectories);

			foreach (var file in files) {
				try {
					// With daysToPurge 30 the cutoff is 30 days before now, and a file created
					// exactly at the cutoff is still deleted because of <=; with 0 the cutoff is
					// now, so every matching file qualifies.
					if (file.CreationTime <= DateTime.Now.AddDays(daysToPurge*-1)) {
						OnTaskProgressStatus(String.Format("file {0} is older than {1} days.  It is being deleted.", file.Name, daysToPurge));
						// FileInfo.Delete fails on read-only files, so the attributes are reset to
						// Normal first.
						File.SetAttributes(file.FullName, FileAttributes.Normal);
						file.Delete();
					}
				}
				catch (Exception ex) {
					Logger.Log(Framework.Common.Logging.Level.DEBUG, "exception caught while deleting backup file " + ex);
				}
			}
			OnTaskProgressStatus("Deleting old config task finished");
		}
		/// <summary>
		/// Nothing is logged or raised unless a handler is subscribed.
		/// </summary>
		protected void OnTaskProgressStatus(string status) {
			if (TaskProgressStatus != null) {
				Logger.Log(Framework.Common.Logging.Level.DEBUG, GetType().Name + " - " + status);
				TaskProgressStatus(this, new TaskStatusEventArgs(status));
			}
		}

	}
}
