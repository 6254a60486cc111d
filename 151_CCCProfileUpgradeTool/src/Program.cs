/*
 * Upgrades stored shell layout profiles: every 'ClientShell' profile listed in the database, one
 * profile chosen by GUID, or one profile file. Afterwards it can launch a program, passing it the
 * profile name. For each profile, processProfile reads the main task's serialized ShellState. When
 * its ProfileVersion is 0, restoreProfile rebuilds the saved layout on a hidden UpgradeForm,
 * saveProfile regroups the docked forms and rewrites each task's DockingState with parent-task
 * links, and the version becomes 1. Main runs the steps in order (parse, optional progress thread,
 * login, load, process, save, launch). The static m_progressText is written by the worker steps
 * and polled by the progress thread.
 */
using System;
using System.Data.SqlClient;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Runtime.Serialization.Formatters.Binary;
using System.Windows.Forms;
using System.Threading;
using System.Drawing;

using Microsoft.ApplicationBlocks.UIProcess;

using jaltaRen.Configuration.EnterpriseServices.Client;
using jaltaRen.Configuration.EnterpriseServices.Configuration;
using jaltaRen.Configuration.EnterpriseServices.Configuration.Types;
using jaltaRen.Configuration.EnterpriseServices.Management.Types;
using jaltaRen.Configuration.EnterpriseServices.Client.Configuration;

using jaltaRen.Framework.Common;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.WinForm_Applications.ClientShell;
using jaltaRen.ApplicationBlockExtensions.UIProcess;

using Syncfusion.Windows.Forms.Tools;

using tblProfileDataRow = jaltaRen.Configuration.EnterpriseServices.Configuration.Types.DSProfile.tblProfileDataRow;

