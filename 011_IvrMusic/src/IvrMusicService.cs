/*
 * Runs a Windows service that plays music-on-hold files on the local machine, looping through the
 * songs of every playlist assigned to this computer. Startup loads site configuration from a local
 * disk cache so playback can begin at once, then keeps retrying an enterprise login on a second
 * thread and, once logged in, syncs the data from the server and rebuilds the song list. The song
 * list is rebuilt into a shared list and announced through the songListChanged flag, which the
 * playback thread polls between songs before taking its own copy. Audio errors during playback
 * lead either to a restart through the service monitor or to an alarm and a service stop.
 */
using NAudio.Wave;
using NAudio.WindowsMediaFormat;
using jaltaRen.BAL.Settings;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Configuration.BusinessObjects.DataProviders;
using jaltaRen.Configuration.EnterpriseServices.Client;
using jaltaRen.Configuration.EnterpriseServices.Configuration;
using jaltaRen.Configuration.EnterpriseServices.Configuration.Messages;
using jaltaRen.Configuration.EnterpriseServices.Configuration.Types;
using jaltaRen.Configuration.EnterpriseServices.Management.Types;
using jaltaRen.Framework.Common;
using jaltaRen.Framework.Common.Collections;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Monitoring.Client;
using jaltaRen.Monitoring.Client.Alarms;
using jaltaRen.Monitoring.Client.ServiceMonitoring;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.ServiceProcess;
using System.Text;
using System.Threading;
using System.Threading.Tasks;

namespace IvrMusic
{
    /// <summary>
    /// Hosted by the Service Control Manager; OnStart only hands work to ConfigureService on a new
    /// thread, and all later work runs on the playback and login threads it starts.
    /// </summary>
    public class IvrMusicService : ServiceBase
    {
        /// <summary>
        /// Reused as the pause when no playable song exists and as the retry interval passed to
        /// each login attempt.
        /// </summary>
        const int c_sleepTimeWhenNoSongFoundInSeconds = 15; //seconds
        private static readonly TimeSpan LogoutTimeout = TimeSpan.FromSeconds(5); // Don't allow the service to get stuck shutting down if Logout hangs.
        /// <summary>
        /// Set by createSongList after m_songList is fully rebuilt and cleared by the playback
        /// thread when it takes a copy, so a rebuild reaches playback at the next song boundary.
        /// </summary>
        bool songListChanged = false;
        /// <summary>
        /// The playback thread's own copy of the song list, so it can iterate without seeing
        /// m_songList being replaced mid-loop.
        /// </summary>
        List<string> playListOfSongs = null;
        /// <summary>
        /// Dataset behind the current data provider; cache and server data are merged into it, and
        /// the Computer and Playlist collections read from it.
        /// </summary>
        private DSYourSite m_YSData;

        //Declare a win32 command for using mci to play sound files
        [DllImport("winmm.dll", EntryPoint = "mciSendString")]
        private static extern long mciSendString(string strCommand, StringBuilder strReturn, int iReturnLength, IntPtr hwndCallback);
        const string cServiceName = "IvrMusic";
        /// <summary>
        /// Cleared by waveout_PlaybackStopped so the mp3/wma wait loop in playFile can exit as soon
        /// as the device reports it stopped.
        /// </summary>
        private bool mIsPlaying = false;
        /// <summary>
        /// Relative file names (name plus extension) for all assigned playlists in play order,
        /// replaced whole by each createSongList call.
        /// </summary>
        private List<string> m_songList;
        private ServiceMonitorClient mServiceMonitorClient;
        /// <summary>
        /// Set in playFile's catch blocks and consumed in its finally block; restart wins over
        /// shutdown when both are set.
        /// </summary>
        private bool mServiceRestartRequired = false;
        private bool mServiceShutdownRequired = false;
        /// <summary>
        /// Once set, every later playFile call returns immediately, so the playback loop stops
        /// producing sound while the restart or stop proceeds.
        /// </summary>
        private bool mShutDownInprogress = false;
        private IContainer components = null;
        

        public IvrMusicService()
        {
            InitializeComponent();
            
            // Created before OnStart so OnStop and StopServices paths can always use it to
            // unregister or restart.
            mServiceMonitorClient = new ServiceMonitorClient();
        }



