using System;
using System.Collections.Generic;
using System.Text;
using System.IO;

using jaltaRen.Configuration.EnterpriseServices.Client.Configuration;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.BAL.DataAnalysis;
using jaltaRen.BAL.DataAnalysis.Simulation;
using jaltaRen.BAL.DataAnalysis.Devices;
using System.Threading;
using jaltaRen.BAL.Settings;
using System.ServiceProcess;

namespace jaltaRen.PBXSimulator
{
    /// <summary>
    /// Top-level class that manages all PBXSimulator functions.
    /// Controls that allow for the provisioning of a PBX simulator.
    /// </summary>
    public class PBXSimulationEngine
    {
        /// <summary>
        /// PBX Stream simulator.
        /// </summary>
        private jaltaRen.BAL.DataAnalysis.StreamSimulator m_streamSimulator;

        /// <summary>
        /// Playback control map of Node ID to PlaybackControls.
        /// </summary>
        private Dictionary<int, PlaybackControl> m_playbackControlMap;

        /// <summary>
        /// Reference to the EnterpriseConfigService.
        /// </summary>
        private EnterpriseConfigService m_esConfig;

        /// <summary>
        /// Node initialization signal.
        /// </summary>
        private AutoResetEvent m_nodeInitSignal = new AutoResetEvent(false);

        /// <summary>
        /// String representation of the enterprise service IP address.
        /// </summary>
        private string m_enterpriseIP;