namespace CCCProfileUpgradeTool
{
	/// <summary>
	/// All members are static, and m_progressText is the only state shared between the main thread
	/// and the progress thread.
	/// </summary>
	static class Program
	{
		/// <summary>
		/// Windows Forms, including the hidden UpgradeForm created on this thread, needs a
		/// single-threaded apartment.
		/// </summary>
		[STAThread]
		static void Main(String[] args)
		{
			// Allows TLS 1.0 through 1.3 for any connection made through the .NET
			// ServicePointManager stack in this process.
			System.Net.ServicePointManager.SecurityProtocol = System.Net.SecurityProtocolType.Tls | System.Net.SecurityProtocolType.Tls11 | System.Net.SecurityProtocolType.Tls12 | System.Net.SecurityProtocolType.Tls13;

			Application.EnableVisualStyles();
			Application.SetCompatibleTextRenderingDefault(false);
            AppDomain currentDomain = AppDomain.CurrentDomain;
            // The handler runs only after normal assembly probing fails, letting two families of
            // assembly names resolve to assemblies already loaded here.
            currentDomain.AssemblyResolve += new ResolveEventHandler(OnAssemblyResolveFail);

			string logsDir = jaltaRen.BAL.Settings.Common.LogsDir;
			// With no configured logs directory, the standard logging setup chooses its own
			// location; otherwise logs go to the given directory.
			if (string.IsNullOrEmpty(logsDir) || logsDir.Length <= 0)
				Logger.Detailed.SetupStandardLogging(Level.Debug);
			else
				Logger.Detailed.SetupStandardLogging(logsDir, Level.Debug);
			Logger.Detailed.LoggingLevel = Level.Debug;

            Logger.Log(Level.Info, "Running with command line arguments:  {0}", string.Join<String>(" ", args));

			// Parse arguments
			bool useDB = true;
			// Holds a file path or GUID text from the arguments. For a single database profile it
			// is later replaced by that profile's name for the launch step.
			String profilePath = null;
			bool showProgressForm = false;
			string launchPath = null;
			// Accepted forms are /file:<path>, /profile:<guid>, /displayprogress and
			// /cccpath:<program>. Each match overwrites profilePath, but useDB is only ever
			// cleared, never set back.
			if (args.Length > 0)
			{
				foreach (string arg in args)
				{
					if (arg.StartsWith("/file:"))
					{
						useDB = false;
						// Six characters strip "/file:", so "/file:C:\p.dat" yields "C:\p.dat".
						profilePath = arg.Substring(6);
					}
					else if (arg.StartsWith("/profile:"))
					{
						profilePath = arg.Substring(9);
						// This runs before the try block, so a malformed GUID ends the run with an
						// unhandled exception before any login or launch.
						new Guid(profilePath);	// Throw exception if the guid isn't formatted correctly
					}
					else if (arg.Equals("/displayprogress"))
					{
						showProgressForm = true;
					}
					else if (arg.StartsWith("/cccpath:"))
					{
						// Nine characters strip the "/cccpath:" prefix.
						launchPath = arg.Substring(9);
					}
					else
					{
						// Unknown arguments are only logged; they neither stop the run nor change
						// any option.
						Logger.Log(Level.Warning, "Cannot understand parameter '{0}'.  Ignoring the parameter.", arg);
					}
				}
			}

			if (showProgressForm)
			{
				// The progress form runs on its own thread so it keeps repainting while this
				// thread blocks on login, database and profile work. IsBackground lets the process
				// exit when Main returns, even though showProgress never leaves its loop.
				Thread progressFormThread = new Thread(new ThreadStart(showProgress));
				progressFormThread.IsBackground = true;
				// Set before the thread starts so the first text the form shows is the
				// initializing message.
				m_progressText = Properties.Resources.InitializingApplication;
				progressFormThread.Start();
			}

			// Any exception from login, loading, processing or saving is logged by the catch
			// below, and the launch step still runs afterwards.
			try
			{
				if (useDB)
				{
                    Logger.Log(Level.Info, "Connecting to {0}", jaltaRen.BAL.Settings.Common.EnterpriseIPAddress);
					m_progressText = Properties.Resources.ConnectingToServer;
                    // Only LoginStatus.Success leads to any upgrade; every other status is logged,
                    // nothing is changed, and the launch still happens.
                    LoginStatus loginStatus = Authentication.Instance.LoginProcess(jaltaRen.BAL.Settings.Common.EnterpriseIPAddress, true, null, null);

					if (loginStatus == LoginStatus.Success)
					{
                        Logger.Log(Level.Info, "Successfully connected to the server");
						Authentication.Instance.CurrentPrincipal.ProfileProvider.Identity = new UserIdentity();

						// No profile argument means every 'ClientShell' profile in the database is
						// upgraded.
						if (profilePath == null || profilePath == string.Empty)
						{
							// Connect to the DB, and go through all the profiles and open and save each
							ProcessIdentity identity = Authentication.Instance.CurrentIdentity as ProcessIdentity;
							// A copy with the password blanked is used only for the log line; the
							// real connection string still opens the connection.
							SqlConnectionStringBuilder loggedConnectionString = new SqlConnectionStringBuilder(identity.DBConnectionString);
							loggedConnectionString.Password = string.Empty;
							Logger.Log(Level.Info, "Connecting to the DB using the connection string '{0}'", loggedConnectionString.ConnectionString);
							m_progressText = Properties.Resources.ConnectingToDatabase;
							using (SqlConnection sqlConnection = new SqlConnection(identity.DBConnectionString))
							{
							sqlConnection.Open();
							// SqlConnection.Open throws on failure, so such errors reach Main's
							// catch rather than this else branch.
							if (sqlConnection.State == System.Data.ConnectionState.Open)
							{
								Logger.Log(Level.Info, "Successfully connected to the DB");
								m_progressText = Properties.Resources.GettingProfileList;
								SqlCommand sqlCommand = sqlConnection.CreateCommand();
								sqlCommand.CommandText = "SELECT Uid FROM tblProfile WHERE Application = 'ClientShell'";
								// All UIDs are collected and the reader closed before the loop, so
								// no reader stays open while profiles are loaded and saved.
								SqlDataReader sqlReader = sqlCommand.ExecuteReader();
								List<Guid> profileUIDList = new List<Guid>();
								while (sqlReader.Read())
								{
									profileUIDList.Add(sqlReader.GetGuid(0));
								}
								sqlReader.Close();
								Logger.Log(Level.Info, "Successfully retreived the profile list");
								// Profiles are handled one at a time through the provider's single
								// CurrentProfile. An exception on one profile jumps to Main's
								// catch and skips the remaining ones.
								foreach (Guid profileUID in profileUIDList)
								{
									// Load the profile
									Authentication.Instance.CurrentPrincipal.ProfileProvider.LoadProfile(profileUID);
									// processProfile only edits the profile's data rows in memory,
									// and Save persists them. Save also runs when processProfile
									// skipped or failed, storing the rows unchanged.
									processProfile(Authentication.Instance.CurrentPrincipal.ProfileProvider.CurrentProfile);

									// Save back to the DB
									Authentication.Instance.CurrentPrincipal.ProfileProvider.CurrentProfile.Save();
								}
							}
							else
							{
								Logger.Log(Level.Error, "Failed to connect to the DB.");
							}
							}
						}
						else
						{
							// Open and save the given profile
							Authentication.Instance.CurrentPrincipal.ProfileProvider.LoadProfile(new Guid(profilePath));
							processProfile(Authentication.Instance.CurrentPrincipal.ProfileProvider.CurrentProfile);

							// Save back to the DB
							Authentication.Instance.CurrentPrincipal.ProfileProvider.CurrentProfile.Save();
							// After saving, the GUID text is replaced by the profile name so the
							// launched program receives a name. In the other modes profilePath
							// stays empty or remains the file path.
							profilePath = Authentication.Instance.CurrentPrincipal.ProfileProvider.CurrentProfile.Name;
						}
					}
					else
					{
                        Logger.Log(Level.Error, "Failed to connect to {0}.  Status returned is '{1}'.", jaltaRen.BAL.Settings.Common.EnterpriseIPAddress, loginStatus);
					}
				}
				else
				{
					// Create a backup file before updating
					try
					{
						// An existing .bak file is overwritten. If the copy fails the error is
						// only logged, and the upgrade proceeds without a backup.
						File.Copy(profilePath, profilePath + ".bak", true);
					}
					catch (Exception ex)
					{
                        Logger.Log(Level.Error, string.Concat("Failed to create backup for the file being upgraded: ", ex.Message));
					}

					// Open and save the profile from the file
					Authentication.Instance.CurrentPrincipal.ProfileProvider.LoadProfileFromFile(profilePath);
					processProfile(Authentication.Instance.CurrentPrincipal.ProfileProvider.CurrentProfile);

					// Save back to the file
					Authentication.Instance.CurrentPrincipal.ProfileProvider.CurrentProfile.Save();
				}
			}
			catch (Exception exception)
			{
				// ToString includes the exception type, message and stack trace in the log.
				Logger.Log(Level.Error, exception.ToString());
			}

			// Launch the specified application
			if (launchPath != null && launchPath != string.Empty)
			{
				// The started program is not waited for; Main returns right after Start.
				System.Diagnostics.Process process = new System.Diagnostics.Process();
				process.StartInfo = new System.Diagnostics.ProcessStartInfo(launchPath);
				// Embedded quotes are backslash-escaped, so a name My "A" becomes /profileName:"My
				// \"A\"". A null profilePath yields /profileName:"".
				process.StartInfo.Arguments = "/profileName:\"" + (profilePath ?? string.Empty).Replace("\"", "\\\"") + "\"";
				process.Start();
			}
		}