        protected override void OnStart(string[] args)
        {
           

            // Starting a thread lets OnStart return quickly to the Service Control Manager instead
            // of blocking on cache loading and thread setup.
            Thread service_thread = new Thread(ConfigureService) { Name = "ServiceThread" };
            service_thread.Start();

        }

        protected override void OnStop()
        {
            Logger.Log(Level.Always, "The IvrMusic service is ending.....");
            // Unregisters from the service monitor and drops the playlist change subscription
            // before logout so no rebuild starts while the service is going down.
            mServiceMonitorClient.Unregister(cServiceName);
            EntityCollection<PlaylistCollection, Playlist>.EntityDataChanged -=
                new EventHandler<EntityDataChangedEventArgs>(PlaylistCollection_EntityDataChanged);

            Logger.Log(this, Level.Info, "Logging out...");

            // Logout runs on a task and is waited on for at most LogoutTimeout (5 s); if it hangs
            // the stop proceeds and only a warning is logged.
            if (!Task.Factory.StartNew(() => { Authentication.Instance.Logout(); }).Wait(LogoutTimeout))
            {
                Logger.Log(this, Level.Warning, "Failed to logout within {0} seconds.", LogoutTimeout.TotalSeconds);
            }
        }

        protected override void OnCustomCommand(int command)
        {
            Logger.Log(Level.Warning, string.Format("Received service command [{0}]", command));

            const int restartCommand = 179;
            // Only command 179 is acted on; any other custom command is only logged. StopServices
            // stops through the Service Control Manager, which in turn runs OnStop.
            if (command == restartCommand)
            {
                StopServices();
            }
        }

        public void ConfigureService()
        {
            Logger.Log(Level.Always, "IVRMusic Service is starting........");

            // Keep-alives start before any data work so the monitor sees the service as alive
            // while the cache loads.
            mServiceMonitorClient.AutoKeepAlive(cServiceName);

            

            // The dataset and provider must be in place before createSongList or any sync, since
            // those read and merge through this provider; constraints are off so merged data is
            // accepted without constraint checks.
            m_YSData = new DSYourSite { EnforceConstraints = false };
            DataProviderManager.SetCurrentProvider(new DataSetDataProvider(m_YSData));
            ClientContext.ForceLocal();


            m_songList = new List<string>();
            playListOfSongs = new List<string>();

            // A missing or unreadable cache only skips the initial song list; playback still
            // starts and waits until the login thread supplies data.
            if (loadDataSourceFromLocalCache())
            {
                createSongList();
            }
            Logger.Log(Level.Always, "Starting play music Thread.....");
            // Playback starts before login so cached songs play while the enterprise is
            // unreachable.
            Thread playMusic_thread = new Thread(playMusicThreadActivity) { Name = "ServiceThread" };
            playMusic_thread.Start();
            Logger.Log(Level.Always, "Play music thread started successfully");

            Logger.Log(Level.Always, "Starting login enterprise Thread.....");
            Thread loginEnterprise_thread = new Thread(loginEnterpriseThreadActivity) { Name = "ServiceThread" };
            loginEnterprise_thread.Start();
            Logger.Log(Level.Always, "Login enterprise thread started successfully");

        }

        /// <summary>
        /// Loops until LoginProcess reports Success, with no upper bound on attempts; only then
        /// subscribes to playlist changes and performs the first server sync.
        /// </summary>
        private void loginEnterpriseThreadActivity()
        {
            Logger.Log(Level.Always, "Trying to log in to  Enterprise");

            while (true)
            {
                LoginStatus status = Authentication.Instance.LoginProcess(Common.EnterpriseIPAddress,
            true, 25,
            TimeSpan.FromSeconds(c_sleepTimeWhenNoSongFoundInSeconds));
                if (status == LoginStatus.Success)
                {
                    break;
                }
                else
                {
                    Logger.Log(Level.Info, "WAS NOT ABLE TO LOG ON TO ENTERPRISE. WE WILL KEEP ON TRYING");
                }
            }
           
            Logger.Log(Level.Always, "Log into enterprise was successful!!!!!!!");

            // Subscribing after login means change events are only handled once server data can be
            // synced.
            EntityCollection<PlaylistCollection, Playlist>.EntityDataChanged += new EventHandler<EntityDataChangedEventArgs>(PlaylistCollection_EntityDataChanged);
            if (syncAndLoadDataSource())
            {
                createSongList();
            }
        }


