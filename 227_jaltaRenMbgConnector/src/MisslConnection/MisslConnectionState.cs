/*
 * Lists the stages of a connection, from disconnected through certificate request and download and
 * tunnel setup to connected, plus canceling.
 */
using System.ComponentModel;

namespace jaltaRen.MbgConnector.MisslConnection {
    /// <summary>
    /// TypeConverter routes conversions of these values through LocalizedEnumConverter.
    /// </summary>
    [TypeConverter(typeof(LocalizedEnumConverter))]
    public enum MisslConnectionState {
        /// <summary>
        /// Being first, Disconnected is the default value.
        /// </summary>
        Disconnected,
        Initializing,
        GeneratingCertificiateRequest,
        SendingCertificateRequest,
        WaitingForCertificateResponse,
        WaitingForCertificateApproval,
        DownloadingCertificiate,
        InitializingTunnels,
        Connected,
        Canceling
    }
}