        /// <summary>
        /// Matching is by substring of the requested full name, so any version, culture or key in
        /// the request is ignored. Returning null leaves the load failure to proceed as usual.
        /// </summary>
        private static Assembly OnAssemblyResolveFail(object aSender, ResolveEventArgs aArgs)
        {
            if (aArgs.Name.Contains("jaltaRen.Framework.Common"))
                return typeof(Logger).Assembly;
            else if (aArgs.Name.Contains("ContactCenterClient"))
                return typeof(ShellState).Assembly;
            else
                return null;
        }

		private static void processProfile(Profile profile)
		{
			Logger.Log(Level.Info, "Opening the profile: {0}", profile.Name);
			m_progressText = string.Format(Properties.Resources.OpeningProfile, profile.Name);
			// The row keyed 'IDForTaskMainTask' holds the main task's GUID as text. Its own state
			// row is keyed by that GUID.
			tblProfileDataRow[] mainTaskIDRows = profile.ProfileData.tblProfileData.Select("ProfileKey = 'IDForTaskMainTask'") as tblProfileDataRow[];
			// Exactly one such row is required; zero or several are both logged as the ID not
			// being found.
			if (mainTaskIDRows.Length == 1)
			{
				Guid mainTaskId = new Guid(mainTaskIDRows[0].ProfileValue);
				Logger.Log(Level.Info, "MainTaskID: {0}", mainTaskId);
				// string.Concat appends the GUID's default hyphenated text, giving the same key
				// form used for every task's state row.
				tblProfileDataRow shellStateRow = profile.ProfileData.tblProfileData.FindByFKProfileProfileKey(profile.ProfileUID, string.Concat("CurrentStateForTask", mainTaskId));
				if (shellStateRow != null)
				{
					ShellState shellState = ToObjectFromString(shellStateRow.ProfileValue) as ShellState;
					// Null means either ToObjectFromString failed (it logs and returns null) or
					// the stored object is not a ShellState.
					if (shellState == null)
						Logger.Log(Level.Error, "MainTask state data could not be read for profile '{0}' ({1})", profile.Name, profile.ProfileUID);
					else if (shellState.ProfileVersion == 0)
					{
						Logger.Log(Level.Info, "Processing profile: {0}", profile.Name);
						m_progressText = string.Format(Properties.Resources.ProcessingProfile, profile.Name);

						// Restore the profile
						using (UpgradeForm upgradeForm = new UpgradeForm())
						{
                        // Show creates the form's window before restoreProfile docks child forms
                        // into it. Setting Visible to false right after keeps it off screen during
                        // the upgrade.
                        upgradeForm.Show();
                        upgradeForm.Visible = false;
						// Saving happens only if every active task's state was restored. Otherwise
						// the rows and version 0 stay as they were, so a later run retries the
						// profile.
						if (restoreProfile(shellState, profile, upgradeForm))
						{
							// Save the profile
							saveProfile(shellState, profile, upgradeForm);

							// Store the updated profile version
							shellState.ProfileVersion = 1;
							// saveProfile has already cleared and refilled shellState.ActiveTasks
							// in sorted order, so this write stores the new task order along with
							// the version.
							shellStateRow.ProfileValue = ToStringFromObject(shellState);

                            Logger.Log(Level.Info, "Done processing profile: {0}", profile.Name);
                            m_progressText = string.Format(Properties.Resources.DoneProcessingProfile, profile.Name);
						}
						else
						{
                            Logger.Log(Level.Info, "Failed to restore profile {0}.  Skipping.", profile.Name);
                            m_progressText = string.Format(Properties.Resources.DoneProcessingProfile, profile.Name);
						}
						}
					}
					else
					{
                        Logger.Log(Level.Info, "Profile '{0}' has already been upgraded.  Skipping.", profile.Name);
						m_progressText = string.Format(Properties.Resources.AlreadyProcessed, profile.Name);
					}
				}
				else
				{
                    Logger.Log(Level.Error, "MainTask state data not found for profile '{0}' ({1})", profile.Name, profile.ProfileUID);
				}
			}
			else
			{
                Logger.Log(Level.Error, "MainTask ID not found for profile '{0}' ({1})", profile.Name, profile.ProfileUID);
			}
		}

		/// <summary>
		/// Applies the saved main-window geometry, then deserializes each active task's
		/// DockingState and docks a child form for it. It stops at the first missing or unreadable
		/// task state and returns false. Forms already added stay on upgradeForm, which the caller
		/// disposes.
		/// </summary>
		private static bool restoreProfile(ShellState shellState, Profile profile, UpgradeForm upgradeForm)
		{
			bool success = true;

			// Restore the mainTask location and size
			Point mainTaskLocation = shellState.Location;
			Size mainTaskSize = shellState.Size;
			FormWindowState mainTaskWindowState = shellState.WindowState;
			upgradeForm.Location = mainTaskLocation;
			upgradeForm.Size = mainTaskSize;
			// A minimized main window is restored as Normal; Normal and Maximized are kept as
			// saved.
			upgradeForm.WindowState = (mainTaskWindowState == FormWindowState.Minimized) ? FormWindowState.Normal : mainTaskWindowState;			

			// Restore each form
			foreach (ShellController.TaskInfo taskInfo in shellState.ActiveTasks)
			{
				tblProfileDataRow stateRow = profile.ProfileData.tblProfileData.FindByFKProfileProfileKey(profile.ProfileUID, string.Concat("CurrentStateForTask", taskInfo.TaskId));
				if (stateRow != null)
				{
					DockingState formState = ToObjectFromString(stateRow.ProfileValue) as DockingState;
					if (formState == null)
					{
						Logger.Log(Level.Error, "Task state data could not be read for profile '{0}' ({1}), task ID '{2}'", profile.Name, profile.ProfileUID, taskInfo.TaskId);
						success = false;
						break;
					}
                    // getMonitorNameFromNavGraph returns an empty string for navigation graphs it
                    // does not list.
                    upgradeForm.AddDockedChildForm(formState, getMonitorNameFromNavGraph(taskInfo.NavGraph), taskInfo.TaskId);
				}
				else
				{
                    Logger.Log(Level.Error, "Task state data not found for profile '{0}' ({1}), task ID '{2}'", profile.Name, profile.ProfileUID, taskInfo.TaskId);
					success = false;
					break;
				}
			}

			return success;
		}

