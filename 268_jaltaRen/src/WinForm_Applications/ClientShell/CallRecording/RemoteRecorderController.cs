/*
 * Picks the call-recording controller for a media server. A server whose node row has a non-empty
 * CallRecorderType gets the one cached RemoteRecorderController. That controller is rebuilt on the
 * next request once it reports a fault. Every other server, including Guid.Empty, gets a new
 * controller that reports manual control as unsupported.
 */
using jaltaRen.Application.Data.Configuration;
using jaltaRen.Configuration.EnterpriseServices.CallRecording;
using jaltaRen.Configuration.EnterpriseServices.Client.CallRecording;
using jaltaRen.Configuration.EnterpriseServices.Client;
using jaltaRen.Framework.Common.Data;
using jaltaRen.WinForm_Applications.ClientShell.Configuration;
using System;

namespace jaltaRen.WinForm_Applications.ClientShell.CallRecording
{
    /// <summary>
    /// Returned for media servers without a recorder. Callers should check SupportsManualControl
    /// before starting or stopping, because both of those calls throw.
    /// </summary>
    internal class NullRemoteRecorderController : IRemoteRecorderController
    {
        public SupportsManualControlResponse SupportsManualControl(SupportsManualControlRequest aRequest)
        {
            return new SupportsManualControlResponse(false);
        }

        public StartRecordingResponse StartRecording(StartRecordingRequest aRequest)
        {
            throw new NotImplementedException();
        }

        public StopRecordingResponse StopRecording(StopRecordingRequest aRequest)
        {
            throw new NotImplementedException();
        }
    }

    internal static class RemoteRecorderFactory
    {        
        /// <summary>
        /// One controller shared by every media server that has a recorder. It is not keyed by
        /// server id.
        /// </summary>
        private static RemoteRecorderController mRemoteRecorder;

        public static IRemoteRecorderController GetRecorderFor( Guid aMediaServerId )
        {
            if ( !HasAssociatedRecorder(aMediaServerId) ) 
            {
                IRemoteRecorderController remoteRecorder = new NullRemoteRecorderController();
                return remoteRecorder;
            }

            return GetRemoteRecorder();
        }

        /// <summary>
        /// An empty id returns false without touching the configuration. Otherwise the node is
        /// looked up by Pkey, and the result is true only when the row exists and its
        /// CallRecorderType is neither null nor empty.
        /// </summary>
        private static bool HasAssociatedRecorder( Guid aMediaServerId )
        {
            if ( aMediaServerId != Guid.Empty )
            {
                var applicationData = WinForm_Applications.ClientShell.Configuration.App.Configuration.GetApplicationData();
                var tblNode = applicationData.tblEnterpriseConfig_Node;
                var targetMediaServerNode = (ApplicationData.tblEnterpriseConfig_NodeRow)tblNode.SelectSingle(tblNode.PkeyColumn.ColumnName, aMediaServerId);

                return targetMediaServerNode != null && !targetMediaServerNode.IsCallRecorderTypeNull() &&
                    !string.IsNullOrEmpty(targetMediaServerNode.CallRecorderType);
            }

            return false;
        }

        private static IRemoteRecorderController GetRemoteRecorder()
        {
            // A faulted controller is torn down and cleared so that the line below builds a fresh
            // one. A healthy controller is reused as is.
            if (mRemoteRecorder != null && mRemoteRecorder.IsFaulted)
            {
                mRemoteRecorder.Teardown();
                mRemoteRecorder = null;
            }

            return mRemoteRecorder ?? (mRemoteRecorder = new RemoteRecorderController());
        }       
    }
}
