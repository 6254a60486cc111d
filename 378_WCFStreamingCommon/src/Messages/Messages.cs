/*
 * Defines the WCF message contracts for three operations: listing applications, fetching a
 * manifest, and streaming a file. MessageHeader members travel as SOAP headers and
 * MessageBodyMember as the body, so FileDownloadResponse can stream its file while its metadata
 * rides in headers. A download request carries FileMetaData, which the service fills in and sends
 * back.
 */
namespace WCFStreamingCommon.Messages
{
	using EventArgs;
	using System;
	using System.Collections.Generic;
	using System.IO;
	using System.Runtime.Serialization;
	using System.ServiceModel;

    #region Request/Response

    #region GetApp message list

    [MessageContract]
    public class GetApplicationListRequest
    {
        [MessageHeader]
        public CheckForUpdateType Type { get; set; }
    }

    [MessageContract]
    public class GetApplicationListResponse
    {
        [MessageHeader]
        public UpdateSettings UpdateSettings { get; set; }

        [MessageBodyMember]
        public IEnumerable<Application> ApplicationList { get; set; }
    }
    #endregion

    #region DownloadFile

    /// <summary>
    /// Requested to the Remote Updater by The Updater when requested to DownloadFile
    /// </summary>
    [MessageContract]
    public class FileDownloadRequest
    {
        [MessageHeader]
        public Guid ApplicationId { get; set; }

        [MessageHeader]
        public CheckForUpdateType Type { get; set; }

        /// <summary>
        /// The client sets HashValue (null skips the hash check) and FileOffset (nonzero resumes
        /// from that byte); the service overwrites RemoteFileName, HashValue and FileLength and
        /// returns this same object.
        /// </summary>
        [MessageHeader]
        public FileMetaData MetaData { get; set; }
    }

    /// <summary>
    /// Response received from the Remote Updater when requested to DownloadFile
    /// </summary>
    [MessageContract]
    public class FileDownloadResponse : IDisposable
    {
        [MessageHeader]
        public string ManifestFileName { get; set; }

        [MessageHeader]
        public FileMetaData FileMetaData;

        /// <summary>
        /// The only body member, which lets WCF stream it; whoever receives the response must
        /// dispose it to close the stream.
        /// </summary>
        [MessageBodyMember]
        public Stream FileByteStream;

		public FileDownloadResponse(Stream stream, FileMetaData metaData)
        {
            FileByteStream = stream;
            FileMetaData = metaData;
		}

		public FileDownloadResponse()
		{

		}

		/// <summary>
		/// Closes the stream if there is one and clears the field, so a second call does nothing.
		/// </summary>
		public void Dispose()
        {
			FileByteStream?.Close();
            FileByteStream = null;
        }
    }
    #endregion

    #region File Meta Data

    [DataContract]
    public class FileMetaData
    {
        [DataMember]
        public string LocalFileName;

        [DataMember]
        public string RemoteFileName;

        [DataMember]
        public long FileOffset;

        /// <summary>
        /// SHA-1 of the whole file, computed by the service and compared byte by byte over the
        /// server hash's length.
        /// </summary>
        [DataMember]
        public byte[] HashValue;

        /// <summary>
        /// The file length in bytes
        /// </summary>
        [DataMember]
        public long FileLength;

		public FileMetaData(string localFileName, string remoteFileName, long fileOffset, byte[] hashValue, long length)
		{
			LocalFileName = localFileName;
			RemoteFileName = remoteFileName;
			FileOffset = fileOffset;
			HashValue = hashValue;
			FileLength = length;
		}

		public FileMetaData()
		{

		}
	}

	#endregion

	#region GetManifest

	[MessageContract]
    public class GetManifestRequest
    {
        [MessageHeader]
        public Guid ApplicationId { get; set; }

        [MessageHeader]
        public CheckForUpdateType Type { get; set; }
    }

    [MessageContract]
    public class GetManifestResponse
    {
        [MessageHeader]
        public Microsoft.ApplicationBlocks.Updater.Manifest Manifest { get; set; }

        [MessageHeader]
        public string ManifestFilename { get; set; }
    }
    #endregion

    #endregion
}