		/// <summary>
		/// First groups the docked forms: one MDI group, one auto-hide group, and one group per
		/// docking edge and line. Forms within a group are ordered by insertAtProperIndex, groups
		/// are sorted by the two-argument compare, and the result is flattened. A second pass walks
		/// that flat list in order, writing each form's DockingState. Consecutive forms on the same
		/// edge line are linked so that later ones dock relative to the form before them.
		/// </summary>
		private static void saveProfile(ShellState shellState, Profile profile, UpgradeForm upgradeForm)
		{
			// Sort the forms based on old ClientShell rules
			Dictionary<Guid, ShellController.TaskInfo> taskGuidToInfoMap = new Dictionary<Guid, ShellController.TaskInfo>();
			// A task ID appearing twice in ActiveTasks makes Dictionary.Add throw, which ends the
			// run through Main's catch.
			foreach (ShellController.TaskInfo taskInfo in shellState.ActiveTasks)
			{
				taskGuidToInfoMap.Add(taskInfo.TaskId, taskInfo);
			}

			List<ShellController.GroupedViewsDockInfo> dockInfoList = new List<ShellController.GroupedViewsDockInfo>();
			foreach (ShellController.TaskInfo taskInfo in shellState.ActiveTasks)
			{
				// Each form's Tag holds its task GUID; later code casts it back to look up the
				// task and its state row.
				List<Form> formList = upgradeForm.GetFormsForTask(taskInfo.TaskId);
				if (formList != null && formList.Count > 0)
				{
					foreach (Form form in formList)
					{
						// Every MDI form joins a single MDI group, in the order met rather than
						// sorted; the first MDI form creates that group.
						if (upgradeForm.DockingManager.IsMDIMode(form))
						{
							bool doneProcessing = false;
							foreach (ShellController.GroupedViewsDockInfo dockInfo in dockInfoList)
							{
								if (dockInfo.IsMDI)
								{
									dockInfo.SortedForms.Add(form);
									doneProcessing = true;
									break;
								}
							}
							if (!doneProcessing)
								dockInfoList.Add(new ShellController.GroupedViewsDockInfo(false, true, DockingStyle.Fill, form));
						}
						else if (upgradeForm.DockingManager.GetAutoHideMode(form))
						{
							bool doneProcessing = false;
							foreach (ShellController.GroupedViewsDockInfo dockInfo in dockInfoList)
							{
								if (dockInfo.IsAutoHidden)
								{
									insertAtProperIndex(form, dockInfo.SortedForms, upgradeForm.DockingManager);
									doneProcessing = true;
									break;
								}
							}
							if (!doneProcessing)
								dockInfoList.Add(new ShellController.GroupedViewsDockInfo(true, false, DockingStyle.Fill, form));
						}
						else
						{
							DockingStyle dockingStyle = DockingStyle.Fill;
							// A tabbed form takes its docking style from its tab controller's
							// current dock info; other forms ask the docking manager directly.
							if (upgradeForm.DockingManager.IsTabbed(form))
							{
								DockHostController hostController = ((form.Parent as DockHost).InternalController as DockHostController);
								if (hostController.ParentController is DockTabController)
									dockingStyle = (hostController.ParentController as DockTabController).DICurrent.dStyle;
							}
							else if (!upgradeForm.DockingManager.IsMDIMode(form))
							{
								dockingStyle = upgradeForm.DockingManager.GetDockStyle(form);
							}

							ShellController.GroupedViewsDockInfo foundDockInfo = null;
							// A form joins an existing group only when the style matches and it
							// lies on the same line: the same parent Y for Top/Bottom, the same
							// parent X for Left/Right. Fill and any other style never match, so
							// each such form gets its own group.
							foreach (ShellController.GroupedViewsDockInfo dockInfo in dockInfoList)
							{
								if (dockInfo.DockingStyle == dockingStyle)
								{
									if (dockingStyle == DockingStyle.Top || dockingStyle == DockingStyle.Bottom)
									{
										if (dockInfo.Y == form.Parent.Location.Y)
										{
											foundDockInfo = dockInfo;
											break;
										}
									}
									else if (dockingStyle == DockingStyle.Left || dockingStyle == DockingStyle.Right)
									{
										if (dockInfo.X == form.Parent.Location.X)
										{
											foundDockInfo = dockInfo;
											break;
										}
									}
								}
							}

							if (foundDockInfo != null)
							{
								// Widens the group to cover the new form. For example, a group at
								// X=0 with Width=200 and a form whose parent spans 150 to 400
								// gives Width=400. A form at X=-50 instead gives X=-50 and
								// Width=250.
								if (dockingStyle == DockingStyle.Top || dockingStyle == DockingStyle.Bottom)
								{
									if (foundDockInfo.X < form.Parent.Location.X)
									{
										int newWidthForForm = form.Parent.Right - foundDockInfo.X;
										if (foundDockInfo.Width < newWidthForForm)
											foundDockInfo.Width = newWidthForForm;
									}
									else if (form.Parent.Location.X < foundDockInfo.X)
									{
										foundDockInfo.Width += foundDockInfo.X - form.Parent.Location.X;
										foundDockInfo.X = form.Parent.Location.X;
									}
								}
								else if (dockingStyle == DockingStyle.Left || dockingStyle == DockingStyle.Right)
								{
									if (foundDockInfo.Y < form.Parent.Location.Y)
									{
										int newHeightForForm = form.Parent.Bottom - foundDockInfo.Y;
										if (foundDockInfo.Height < newHeightForForm)
											foundDockInfo.Height = newHeightForForm;
									}
									else if (form.Parent.Location.Y < foundDockInfo.Y)
									{
										foundDockInfo.Height += foundDockInfo.Y - form.Parent.Location.Y;
										foundDockInfo.Y = form.Parent.Location.Y;
									}
								}
								insertAtProperIndex(form, foundDockInfo.SortedForms, upgradeForm.DockingManager);
							}
							else
							{
								// A new group starts with the form's parent location and size as
								// its extent.
								dockInfoList.Add(new ShellController.GroupedViewsDockInfo(dockingStyle, form.Parent.Location, form.Parent.Size, form));
							}
						}
					}
				}
			}

			// List.Sort uses the group overload of compare, placing auto-hidden groups before the
			// edge groups and the MDI group after them.
			dockInfoList.Sort(compare);

			List<Form> sortedFormList = new List<Form>();
			foreach (ShellController.GroupedViewsDockInfo dockInfo in dockInfoList)
			{
				foreach (Form form in dockInfo.SortedForms)
				{
					sortedFormList.Add(form);
				}
			}

			// Store the new ordering
			shellState.ActiveTasks.Clear();
			// previousForm is the last docked, non-auto-hidden form written, used for linking.
			// tabGroupOwner is the first form of the tab group being walked.
			Form previousForm = null;
			bool inTabbedGroup = false;
			Form tabGroupOwner = null;
			for (int i = 0; i < sortedFormList.Count; i++)
			{
				Form form = sortedFormList[i];

				// The Tag GUID must be a key of taskGuidToInfoMap; otherwise the indexer throws
				// and the run ends through Main's catch.
				if (!shellState.ActiveTasks.Contains(taskGuidToInfoMap[(Guid)form.Tag]))
					shellState.ActiveTasks.Add(taskGuidToInfoMap[(Guid)form.Tag]);

				DockingState formState = upgradeForm.GetStateForForm(form);

				DockingManager dockManager = upgradeForm.DockingManager;
				// For an MDI child, the parent Form's location, size and window state are stored
				// as the MDI geometry.
				if (dockManager.IsMDIMode(form))
				{
					formState.IsMDI = true;
					formState.MDILocation = form.Parent.Location;
					formState.MDISize = form.Parent.Size;
					formState.MDIState = (form.Parent as Form).WindowState;
				}
				else
				{
					formState.IsMDI = false;
					if (dockManager.IsTabbed(form))
					{
						// A new tab group starts when none is open or the form is not in the
						// owner's group. Its first form becomes the owner and gets a real dock
						// style. Later members of the same group become Tabbed children of that
						// owner.
						if ((!inTabbedGroup) || (!(dockManager.IsSameTabbedGroup(tabGroupOwner, form))))
						{
							inTabbedGroup = true;
							tabGroupOwner = form;
							DockTabController tabController;
							if (dockManager.GetAutoHideMode(form))
							{
								formState.DockIsAutoHidden = true;
								tabController = ((form.Parent as DockHost).InternalController as DockHostController).ParentController as DockTabController;
								formState.DockStyle = (int)tabController.DICurrent.dStyle;
							}
							else
							{
								formState.DockIsAutoHidden = false;
								if (previousForm != null)
								{
									DockingState previousState = upgradeForm.GetStateForForm(previousForm);
									DockTabController currentFormParent = ((form.Parent as DockHost).InternalController as DockHostController).ParentController as DockTabController;
									// When the previous docked form has the same style and the
									// same edge line, this form is docked relative to it. For
									// example, two Left panels both at X=0 make the second one
									// DockStyle Bottom with DockParentTask set to the first.
									if (previousState.DockStyle == (int)currentFormParent.DICurrent.dStyle)
									{
										if ( ((previousState.DockStyle == (int)DockingStyle.Left) ||
												(previousState.DockStyle == (int)DockingStyle.Right)) &&
												(previousForm.Parent.Location.X == form.Parent.Location.X))
										{
											formState.DockParentTask = previousState.TaskId;
											formState.DockStyle = (int)DockingStyle.Bottom;
										}
										else if ( ((previousState.DockStyle == (int)DockingStyle.Top) ||
											(previousState.DockStyle == (int)DockingStyle.Bottom)) &&
											(previousForm.Parent.Location.Y == form.Parent.Location.Y) )
										{
											formState.DockParentTask = previousState.TaskId;
											formState.DockStyle = (int)DockingStyle.Right;
										}
									}
								}
								// A DockParentTask still equal to Guid.Empty means no link was
								// set, so the form docks directly to its tab controller's edge.
								if (formState.DockParentTask == Guid.Empty)
								{
									DockTabController currentFormParent = ((form.Parent as DockHost).InternalController as DockHostController).ParentController as DockTabController;
									formState.DockStyle = (int) currentFormParent.DICurrent.dStyle;
								}
								// DockSize is the width for Left/Right styles and the height
								// otherwise; a Left panel of 250x600 stores 250.
								Size size = form.Size;
								if ( (formState.DockStyle == (int)DockingStyle.Left) ||
										(formState.DockStyle == (int)DockingStyle.Right))
								{
									formState.DockSize = size.Width;
								}
								else
								{
									formState.DockSize = size.Height;
								}
								// Only docked, non-auto-hidden forms become previousForm, so
								// auto-hidden forms are never used as link parents.
								previousForm = form;
							}
						}
						else 
						{
							formState.DockParentTask = (Guid)tabGroupOwner.Tag;
							formState.DockStyle = (int)DockingStyle.Tabbed;
						}
					}
					else
					{
						// Any non-tabbed form closes the current tab group, so a later tabbed form
						// always starts a new one.
						inTabbedGroup = false;
						tabGroupOwner = null;
						if (dockManager.GetAutoHideMode(form))
						{
							formState.DockIsAutoHidden = true;
							formState.DockStyle = (int)dockManager.GetDockStyle(form);
						}
						else
						{
							formState.DockIsAutoHidden = false;
							if (previousForm != null)
							{
								DockingState previousState = upgradeForm.GetStateForForm(previousForm);
								if (previousState.DockStyle == (int)dockManager.GetDockStyle(form))
								{
									if ( ((previousState.DockStyle == (int)DockingStyle.Left) ||
											(previousState.DockStyle == (int)DockingStyle.Right)) &&
											(previousForm.Parent.Location.X == form.Parent.Location.X))
									{
										formState.DockParentTask = previousState.TaskId;
										formState.DockStyle = (int)DockingStyle.Bottom;
									}
									else if ( ((previousState.DockStyle == (int)DockingStyle.Top) ||
										(previousState.DockStyle == (int)DockingStyle.Bottom)) &&
										(previousForm.Parent.Location.Y == form.Parent.Location.Y) )
									{
										formState.DockParentTask = previousState.TaskId;
										formState.DockStyle = (int)DockingStyle.Right;
									}
								}
							}
							if (formState.DockParentTask == Guid.Empty)
							{
								formState.DockStyle = (int)dockManager.GetDockStyle(form);
							}
							Size size = form.Size;
							if ( (formState.DockStyle == (int)DockingStyle.Left) ||
									(formState.DockStyle == (int)DockingStyle.Right))
							{
								formState.DockSize = size.Width;
							}
							else
							{
								formState.DockSize = size.Height;
							}
							previousForm = form;
						}
					}
				}

				string stateRowKey = "CurrentStateForTask" + form.Tag;
				tblProfileDataRow stateRow = profile.ProfileData.tblProfileData.FindByFKProfileProfileKey(profile.ProfileUID, stateRowKey);
				if (stateRow != null)
				{
					// The state row for this form's task receives the Base64 text of the form's
					// current docking state.
					stateRow.ProfileValue = ToStringFromObject(upgradeForm.GetStateForForm(form));
				}
				else
				{
                    Logger.Log(Level.Error, "Task state data not found for profile '{0}' ({1}), task ID '{2}'", profile.Name, profile.ProfileUID, form.Tag);
					// Returning stops writing the remaining forms. Rows already written keep their
					// new values, and the caller still marks the profile as version 1.
					return;
				}
			}
		}