        /// <summary>
        /// Runs on whatever thread raises the event. Only reacts when the first entry of ChangeList
        /// reports more than one changed property; otherwise the event is ignored.
        /// </summary>
        private void PlaylistCollection_EntityDataChanged(object sender, EntityDataChangedEventArgs e)
        {

            if (e.ChangeList[0].ChangedProperties.Count > 1)
            {
                Logger.Log(Level.Always, "PLAYLIST COLLECTION HAS CHANGED");
                // A failed sync keeps the current song list playing, since songListChanged is only
                // set by createSongList.
                if (syncAndLoadDataSource())
                {
                    createSongList();
                }
                else
                {
                    Logger.Log(Level.Error, "Due to syncing error - new play list can not be generated");

                }
            }


        }

        /// <summary>
        /// Never returns: each pass refreshes the copy if a new list was announced, plays each
        /// existing file in order, and sleeps 15 s when the list is empty or every file in a row is
        /// missing.
        /// </summary>
        private void playMusicThreadActivity()
        {

            string songDir = Common.IVRSongDir;

            Logger.Log(Level.Always, "The IVR song drectory -> " + songDir);
            // A missing directory is only logged; Path.Combine with it still runs below, so files
            // resolve relative to the current directory.
            if (string.IsNullOrEmpty(songDir))
            {
                Logger.Log(Level.Error, "Could not find registry for IVR folder on the local box. No music can be played");
            }

            // Counts consecutive missing files and survives between passes. With three songs all
            // missing it reaches 3 on the third and triggers the 15 s sleep; with [missing,
            // present, missing] it goes 1, 0, 1 and never sleeps.
            int failCounter = 0;

            while (true)
            {
                if (songListChanged)
                {
                    songListChanged = false;
                    playListOfSongs = new List<string>(m_songList);
                    Logger.Log(Level.Always, "PLAY SONG LIST HAS CHANGED - SO CREATING A NEW ONE");
                }

                foreach (string file in playListOfSongs)
                {
                    string fileFullPath = Path.Combine(songDir, file);
                    if (File.Exists(fileFullPath))
                    {
                        failCounter = 0;
                        playFile(fileFullPath);

                    }
                    else
                    {
                        Logger.Log(Level.Error, "Could not find file -> " + fileFullPath);
                        failCounter++;
                    }

                    if (failCounter == playListOfSongs.Count)
                    {
                        failCounter = 0;
                        Logger.Log(Level.Info, "None of the songs in the playlists was found in the local machine. So we are going to sleep for " + c_sleepTimeWhenNoSongFoundInSeconds + " SECONDS BEFORE TRYING AGAIN");
                        Thread.Sleep(c_sleepTimeWhenNoSongFoundInSeconds * 1000);//sleep for 15 seconds
                    }


                    // Checked after each song so a rebuilt list takes effect after the current
                    // song ends, not at the end of the whole playlist.
                    if (songListChanged)
                    {
                        break;
                    }

                }


                // Without this sleep an empty list would make the outer loop spin continuously.
                if (playListOfSongs.Count <= 0)
                {

                    Logger.Log(Level.Info, "No songs were found to play on this computer.So we are going to sleep for " + c_sleepTimeWhenNoSongFoundInSeconds + " SECONDS BEFORE TRYING AGAIN");
                    Thread.Sleep(c_sleepTimeWhenNoSongFoundInSeconds * 1000);//sleep for 15 seconds
                }
                

            }

        }

        

