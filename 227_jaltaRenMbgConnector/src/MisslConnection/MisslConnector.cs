/*
 * Drives a tunnel library through its setup stages on a BackgroundWorker: ConnectAsync writes a
 * per-connection INI file and starts the worker, which repeatedly queries the library's status and
 * runs the matching step until the state is Connected or Canceling. Each step publishes a state
 * and status message on the shared ConnectionInfo, calls the library, then either waits on an
 * AutoResetEvent or records the error, requests cancellation and stops the tunnels. CancelConnect
 * sets that same event so a wait ends early and the loop reaches its cancellation check.
 * ConnectionInfo properties are written from the worker thread.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Configuration;
using System.IO;
using System.Linq;
using System.Net.Sockets;
using System.Threading;
using jaltaRen.Common.INIParser;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Framework.Common.Utils;
using jaltaRen.MbgConnector.Properties;
using jaltaRen.MisslTunnel;
using IPEndPoint = System.Net.IPEndPoint;

namespace jaltaRen.MbgConnector.MisslConnection
{
   public class MisslConnector
   {
      public MisslConnector(ConnectionInfo aConnectionInfo)
      {
         mConnectionInfo = aConnectionInfo;

         // Cancellation support lets both CancelConnect and the error path stop the connect loop;
         // the info passed here is replaced again by each ConnectAsync.
         mConnectionWorker = new BackgroundWorker { WorkerSupportsCancellation = true };
         mConnectionWorker.DoWork += OnDoWork;
         mConnectionWorker.RunWorkerCompleted += OnRunWorkerCompleted;
      }

      public void ConnectAsync(ConnectionInfo aConnectionInfo)
      {
         // The INI file is written and the tracked info replaced before the busy check, so both
         // happen even when the call then throws InvalidOperationException.
         String lTunnelFileName = CreateConfigFile(aConnectionInfo);

         mConnectionInfo = aConnectionInfo;      
         // Clears the last error so HasErrors is false while the new attempt runs.
         mConnectionInfo.ErrorMessage = null;   

         if (!mConnectionWorker.IsBusy)
         {
            mConnectionWorker.RunWorkerAsync(lTunnelFileName);
         }
         else
         {
            throw new InvalidOperationException("Connection in progress");
         }
      }

      public void CancelConnect()
      {
         mConnectionWorker.CancelAsync();
         // Setting the event ends any wait in progress at once, so the worker sees the
         // cancellation without sitting out a minute-long approval wait.
         mWaitEvent.Set();
      }

      public void Disconnect()
      {
         // While connecting, disconnecting is only a cancellation and the worker's loop stops the
         // tunnels; otherwise tunnels are stopped and Disconnected is published here.
         if (mConnectionWorker.IsBusy)
         {
            CancelConnect();
         }
         else
         {
            MisslTunnel.MisslTunnel.StopTunnels();
            OnStateChanged(MisslConnectionState.Disconnected);
         }
      }

      private static string CreateConfigFile(ConnectionInfo aConnectionInfo)
      {
         string lMbgAddress = aConnectionInfo.MbgAddress;
         string lConnectionName = aConnectionInfo.Name;

         // Each connection name gets its own "<name>-tunnels.ini"; an existing file is loaded
         // first so values not rewritten below, such as the stored state, survive.
         INIFile lIniFile = new INIFile { File = App.GetFile(aConnectionInfo.Name + "-tunnels.ini") };
         if (lIniFile.File.Exists)
         {
            lIniFile.LoadFile();
         }

         lIniFile.SetValue(cGeneralSection, cVersionKey, "0");
         lIniFile.SetValue(cCaListSection, cCountKey, "1");
         lIniFile.SetValue(cCaListSection, cCaNumberKey + 0, lMbgAddress);

         // The stored state is kept only when the section's address and name both match this
         // connection; otherwise it becomes "0". After MbgAddress changes, the section under the
         // new address has no matching address entry, so it starts at "0".
         string lState = lIniFile.GetValue(lMbgAddress,cStateKey);
         if (lIniFile.GetValue(lMbgAddress,cAddressValue) != lMbgAddress || lIniFile.GetValue(lMbgAddress, cName) != lConnectionName)
         {
            lState = "0";
         }

         lIniFile.SetValue(lMbgAddress, cAddressValue, lMbgAddress);
         lIniFile.SetValue(lMbgAddress, cSsl, ToIniBool(Settings.Default.UseSslToCertificateAuthority));
         lIniFile.SetValue(lMbgAddress, cStateKey, lState);
         lIniFile.SetValue(lMbgAddress, cName, lConnectionName);

         // Each TunnelPorts entry becomes one tunnel: its key names the tunnel's section, and its
         // value is split on '|', with field 0 as the local listen port, field 1 as the remote
         // port and field 2 written as ssl_in. For "8080|443|1" with LocalIpAddress L and
         // MbgAddress M this gives listen=L:8080, connect_to=M:443, ssl_in=1. A value with fewer
         // than three fields throws IndexOutOfRangeException.
         var lTunnelPorts = ConfigurationManager.GetSection("TunnelPorts") as System.Collections.Specialized.NameValueCollection;
         if (lTunnelPorts != null)
         {
            lIniFile.SetValue(cTunnelsSection, cCountKey, lTunnelPorts.Count.ToString());
            for (int lIndex = 0; lIndex < lTunnelPorts.Count; lIndex++)
            {
               string lPackage = lTunnelPorts.GetKey(lIndex);
               lIniFile.SetValue(cTunnelsSection, cTunnelKey + lIndex, lPackage);
               
               string[] lCdrs = lTunnelPorts[lIndex].Split('|');

               lIniFile.SetValue(lPackage, cCaKey, lMbgAddress);
               lIniFile.SetValue(lPackage, cListenKey, string.Format("{0}:{1}", aConnectionInfo.LocalIpAddress, lCdrs[0]));
               lIniFile.SetValue(lPackage, cConnectToKey, string.Format("{0}:{1}", lMbgAddress, lCdrs[1]));
               lIniFile.SetValue(lPackage, cSslInKey, lCdrs[2]);
               lIniFile.SetValue(lPackage, cSslOut, ToIniBool(Settings.Default.TunnelSslOut));
               lIniFile.SetValue(lPackage, cUseCertificateKey, ToIniBool(Settings.Default.TunnelUseCertificate));
            }
         }
         else
         {
            // Without the section nothing is saved and ConnectAsync fails before the worker
            // starts.
            throw new ConfigurationErrorsException("TunnelPorts section missing");
         }

         lIniFile.SaveFile();
         App.AssignFileRights(lIniFile.File);
         // The full path returned here is the worker's argument, later passed to Initialize.
         return lIniFile.File.FullName;
      }

      private static string ToIniBool(bool aBool)
      {
         // Booleans are stored as "1" and "0" in the INI file.
         return aBool ? "1" : "0";
      }

      private void OnStateChanged(MisslConnectionState aNewState)
      {
         Logger.Log(this, Level.Info, "MiSsl changing state to {0}", aNewState);
         mConnectionInfo.ConnectionState = aNewState;
         // State and status message are set together so the message text always follows the enum's
         // type-converter text for the new state.
         mConnectionInfo.StatusMessage = EnumUtil.TypeConverterToString(aNewState);
      }

      private void OnErrorOccured(MisslConnectionState aState, MisslTunnelResult aErrorResult)
      {
         Logger.Log(this, Level.Error, "Missl {0} had error {1}", aState, aErrorResult);
         mConnectionInfo.ErrorMessage = EnumUtil.TypeConverterToString(aErrorResult);
         // Only requests cancellation; the loop in OnDoWork sees it on its next pass and moves to
         // Canceling, which ends the loop.
         mConnectionWorker.CancelAsync();
      }

      // ReSharper disable AccessToModifiedClosure
      private void OnDoWork(object aState, DoWorkEventArgs aArgs)
      {
         OnStateChanged(MisslConnectionState.Initializing);
         // A TCP connect to port 80 on the local IP that succeeds within five seconds means the
         // port is taken, and the attempt ends with an error instead of starting tunnels.
         if (PortIsInUse(new IPEndPoint(System.Net.IPAddress.Parse(mConnectionInfo.LocalIpAddress), cHttpPort)))
         {
            // Set directly rather than through OnStateChanged, so StatusMessage still shows the
            // Initializing text beside the port error.
            mConnectionInfo.ConnectionState = MisslConnectionState.Disconnected;
            mConnectionInfo.ErrorMessage = Properties.Resources.ErrorPortInUse;
         }
         else
         {
            // Each pass runs one status-driven step. A failed step does not exit by itself: it
            // leaves a Disconnected or other state and requests cancellation, and only the
            // following pass's switch to Canceling ends the loop.
            do
            {
               if (mConnectionWorker.CancellationPending)
               {
                  OnStateChanged(MisslConnectionState.Canceling);
                  MisslTunnel.MisslTunnel.StopTunnels();
               }
               else
               {
                  TunnelConnect((string)aArgs.Argument);
               }
            } while (mConnectionInfo.ConnectionState != MisslConnectionState.Connected &&
                     mConnectionInfo.ConnectionState != MisslConnectionState.Canceling);
         }
      }
      // ReSharper restore AccessToModifiedClosure

      private void TunnelConnect(string aTunnelFile)
      {
         // The step is chosen from the library's reported status on every pass, not from a
         // counter, so an attempt resumes wherever the library stands; ReadyToGo goes straight to
         // starting tunnels.
         MisslTunnelStatus lStatus = MisslTunnel.MisslTunnel.QueryStatus();
         switch (lStatus)
         {
            case MisslTunnelStatus.Uninitialized:
               PerformStateChange(MisslConnectionState.Initializing,
                                  () => MisslTunnel.MisslTunnel.Initialize(aTunnelFile));
               break;
            case MisslTunnelStatus.CertificateRequestNotCreated:
               PerformStateChange(MisslConnectionState.GeneratingCertificiateRequest,
                                  MisslTunnel.MisslTunnel.GenerateCertificateRequest);
               break;
            case MisslTunnelStatus.CertificateRequestNotSent:
               PerformStateChange(MisslConnectionState.SendingCertificateRequest,
                                  MisslTunnel.MisslTunnel.SendCertificateRequest);
               break;
            case MisslTunnelStatus.AwaitingCertificate:
               OnStateChanged(MisslConnectionState.WaitingForCertificateResponse);
               MisslTunnelResult lResult = MisslTunnel.MisslTunnel.QueryCertificateStatus();
               // A non-success answer here means still waiting: queued and pending pause one
               // minute and poll again, any other result is an error.
               if (lResult != MisslTunnelResult.Success)
               {
                  // The action only returns the result already fetched above, so this step sets
                  // the state and waits; CancelConnect cuts the minute short.
                  PerformStateChange(MisslConnectionState.WaitingForCertificateApproval, TimeSpan.FromMinutes(1),
                                     new[] { MisslTunnelResult.StatusQueued, MisslTunnelResult.StatusPending },
                                     () => lResult);
               }
               else
               {
                  PerformStateChange(MisslConnectionState.DownloadingCertificiate,
                                     MisslTunnel.MisslTunnel.RetrieveCertificate);
               }
               break;
            case MisslTunnelStatus.ReadyToGo:
               PerformStateChange(MisslConnectionState.InitializingTunnels, MisslTunnel.MisslTunnel.StartTunnels);
               break;
            case MisslTunnelStatus.TunnelsRunning:
               // Connected is the one normal exit of the loop in OnDoWork.
               OnStateChanged(MisslConnectionState.Connected);
               break;
            default:
               Logger.Log(this, Level.Error, "Received unexpeted tunnel status:  [{0}]", lStatus);
               // An unknown status is reported as SocketError, which is not in the success list,
               // so it always takes the error path and leads to cancellation.
               PerformStateChange(MisslConnectionState.Disconnected,
                                  () => MisslTunnelResult.SocketError);
               break;
         }
      }

      private void PerformStateChange(MisslConnectionState aState, Func<MisslTunnelResult> aAction)
      {
         // Ordinary steps succeed only on Success and pause one second before the next status
         // query.
         PerformStateChange(aState, TimeSpan.FromSeconds(1), new[] { MisslTunnelResult.Success }, aAction);
      }

      /// <summary>
      /// The state is published before the library call so observers see which step is running. A
      /// result found in aSuccessResults waits up to aWaitTime before the next status query; any
      /// other result is recorded as an error, cancellation is requested and the tunnels are
      /// stopped.
      /// </summary>
      private void PerformStateChange(MisslConnectionState aState, TimeSpan aWaitTime, IEnumerable<MisslTunnelResult> aSuccessResults, Func<MisslTunnelResult> aAction)
      {
         OnStateChanged(aState);
         MisslTunnelResult lReturnCode = aAction.Invoke();
         if (aSuccessResults.Any(aSuccessResult => aSuccessResult == lReturnCode))
         {
            // The AutoResetEvent resets after releasing one wait, and a Set made while no wait is
            // running stays signalled and ends the next wait immediately.
            mWaitEvent.WaitOne(aWaitTime, false);
         }
         else
         {
            OnErrorOccured(aState, lReturnCode);
            MisslTunnel.MisslTunnel.StopTunnels();
         }
      }

      private void OnRunWorkerCompleted(object aSender, RunWorkerCompletedEventArgs aArgs)
      {
         // Exceptions thrown in OnDoWork arrive here and are only logged.
         if (aArgs.Error != null)
         {
            Logger.Log(this, Level.Error, "Error occurred during Missl connect:  {0}", aArgs.Error);
         }

         // Every ending except Connected, Canceling included, is shown as Disconnected.
         if (mConnectionInfo.ConnectionState != MisslConnectionState.Connected)
         {
            mConnectionInfo.ConnectionState = MisslConnectionState.Disconnected;
         }
      }

      private static bool PortIsInUse(IPEndPoint aEndPoint)
      {
         // The client is disposed on return whether or not the connect finished within the
         // five-second wait; only a completed connection counts as in use.
         using (TcpClient lClient = new TcpClient())
         {
            lClient.BeginConnect(aEndPoint.Address, aEndPoint.Port, null, null).AsyncWaitHandle.WaitOne(TimeSpan.FromSeconds(5));
            return lClient.Connected;
         }  
      }

      private ConnectionInfo mConnectionInfo;

      private const int cHttpPort = 80;
      private const string cGeneralSection = "general";
      private const string cVersionKey = "version";
      private const string cCaListSection = "ca_list";
      private const string cCaNumberKey = "ca.";
      private const string cAddressValue = "address";
      private const string cSsl = "ssl";
      private const string cStateKey = "state";
      private const string cName = "cn";
      private const string cTunnelsSection = "tunnels";
      private const string cCountKey = "count";
      private const string cTunnelKey = "tunnel.";
      private const string cCaKey = "ca";
      private const string cListenKey = "listen";
      private const string cConnectToKey = "connect_to";
      private const string cSslInKey = "ssl_in";
      private const string cSslOut = "ssl_out";
      private const string cUseCertificateKey = "use_cert";
      private readonly BackgroundWorker mConnectionWorker;
      /// <summary>
      /// Shared by the worker's step waits and CancelConnect; starts unsignalled.
      /// </summary>
      private readonly EventWaitHandle mWaitEvent = new AutoResetEvent(false);
   }
}