		/// <summary>
		/// Inserts the form before the first entry it compares as -1 against, or appends it
		/// otherwise, keeping an already ordered list ordered. Ties return 1, so equal forms keep
		/// insertion order.
		/// </summary>
		private static void insertAtProperIndex(Form form, List<Form> sortedForms, DockingManager dockingManager)
		{
			bool added = false;
			for (int i = 0; i < sortedForms.Count; i++)
			{
				if (compare(form, sortedForms[i], dockingManager) == -1)
				{
					sortedForms.Insert(i, form);
					added = true;
					break;
				}
			}
			if (!added)
				sortedForms.Add(form);
		}

		/// <summary>
		/// Returns -1 when compareView should come before referenceView and 1 otherwise. It returns
		/// 0 for the same form, or when compareView's style is not one of the four edges and
		/// neither auto-hide nor tab rules apply.
		/// </summary>
		private static int compare(Form compareView, Form referenceView, DockingManager dockingManager)
		{
			int compareResult = 0;

            if (compareView != referenceView)
			{
				// Determine dock information for compare and reference views
				DockingStyle compareDockingStyle = DockingStyle.Fill;
				bool compareIsFormTabbed = false;

				if (dockingManager.IsTabbed(compareView))
				{
					DockHostController hostController = ((compareView.Parent as DockHost).InternalController as DockHostController);
					if (hostController.ParentController is DockTabController)
						compareDockingStyle = (hostController.ParentController as DockTabController).DICurrent.dStyle;
					compareIsFormTabbed = true;
				}
				else
				{
					compareDockingStyle = dockingManager.GetDockStyle(compareView);
				}

				bool compareIsAutoHidden = dockingManager.GetAutoHideMode(compareView);

				DockingStyle referenceDockingStyle = DockingStyle.Fill;
				bool referenceIsFormTabbed = false;

				if (dockingManager.IsTabbed(referenceView))
				{
					DockHostController hostController = ((referenceView.Parent as DockHost).InternalController as DockHostController);
					if (hostController.ParentController is DockTabController)
						referenceDockingStyle = (hostController.ParentController as DockTabController).DICurrent.dStyle;
					referenceIsFormTabbed = true;
				}
				else
				{
					referenceDockingStyle = dockingManager.GetDockStyle(referenceView);
				}

				bool referenceIsAutoHidden = dockingManager.GetAutoHideMode(referenceView);

				// When both forms are auto-hidden and in the same tab group, the higher tab
				// position sorts first: positions 2 and 0 give -1.
				if (compareIsAutoHidden && referenceIsAutoHidden)
				{
					// Compare the tab groups
					if (compareIsFormTabbed && referenceIsFormTabbed && dockingManager.IsSameTabbedGroup(compareView, referenceView))
					{
						if (dockingManager.GetTabPosition(compareView) > dockingManager.GetTabPosition(referenceView))
							compareResult = -1;
						else
							compareResult = 1;
					}
					else if (compareDockingStyle == referenceDockingStyle)
					{
						// Resolve distinct tab groups
						int compareTabIconIndex = -1, referenceTabIconIndex = -1;

						// Both forms are looked up by the index of their tab group in
						// AutoHiddenTabControlTop.TabsData. A form not found there keeps -1 and
						// sorts before a found one; if neither is found the result is 1.
						DockHostController compareViewHostControl = ((compareView.Parent as DockHost).InternalController as DockHostController);
						DockHostController referenceViewHostControl = ((referenceView.Parent as DockHost).InternalController as DockHostController);

						// The cast throws InvalidCastException for any docking manager that is not
						// a CustomDockingManager.
						CustomDockingManager customDockingManager = (CustomDockingManager)dockingManager;
						for (int tabIndex = 0; tabIndex < customDockingManager.AutoHiddenTabControlTop.TabsData.Count; tabIndex++)
						{
							TabGroupData tabGroupData = customDockingManager.AutoHiddenTabControlTop.TabsData[tabIndex] as TabGroupData;
							for (int tabItemData = 0; tabItemData < tabGroupData.Items.Count; tabItemData++)
							{
								DockHostController tmpDockHostController = tabGroupData.Items[tabItemData].Tag as DockHostController;
								if (tmpDockHostController.Equals(compareViewHostControl))
									compareTabIconIndex = tabIndex;
								else if (tmpDockHostController.Equals(referenceViewHostControl))
									referenceTabIconIndex = tabIndex;

								if (compareTabIconIndex > -1 && referenceTabIconIndex > -1)
									break;
							}

							if (compareTabIconIndex > -1 && referenceTabIconIndex > -1)
								break;
						}

						if (compareTabIconIndex < referenceTabIconIndex)
							compareResult = -1;
						else
							compareResult = 1;
					}
					else
					{
						// Auto-hidden forms on different edges are ordered by the numeric order of
						// their DockingStyle values.
						if (compareDockingStyle < referenceDockingStyle)
							compareResult = -1;
						else
							compareResult = 1;
					}
				}
				else
				{
					// Compare the tab groups
					if (compareIsFormTabbed && referenceIsFormTabbed && dockingManager.IsSameTabbedGroup(compareView, referenceView))
					{
						if (dockingManager.GetTabPosition(compareView) > dockingManager.GetTabPosition(referenceView))
							compareResult = -1;
						else
							compareResult = 1;
					}
					else
					{
						// Otherwise only compareView's edge decides: Left and Right order top to
						// bottom by parent Y, while Top and Bottom order left to right by parent
						// X.
						if (compareDockingStyle == DockingStyle.Left)
						{
							if (compareView.Parent.Location.Y < referenceView.Parent.Location.Y)
								compareResult = -1;
							else
								compareResult = 1;
						}
						else if (compareDockingStyle == DockingStyle.Top)
						{
							if (compareView.Parent.Location.X < referenceView.Parent.Location.X)
								compareResult = -1;
							else
								compareResult = 1;
						}
						else if (compareDockingStyle == DockingStyle.Right)
						{
							if (compareView.Parent.Location.Y < referenceView.Parent.Location.Y)
								compareResult = -1;
							else
								compareResult = 1;
						}
						else if (compareDockingStyle == DockingStyle.Bottom)
						{
							if (compareView.Parent.Location.X < referenceView.Parent.Location.X)
								compareResult = -1;
							else
								compareResult = 1;
						}
					}
				}
			}

			return compareResult;
		}