        /// <summary>
        /// Pulls DSYourSite from the enterprise configuration service and merges it into m_YSData.
        /// Returns true whenever server data arrived, even if the merge then threw, so callers
        /// rebuild the song list from whatever m_YSData now holds; returns false only when no
        /// server data was obtained.
        /// </summary>
        private bool syncAndLoadDataSource()
        {
            var syncComplete = new AutoResetEvent(false);
            DSYourSite ysSyncData = null;
            var syncTimeout = (int)TimeSpan.FromSeconds(30).TotalMilliseconds;


            bool isSyncSuccessFul = false;

            try
            {
                Logger.Log(Level.Always, "SYNCING the music files from servers....");
                   Logger.Log(Level.Always, "SYNCING of music files finished!!!");
                // Guid.Empty is passed as the single argument to SyncYourSite; its meaning is
                // defined by the service.
                ysSyncData = ServiceFactory.Configuration.CreateEnterpriseConfigService().SyncYourSite(Guid.Empty).Data;
                Logger.Log(this, Level.Always, "Successfully synchronized DSYourSite with the server.");
            }
            catch
            {
                Logger.Log(this, Level.Error, "FAILED to synchronize DSYourSite with the server.");
            }
            finally
            {
                syncComplete.Set();
            }

            if (!syncComplete.WaitOne(syncTimeout))
                Logger.Log(this, Level.Warning, "Exceeded timeout value of {0} while trying to synchronize DSYourSite with server.  Using DSYourSite loaded from disk cache.", TimeSpan.FromMilliseconds(syncTimeout));

            if (ysSyncData == null)
            {
                // Only constructs the system message with its code and error level; the method
                // then returns false.
                new ZenvafenSystemMessage("VWM0006", "DSYoursite could not be loaded from either the cache or the server", Level.Error);
            }
            else
            {
                try
                {
                    m_YSData.Merge(ysSyncData);
                    // AcceptChanges marks the merged rows unchanged so later merges start from a
                    // clean state.
                    m_YSData.AcceptChanges();

                }
                catch (Exception ex)
                {
                    Logger.Log(this, Level.Error, "Error trying to merge local cache with server datasource. So, we have to keep going with local cache." +
                    "Error msg: {0}", ex.ToString());
                }
                Logger.Log(Level.Always, "Syncing and loading new data source was successful !!!!");
                isSyncSuccessFul = true;
            }

            return isSyncSuccessFul;
        }

      

        /// <summary>
        /// Plays one file to completion on the calling (playback) thread and decides the service's
        /// fate on audio errors; returns at once if a restart or stop is already under way.
        /// </summary>
        private void playFile(string fileFullPath)
        {
            

            if (mShutDownInprogress)
            {
                Logger.Log(Level.Always, "Service Shutdown in progress....");
                return;
            }

            using (var outputDevice = new WaveOutEvent())
            {
                WaveStream audioFile = createInputStream(fileFullPath);
                // Duration comes from MCI opened as waveaudio and is only used in the .wav branch
                // below.
                int durationInMillisec = getSoundDurationinMiliSeconds(fileFullPath);

                try
                {
                    Logger.Log(Level.Info, "Now playing song -> " + fileFullPath);
                    outputDevice.Init(audioFile);
                    // Subscribed before Play so a stop raised right after starting still clears
                    // mIsPlaying.
                    outputDevice.PlaybackStopped += waveout_PlaybackStopped;
                    mIsPlaying = true;
                    outputDevice.Play();

                    // mp3 and wma are polled every 100 ms until the device leaves Playing or
                    // PlaybackStopped has fired.
                    if (fileFullPath.ToLower().EndsWith(".mp3") || fileFullPath.ToLower().EndsWith(".wma"))
                    {
                        while (outputDevice.PlaybackState == PlaybackState.Playing)//this is for wmp songs
                        {
                            if (mIsPlaying)
                            {
                                Thread.Sleep(100);
                            }
                            else
                            {
                                break;//if play stop event is fired - then play the next song
                            }
                        }
                    }
                    else if (fileFullPath.ToLower().EndsWith(".wav"))
                    {
                        // wav waits the MCI length plus 100 ms margin; a 3500 ms file sleeps 3600
                        // ms. If the length could not be read it is 0 and the wait is only 100 ms.
                        Thread.Sleep(durationInMillisec + 100);//this is for wav songs
                    }
                   
                    outputDevice.Stop();

                }
                catch (NAudio.MmException ex)
                {
                    Logger.Log(Level.Error, "Error Occur while playing file " + fileFullPath + "    " + ex.ToString());
                    Logger.Log(Level.Error, "The possible reasons for this error are" + Environment.NewLine +  "a) There are no default auidio drives in the machine" + Environment.NewLine +
                        "b) The operating sytem does not have the necessary package or enviroment to play music" + Environment.NewLine
                        + "Please fix this problems and make sure you can play any music files with extension wma,wav and mp3 manually on this box and then restart the service");

                    // An MmException from the audio device leads to an alarm and a full stop
                    // rather than a restart.
                    mServiceShutdownRequired = true;
                    
                   
                   
                   

                }
                catch (Exception ex)
                {
                    Logger.Log(Level.Error, "Error Occur while playing file " + fileFullPath + "    " + ex.ToString());
                    // Any other exception asks the service monitor for a restart in the finally
                    // block.
                    mServiceRestartRequired = true;
                    
                }
                finally
                {
                    audioFile.Close();
                    audioFile.Dispose();
                    outputDevice.Dispose();
                    outputDevice.PlaybackStopped -= waveout_PlaybackStopped;
                    

                    // Restart is checked first; each flag is cleared before acting so it fires
                    // once, and mShutDownInprogress is set so later playFile calls return without
                    // playing.
                    if (mServiceRestartRequired)
                    {
                        mServiceRestartRequired = false;
                        Logger.Log(Level.Critical, "The Music on Hold service is going to restart");
                        mShutDownInprogress = true;
                        mServiceMonitorClient.RestartService(cServiceName);
                    }
                    else if (mServiceShutdownRequired)
                    {
                        mServiceShutdownRequired = false;
                        Logger.Log(Level.Critical, "The Music on Hold service is going to shut down");
                        // Posts the AudioDriverNotFound alarm before stopping the service.
                        AsyncAlarmClient.PostGeneralAlarm(AlarmIdentifiers.AudioDriverNotFound, String.Empty, true);
                        mShutDownInprogress = true;
                        StopServices();
                    }
                    
                }

            }


        }

