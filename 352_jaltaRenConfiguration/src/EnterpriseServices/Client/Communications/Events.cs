namespace jaltaRen.Configuration.EnterpriseServices.Client.Communications
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using jaltaRen.BAL.Settings;
    using System.Runtime.Serialization;

    #region Event Source

    /// <summary>
    /// Basically this is a file to contact EnterpriseServices normal as far as IVRs are concerned and saying 
    /// I need the location of the FILEs from this location starting at this point back in time.  
    /// This communicates to the SERVER EnterpriseServices which then does the file query from the FILE
    /// Format table and then says okay here are the filename.  
    /// Then it does a trigger which calm files (all of) in that specific group from the server and
    /// puts them in the local directory then it calls a call Configuration EnterpriseServices client communication event 
    /// that says the files have been moved locally from the server to their clients.  
    /// </summary>
    [DataContract(Namespace = "http://www.jaltaren.com/ivr")]
    [Serializable]
    public class FileDownloadRequestEventArgs : System.EventArgs
    {
        /// <summary>
        /// This name string identifies the event type on the wire. Sender and receiver must use the
        /// same value.
        /// </summary>
        public const string FileDownloadEventArgsEventName = "http://www.jaltaren.com/events/filedownloadevent.evt";

        /// <summary>
        /// The parameterless constructor, used by serializers, gives an empty Guid and empty
        /// strings rather than nulls.
        /// </summary>
        public FileDownloadRequestEventArgs()
            : this(Guid.Empty, string.Empty, string.Empty)
        {
        }

        public FileDownloadRequestEventArgs(Guid id, string filename, string folderPath)
        {
            this.ID = id;
            this.FileName = filename;
            this.FolderPath = folderPath;
        }

        [DataMember]
        public Guid ID { get; set; }
        [DataMember]
        public string FolderPath { get; set; }
        [DataMember]
        public string FileName { get; set; }
    }
    #endregion

    #region Event Destination

    /// <summary>
    /// this is the status event (which would also include the filename as well) that gets sent to the SERVER EnterpriseServices 
    /// header stating that the files were moved for that particular group.  This then updates the IvrTelephonyFile "status"
    /// table and says these specific files were successfully moved down to this location
    /// (or if it was not successful then it states that they did not)  
    /// </summary>
    [DataContract(Namespace = "http://www.jaltaren.com/ivr")]
    [Serializable]
    public class FileSyncStatusEventArgs : System.EventArgs
    {
        /// <summary>
        /// This name string identifies the event type on the wire. Sender and receiver must use the
        /// same value.
        /// </summary>
        public const string FileSyncStatusEventName = "http://www.jaltaren.com/events/filesyncevent.evt";

        public FileSyncStatusEventArgs()
            : this(Guid.Empty)
        {
        }

        public FileSyncStatusEventArgs(Guid id)
        {
            this.ID = id;
            this.DownloadedFileNames = new List<string>();
            // The computer name is captured when the object is built on the sending machine. On
            // deserialization the sent value replaces it.
            this.RemoteIvrComputerName = Common.ComputerName;
            this.DownloadContentType = DownloadContentType.None;
            // CreatedDateTime is local time, not UTC, so values from machines in different time
            // zones cannot be compared directly.
            this.CreatedDateTime = DateTime.Now; ;
        }

        [DataMember]
        public Guid ID { get; set; }
        [DataMember]
        public DownloadContentType DownloadContentType { get; set; }
        [DataMember]
        public string EntityName { get; set; }
        [DataMember]
        public string Description { get; set; }
        [DataMember]
        public ProgressState State { get; set; }
        [DataMember]
        public string FolderPath { get; set; }
        [DataMember]
        public long TimeToCompleteDownload { get; set; }
        /// <summary>
        /// This property is computed and its setter ignores the value. A successful download needs both no failure
        /// reason and a non-zero duration, so a failure-free result with zero time still reports
        /// false.
        /// </summary>
        [DataMember]
        public bool DownloadSuccessful
        {
            get 
            {
                return String.IsNullOrEmpty(FailureReason) &&
                    TimeToCompleteDownload != 0;
            }
            private set { }
        }
        [DataMember]
        public string FailureReason { get; set; }
        /// <summary>
        /// csv formatted list of file names to be downloaded
        /// </summary>
        [DataMember]
        public List<string> DownloadedFileNames { get; set; }
        [DataMember]
        public string RemoteIvrComputerName { get; set; }
        /// <summary>
        /// The count is derived from DownloadedFileNames and throws if that list has been set to
        /// null.
        /// </summary>
        [DataMember]
        public Int32 NumberOfFilesDownloaded
        {
            get { return this.DownloadedFileNames.Count; }
            private set { }
        }
        [DataMember]
        public DateTime CreatedDateTime {get;set;}
        [DataMember]
        public Guid SiteRefId { get; set; }

        public override string ToString()
        {
            // The timestamp uses a 12-hour clock with AM/PM, and the file names are joined with
            // commas.
            return String.Format("ID={0}, RemoteIvrComputerName={1}, State={2}, Description={3}, DownloadSuccessful={4}, TimeToCompleteDownload={5}, FailureReason={6}, DownloadFileNames={7}, DateTime={8}, SiteRefId={9}",
                this.ID, this.RemoteIvrComputerName, this.State, this.Description, this.DownloadSuccessful, 
                this.TimeToCompleteDownload, this.FailureReason, String.Join(",", this.DownloadedFileNames), this.CreatedDateTime.ToString("MM/dd/yyyy hh:mm:ss.fff tt"), this.SiteRefId);
        }
    }
    #endregion

    #region Event Source

    //To retransmit event
    /// <summary>
    /// this is the "ping" event to ask the IVR when the status lasted updated so that we know when it was last communicated; 
    /// the IVR should then get the status information from the FileFormat column; this is used under the use case that:
    /// because if this has been a period of time and the status has not been delivered to the system then something is wrong.
    /// Hence we have a ping.  You can have it for all the IVRs of for a particular array of IVRs as well.
    /// Or the next uses case would be when someone hits a button and they need to retransmit some settings.
    /// You just send this to everybody and it spits it out all at once.  
    /// </summary>
    [DataContract(Namespace = "http://www.jaltaren.com/ivr")]
    [Serializable]
    public class FileSyncStatusRequestEventArgs : System.EventArgs
    {
        /// <summary>
        /// This name string identifies the event type on the wire. Sender and receiver must use the
        /// same value.
        /// </summary>
        public const string FileSyncStatusRequestEventName = "http://www.jaltaren.com/events/filesyncrequestevent.evt";

        public FileSyncStatusRequestEventArgs()
        {
        }

        public FileSyncStatusRequestEventArgs(Guid id)
        {
            this.ID = id;
        }
        /// <summary>
        /// ID has a DataMember attribute, so the data contract
        /// serializer carries it.
        /// </summary>
        [DataMember]
        public Guid ID { get; set; }
    }
    #endregion

    #region Event Destination

    /// <summary>
    /// These are simple events that basically tell the IVR to clean up / delete these file recordings
    /// </summary>
    [DataContract(Namespace = "http://www.jaltaren.com/ivr")]
    [Serializable]
    public class RecordingCleanupEventArgs : System.EventArgs
    {
        public const string RecordingCleanupEventName = "http://www.jaltaren.com/events/recordingcleanupevent.evt";

        /// <summary>
        /// The parameterless constructor leaves FilesToDelete null.
        /// </summary>
        public RecordingCleanupEventArgs()
        {
        }

        public RecordingCleanupEventArgs(List<string> filesToDelete)
        {
            // The list is copied, so later changes to the caller's list do not affect the event. A
            // null argument throws ArgumentNullException.
            this.FilesToDelete = new List<string>(filesToDelete);
        }

        [DataMember]
        public List<string> FilesToDelete { get; set; }
    }
    #endregion
}