		/// <summary>
		/// Orders groups so that auto-hidden groups come first and the MDI group comes last. Edge
		/// groups are ordered by how far out they lie: Left by ascending X, Top by ascending Y,
		/// Right and Bottom by whether they lie beyond the reference's far edge. A Left group set
		/// against a Right group puts the taller one first, and a Top group against a Bottom group
		/// puts the wider one first. Fill or other styles return 0.
		/// </summary>
		private static int compare(ShellController.GroupedViewsDockInfo compareDockInfo, ShellController.GroupedViewsDockInfo referenceDockInfo)
		{
			int compareResult = 0;
			if (compareDockInfo != referenceDockInfo)
			{
				if (compareDockInfo.IsAutoHidden || referenceDockInfo.IsAutoHidden)
				{
					// If compareDockInfo is auto-hidden the result is -1, including when both
					// groups are.
					compareResult = (compareDockInfo.IsAutoHidden) ? -1 : 1;
				}
				else if (compareDockInfo.IsMDI || referenceDockInfo.IsMDI)
				{
					// If the reference is the MDI group, compareDockInfo goes before it, which
					// moves MDI to the end.
					compareResult = (referenceDockInfo.IsMDI) ? -1 : 1;
				}
				else
				{
					switch (compareDockInfo.DockingStyle)
					{
						case DockingStyle.Left:
							if (referenceDockInfo.DockingStyle == DockingStyle.Right)
							{
								compareResult = (compareDockInfo.Height >= referenceDockInfo.Height) ? -1 : 1;
							}
							else
							{
								compareResult = (compareDockInfo.X < referenceDockInfo.X) ? -1 : 1;
							}
							break;
						case DockingStyle.Top:
							if (referenceDockInfo.DockingStyle == DockingStyle.Bottom)
							{
								compareResult = (compareDockInfo.Width >= referenceDockInfo.Width) ? -1 : 1;
							}
							else
							{
								compareResult = (compareDockInfo.Y < referenceDockInfo.Y) ? -1 : 1;
							}
							break;
						case DockingStyle.Right:
							if (referenceDockInfo.DockingStyle == DockingStyle.Left)
							{
								compareResult = (compareDockInfo.Height >= referenceDockInfo.Height) ? -1 : 1;
							}
							else
							{
								// A Right group goes first when it starts at or beyond the
								// reference's right edge: X=900 against X=0, Width=300 gives -1.
								compareResult = (compareDockInfo.X >= referenceDockInfo.X + referenceDockInfo.Width) ? -1 : 1;
							}
							break;
						case DockingStyle.Bottom:
							if (referenceDockInfo.DockingStyle == DockingStyle.Top)
							{
								compareResult = (compareDockInfo.Width >= referenceDockInfo.Width) ? -1 : 1;
							}
							else
							{
								// A Bottom group goes first when it starts at or below the
								// reference's bottom edge, the vertical counterpart of the Right
								// case.
								compareResult = (compareDockInfo.Y >= referenceDockInfo.Y + referenceDockInfo.Height) ? -1 : 1;
							}
							break;
					}
				}
			}
			return compareResult;
		}