        private void waveout_PlaybackStopped(object sender, StoppedEventArgs e)
        {
            mIsPlaying = false;
        }

        /// <summary>
        /// Opens the file under the alias "wave", reads its length, then closes the alias so the
        /// next call can reuse it. MCI reports waveaudio length in milliseconds by default; any
        /// unparsable reply yields 0.
        /// </summary>
        static private int getSoundDurationinMiliSeconds(string fileName)
        {
            StringBuilder durationString = new StringBuilder(32);
            mciSendString(string.Format("open \"{0}\" type waveaudio alias wave", fileName), null, 0, IntPtr.Zero);
            mciSendString("status wave length", durationString, durationString.Capacity, IntPtr.Zero);
            mciSendString("close wave", null, 0, IntPtr.Zero);
            int millisecsInt = 0;
            int.TryParse(durationString.ToString(), out millisecsInt);
            return millisecsInt;
        }

        /// <summary>
        /// Chooses a reader by extension, compared in lower case. wav is converted to 16-bit PCM at
        /// its own rate and channels, then wrapped in WaveChannel32; an 8-bit mono 8000 Hz file
        /// becomes 16-bit mono 8000 Hz before wrapping. Any other extension returns null.
        /// </summary>
        private WaveStream createInputStream(string fileName)
        {

            WaveStream waveChannel = null;
            if (fileName.ToLower().EndsWith(".wav"))
            {
                WaveStream mainOutputStream = new WaveFileReader(fileName);
                if (mainOutputStream.WaveFormat.Encoding != WaveFormatEncoding.Pcm)
                {
                    // Non-PCM data is decoded to PCM first, and BlockAlignReductionStream lets
                    // reads use sizes that are not whole blocks.
                    mainOutputStream = WaveFormatConversionStream.CreatePcmStream(mainOutputStream);
                    mainOutputStream = new BlockAlignReductionStream(mainOutputStream);
                }
                if (mainOutputStream.WaveFormat.BitsPerSample != 16)
                {
                    mainOutputStream = new WaveFormatConversionStream(new WaveFormat(mainOutputStream.WaveFormat.SampleRate,
                       16, mainOutputStream.WaveFormat.Channels), mainOutputStream);
                }
               
                waveChannel = new WaveChannel32(mainOutputStream);
            }
            else if (fileName.ToLower().EndsWith(".mp3")) 
            {
                waveChannel = new Mp3FileReader(fileName);
            }
            else if (fileName.ToLower().EndsWith(".wma"))
            {
                waveChannel = new WMAFileReader(fileName);
            }

           
            return waveChannel;
        }

        private string getComputerName()
        {

            return Common.ComputerName;
        }


        /// <summary>
        /// Returns true only when the disk cache held data and it merged without an exception; an
        /// empty cache or any failure returns false and leaves startup without a song list.
        /// </summary>
        private bool loadDataSourceFromLocalCache()
        {
          
            
            GetYourSiteDataRequest request = new GetYourSiteDataRequest { CachedDataTagName = "DSYourSite" };
            GetYourSiteDataResponse response = new GetYourSiteDataResponse();

            try
            {
                ConfigCacheManager.LoadDataSetFromCache(request, response);
                if (response.Data == null)
                {
                    Logger.Log(Level.Warning, "The local dsyoussite cache is empty or the the file for the cache does not exist");
                    return false;
                }


                m_YSData.Merge(response.Data);
                m_YSData.AcceptChanges();
            }
            catch (Exception ex)
            {
                Logger.Log(this, Level.Error, "Error trying to load DSYourSite from disk cache." +
                    "Error msg: {0}", ex.ToString());

                return false;
            }

            

            Logger.Log(Level.Always, "LOADING DATA FROM LOCAL CACHE WAS SUCCESSFULL !!!!!!");
            return true;
        }