        /// <summary>
        /// Gets the playback control store by Node ID.
        /// </summary>
        public Dictionary<int, PlaybackControl> PlaybackControlMap
        {
            // This is the live map, not a copy. Code that enumerates or changes it should lock on
            // it, as this class does, because a Dictionary throws if it is modified during
            // enumeration.
            get { return m_playbackControlMap; }
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        public PBXSimulationEngine(string enterpriseIP)
        {
            // Keyed by media ID. Add throws on a duplicate key, so each media can hold at most one
            // control.
            m_playbackControlMap = new Dictionary<int, PlaybackControl>();

            // Store enterprise IP.
            m_enterpriseIP = enterpriseIP;

        }

        /// <summary>
        /// Reset the current data for the current day.
        /// </summary>
        public void ResetCurrentDay()
        {
            // Get class name, method for logging.
            var strClassMethod = "PBXSimulationEngine - ResetCurrentDay";

            // Removing the day's files needs the service stopped and then restarted. Any playback
            // already running keeps its own state.
            Logger.Log(Level.Information, strClassMethod + " - Reseting data for current day");

            // Get a reference to the service.
            var service = new ServiceController("jaltaRen .Net Enterprise Server");

            // Stop the server service first so it releases its lock on the day's data files. Each
            // of the three steps has its own try, so a failed stop still lets the deletion and the
            // restart be attempted.
            try
            {
                // Refresh the service controller.
                service.Refresh();

                // Check to see if the service is running.
                if (service.Status == ServiceControllerStatus.Running)
                {
                    // Stop the service.
                    service.Stop();

                    // Sleep - Wait for service to release lock on data files.
                    Thread.Sleep(5000);

                    // Wait for the service to stop.
                    service.WaitForStatus(ServiceControllerStatus.Stopped, TimeSpan.FromSeconds(10));
                }
            }
            catch (Exception e)
            {
                // Log exception.
                Logger.Log(Level.Error, "{0} {1}", strClassMethod, e);
            }

            // Deletes today's S and A text files for every media in simulation mode. Other media
            // and other days are left alone. A file that does not exist is skipped, not treated as
            // an error.
            try
            {
                // Locate old data files to be deleted.
                string strInstallDir = BAL.Settings.Server.InstallDir + "\\DataDirectory";
                // The clock is read once, so both file names for every media use the same yyyyMMdd
                // day, even if the loop runs across midnight.
                var currentTime = DateTime.Now;
                foreach (SimMedia media in SimMediaMgr.GetIntance().Medias.Values)
                {
                    // Media not running in simulation mode keep their files.
                    if (media.ReplayParams.IsRunningInSimulationMode)
                    {
                        // Construct the simulation data file paths.
                        var smdrPath =
                            new FileInfo(string.Format("{0}\\Node_{1}\\S{2}.txt", strInstallDir,
                                                       media.MediaID.ToString("00"),
                                                       currentTime.ToString("yyyyMMdd"))).FullName;

                        // Check to see if the file exists.
                        if (File.Exists(smdrPath))
                        {
                            // Delete the file.
                            File.Delete(smdrPath);
                        }

                        // Construct the simulation data file paths.
                        var ansPath =
                            new FileInfo(string.Format("{0}\\Node_{1}\\A{2}.txt", strInstallDir,
                                                       media.MediaID.ToString("00"),
                                                       currentTime.ToString("yyyyMMdd"))).FullName;

                        // Check to see if the file exists.
                        if (File.Exists(ansPath))
                        {
                            // Delete the file.
                            File.Delete(ansPath);
                        }
                    }
                }
            }
            catch (Exception e)
            {
                // Log exception.
                Logger.Log(Level.Error, "{0} {1}", strClassMethod, e);
            }

            // Start only if the service actually reached Stopped. If it is still stopping, or was
            // never running, it is not started here.
            try
            {
                // Refresh the service controller.
                service.Refresh();

                // Check to see if the service is stopped.
                if (service.Status == ServiceControllerStatus.Stopped)
                {
                    // Start the service.
                    service.Start();
                }
            }
            catch (Exception e)
            {
                // Log exception.
                Logger.Log(Level.Error, "{0} {1}", strClassMethod, e);
            }
            finally
            {
                // Release the service controller.
                service.Dispose();
            }

            
        }

        /// <summary>
        /// Load the configuration.
        /// </summary>
        public void Load()
        {
            // Get class name, method for logging.
            var strClassMethod = "PBXSimulationEngine - Load";

            // Load can be called again to reload. Old controls are stopped and removed before new
            // ones are built, so stale nodes keep no threads playing.
            try
            {
                // Instantiate the stream simulator.
                if (m_streamSimulator == null)
                {
                    // One stream simulator is created on first load and shared by every playback
                    // control on later reloads.
                    m_streamSimulator = new StreamSimulator();
                }

                // Stop all existing simulators and clear the collection.
                lock (m_playbackControlMap)
                {
                    foreach (var playBackControl in m_playbackControlMap.Values)
                    {
                        // Stop the simulation.
                        playBackControl.Stop();
                    }

                    // Clear the existing map.
                    m_playbackControlMap.Clear();
                }

                // Construct new playback controls, npoeentially more than one per node.

                // Get loaded config
                Global.LoadYourSiteData();

                // Check to see if the simulator is loaded.
                if (!m_streamSimulator.Load(true))
                {
                    // A failed simulator load is only logged. Media are still scanned and controls
                    // are still built after it.
                    Logger.Log(Level.Error, "Failed to load simulator");
                }

                StringBuilder strLog = new StringBuilder();
                // Controls are initialised one at a time. WaitOne blocks until that control raises
                // LoadingComplete, and the AutoResetEvent clears itself after each wait, so one
                // signal releases exactly one media. There is no timeout, so a control that never
                // completes its load holds this loop.
                foreach (SimMedia media in SimMediaMgr.GetIntance().Medias.Values)
                {
                    // If the media is running in simulation mode.
                    if (media.ReplayParams.IsRunningInSimulationMode)
                    {
                        // Only media in simulation mode with a valid replay config get a control.
                        // Others are logged and skipped.
                        Logger.Log(Level.Information, "Simulation media found - Media:[{0}]", media.MediaID);

                        // If the media config is valid.
                        if (media.ReplayParams.IsValidConfig)
                        {
                            // Construct a playback control.
                            var playbackControl = new PlaybackControl(media.MediaID,
                                                 media.MediaPkey,
                                                 media.ReplayParams.Day,
                                                 media.ReplayParams.StartTime,
                                                 media.ReplayParams.EndTime,
                                                 media.ReplayParams.SpeedMultiplier,
                                                 media.ReplayParams.Reps,
                                                 m_streamSimulator,
                                                 true);

                            

                            // Wire-up the event handlers.
                            playbackControl.LoadingComplete += playBackControl_LoadComplete;

                            // Initialize
                            playbackControl.Init();

                            // Lock the list.
                            lock (m_playbackControlMap)
                            {
                                // Add the playback control to thet collection.
                                m_playbackControlMap.Add(media.MediaID, playbackControl);
                            }

                            // Wait to be signalled.
                            m_nodeInitSignal.WaitOne();

                            // Log information.
                            strLog.AppendFormat("\tSimulation media Initialized - Media:[{0}] ACD:[{1}{2}] SMDR:[{3}{4}] Day:[{5}] Start:[{6}] End:[{7}] Multiplier:[{8}x] Reps:[{9}]\r\n",
                                media.MediaID,
                                media.AcdPort,(media.IsACDServerListenning ? " - Listening" : ""),
                                media.SmdrPort, (media.IsSMDRServerListenning ? " - Listening" : ""),
                                media.ReplayParams.Day,
                                media.ReplayParams.StartTime,
                                media.ReplayParams.EndTime,
                                media.ReplayParams.SpeedMultiplier,
                                media.ReplayParams.Reps);
                        }
                        else
                        {
                            // No control is added for this media, so Play, Pause and Stop never
                            // reach it.
                            Logger.Log(Level.Information, "Media config is not valid - Media:[{0}]", media.MediaID);
                        }
                    }
                }

                // The format index {2} is the class and method name, so the arguments are given
                // out of order on purpose.
                Logger.Log(Level.Information, "{2} Simulator load complete - SimulationMediaCount:[{0}]\r\n{1}",
                    m_playbackControlMap.Count,
                    strLog,
                    strClassMethod);
            }
            catch (Exception e)
            {
                // Any exception ends the load early, so media after the failing one get no control
                // until the next Load.
                Logger.Log(Level.Error, "{0} {1}",
                            strClassMethod, e);
            }
        }

        /// <summary>
        /// Begin playback of the data.
        /// </summary>
        public void Play()
        {
            // Get class, name method for logging.
            var strClassMethod = "PBXSimulationEngine - Play";

            try
            {
                // Lock the map so a concurrent Load cannot clear or add entries while the loop
                // runs.
                lock (m_playbackControlMap)
                {
                    // Enumerate all playback controls.
                    foreach (var playbackControl in m_playbackControlMap.Values)
                    {
                        // Play the control.
                        playbackControl.Play();
                    }
                }
            }
            catch (Exception e)
            {
                // An exception from one control ends the loop, so later controls are not played on
                // that call.
                Logger.Log(Level.Error, "{0} {1}",
                            strClassMethod, e);
            }
        }

        /// <summary>
        /// Pause playback of the data.
        /// </summary>
        public void Pause()
        {
            // Get class, name method for logging.
            var strClassMethod = "PBXSimulationEngine - Pause";

            try
            {
                // Lock the map for the same reason as in Play.
                lock (m_playbackControlMap)
                {
                    // Enumerate all playback controls.
                    foreach (var playbackControl in m_playbackControlMap.Values)
                    {
                        // Pause the control.
                        playbackControl.Pause();
                    }
                }
            }
            catch (Exception e)
            {
                // An exception from one control ends the loop, so later controls are not paused on
                // that call.
                Logger.Log(Level.Error, "{0} {1}",
                            strClassMethod, e);
            }
        }

        /// <summary>
        /// Stop playback of the data.
        /// </summary>
        public void Stop()
        {
            // Get class, name method for logging.
            var strClassMethod = "PBXSimulationEngine - Stop";

            try
            {
                // Lock the map for the same reason as in Play.
                lock (m_playbackControlMap)
                {
                    // Enumerate all playback controls.
                    foreach (var playbackControl in m_playbackControlMap.Values)
                    {
                        // Stop the control.
                        playbackControl.Stop();
                    }
                }
            }
            catch (Exception e)
            {
                // An exception from one control ends the loop, so later controls are not stopped
                // on that call.
                Logger.Log(Level.Error, "{0} {1}",
                            strClassMethod, e);
            }
        }

        #region event handlers

        /// <summary>
        /// Called when a playback control has completed it's load.
        /// </summary>
        /// <param name="sender">Source control.</param>
        /// <param name="e"></param>
        private void playBackControl_LoadComplete(object sender, EventArgs e)
        {
            // Set the signal.
            m_nodeInitSignal.Set();
        }

        #endregion

    }
}