		/// <summary>
		/// Creates the progress form on this thread and pumps its messages with DoEvents. Every 50
		/// ms it shows whatever text the main thread last assigned to m_progressText. The loop has
		/// no exit; the thread ends when the process does.
		/// </summary>
		private static void showProgress()
		{
			ProgressForm progressForm = new ProgressForm();
			progressForm.Show();

			while (true)
			{
				progressForm.ProgressText = m_progressText;
				Application.DoEvents();
				Thread.Sleep(50);
			}
		}

		////---------------------------------------------------------------------
		/////Method Name :  ToObjectFromString
		/////Description : this function converts strSerialized into object
		/////Parameter  :  string
		///----------------------------------------------------------------------
		public static object ToObjectFromString(string strSerialized)
		{
			// Decodes the Base64 text and deserializes it with a BinaryFormatter whose Binder is
			// WeakNameBinder. Any failure, including null or malformed Base64, is logged and
			// returns null.
			object oObject = null;
			try
			{
				MemoryStream memoryStream = new MemoryStream(Convert.FromBase64String(strSerialized));
				BinaryFormatter formatter = new BinaryFormatter();
				formatter.Binder = new WeakNameBinder();
				oObject = formatter.Deserialize(memoryStream);
			}
			catch (Exception ex)
			{
				Logger.Log(Level.Error, "Unable to create object from stream, error message: {0}", ex.ToString());
			}
			return oObject;
		}