        /// <summary>
        /// Rebuilds m_songList from the playlists assigned to this computer. m_songList is emptied
        /// first, but songListChanged is only set after a full build, so an early return leaves the
        /// playback thread on its previous copy.
        /// </summary>
        private void createSongList()
        {
            m_songList = new List<string> { };
            string machineName = getComputerName();
            Logger.Log(Level.Always, "The local machine name -> " + machineName);
            if (string.IsNullOrEmpty(machineName))
            {
                Logger.Log(Level.Always, "The machine name is not valid. SO, NOTHING ELSE CAN BE DONE");
                return;
            }
            ComputerCollection computerList = ComputerCollection.GetAll();
            Logger.Log(Level.Always, "THE NUMBER OF COMPUTER IN THE COLLECTION -> " + computerList.Count);
            // The computer is matched by exact, case-sensitive name equality; the first match
            // wins.
            Computer localComputer = computerList.OfType<Computer>().FirstOrDefault(comp => comp.Name == machineName);
            if (localComputer == null)
            {
                Logger.Log(Level.Always, "This machine is not selected for any playlist");
                return;
            }
            Guid guid_localComputer = localComputer.ID;
            Logger.Log(Level.Always, "The local computer id -> " + guid_localComputer);
            List<Playlist> playListCollection = new List<Playlist> { };

            // Each playlist's assigned computers are loaded before checking for this computer's
            // ID.
            PlaylistCollection.GetAll().OfType<Playlist>().ForEach(pl => { pl.LoadAssignedComputers(); if (pl.AssignedComputers.OfType<Computer>().Any(cmp => cmp.ID == guid_localComputer)) { playListCollection.Add(pl); } });
            Logger.Log(Level.Always, "Number of Playlists the computer is assigned to -> " + playListCollection.Count);
            foreach (var list in playListCollection)
            {
                Logger.Log(Level.Always, "The playlist name -> " + list.Name);
                // Songs of each playlist are appended in PlayOrder, playlist after playlist, so a
                // file in two playlists appears twice.
                var songCollection = new PlaylistMemberCollection { }.Where(PlaylistMember.Properties.PlaylistRefId, list.ID).Load().Cast<PlaylistMember>().OrderBy(plm => plm.PlayOrder).ToList();
                Logger.Log(Level.Always, "Number of songs in the play list -> " + songCollection.Count);
                {
                    Logger.Log(Level.Always, "The song file names are -> ");
                    string songsNames = "";
                    foreach (var song in songCollection)
                    {
                        string temp = song.Filename + song.Extension;
                        m_songList.Add(temp);
                        songsNames = songsNames + "  " + temp;
                    }
                    Logger.Log(Level.Always, songsNames);
                }



            }
            // Set last so the playback thread never copies a partly built list through this flag.
            songListChanged = true;
        }

        /// <summary>
        /// Stops the service through the Service Control Manager (which runs OnStop), waits up to
        /// 40 s for Stopped and then 5 s more. It blocks the caller, and a timeout or other error
        /// is only logged.
        /// </summary>
        private static void StopServices()
        {
            try
            {
                ServiceController sController = new ServiceController(cServiceName);
                if (sController.Status == ServiceControllerStatus.Running)
                {
                    Logger.Log(Level.Always, "Stoping IvrMusic....");
                    sController.Stop();
                    sController.WaitForStatus(ServiceControllerStatus.Stopped, new TimeSpan(0, 0, 40));
                    Thread.Sleep(5000);
                }
            }
            catch (Exception ex)
            {
                Logger.Log(Level.Error, "Can't stop service: {0}", ex);
            }
        }




        private void InitializeComponent()
        {
            this.AutoLog = false;
            this.ServiceName = cServiceName;
            
        }

        protected override void Dispose(bool disposing)
        {
            // Releases the component container, if any, before the base class cleanup.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