		////---------------------------------------------------------------------
		/////Method Name :  ToStringFromObject
		/////Description : this function provides string representation of Object
		/////Parameter  :  object
		///----------------------------------------------------------------------
		public static string ToStringFromObject(object objectToSerialize)
		{
			// Exceptions from serialization are not caught here; they reach Main's catch.
			BinaryFormatter formatter = new BinaryFormatter();
			MemoryStream memoryStream = new MemoryStream();
			formatter.Serialize(memoryStream, objectToSerialize);

			int iMemoryStreamLength = (int)memoryStream.Length;
			byte[] byteArray = new byte[iMemoryStreamLength];
			// Serialize leaves the stream at its end, so it is rewound before the bytes are copied
			// out for Base64 encoding.
			memoryStream.Position = 0;
			memoryStream.Read(byteArray, 0, iMemoryStreamLength);

			return Convert.ToBase64String(byteArray, 0, iMemoryStreamLength);
		}

        /// <summary>
        /// Matches exact, case-sensitive navigation graph names and returns an empty string for any
        /// other name. Most names map to "Monitor_" plus the name without "Task", but MarqueeTask
        /// and ContactCountsByPeriodTask map to differently built names.
        /// </summary>
        private static string getMonitorNameFromNavGraph(string navGraph)
        {
            string monitorName = string.Empty;
            switch (navGraph)
            {
                case "AgentStateByPositionTask": monitorName = "Monitor_AgentStateByPosition"; break;
                case "EmployeeStateByPositionTask": monitorName = "Monitor_EmployeeStateByPosition"; break;
                case "ExtensionStateByPositionTask": monitorName = "Monitor_ExtensionStateByPosition"; break;
                case "AgentStateByTimeTask": monitorName = "Monitor_AgentStateByTime"; break;
                case "EmployeeStateByTimeTask": monitorName = "Monitor_EmployeeStateByTime"; break;
                case "AgentShiftTask": monitorName = "Monitor_AgentShift"; break;
                case "QueueByPeriodTask": monitorName = "Monitor_QueueByPeriod"; break;
                case "QueueNowTask": monitorName = "Monitor_QueueNow"; break;
                case "QueueGroupNowTask": monitorName = "Monitor_QueueGroupNow"; break;
                case "VisualQTask": monitorName = "Monitor_VisualQ"; break;
                case "CallCountTask": monitorName = "Monitor_CallCount"; break;
                case "QueuePerformanceTask": monitorName = "Monitor_QueuePerformance"; break;
                case "MarqueeTask": monitorName = "Form_Marquee"; break;
                case "ContactCountsByPeriodTask": monitorName = "Monitor_ContactsByPeriod"; break;
            }
            return monitorName;
        }

		// Private data
		static string m_progressText = string.Empty;
	}
}
