using System;
using System.Net;
using System.IO;

namespace jaltaRen.Tools
{
    /// <summary>
    /// Downloading helper class
    /// </summary>
    /// <remarks></remarks>
    public class WebDownload
    {
        private WebClient mobjClient;
        private Stream myStream;
        private FileStream mobjFile;
        private byte[] mwebDataBuffer;
        /// <summary>
        /// ContentLength / 1024 truncates, e.g. 10,000 bytes gives 9, and an unknown length of -1
        /// gives 0. Progress events pass this next to the kilobytes downloaded so far.
        /// </summary>
        private int intFileSizeKB = 0;
        private int intTotalBytes = 0;
        private bool blnCancelFlag = false;

        public delegate void DownloadProgressEventHandler(int iBytesDownloaded, int iTotalBytes);

        public delegate void DownloadCompleteEventHandler(int iBytesDownloaded);

        public delegate void DisconnectedEventHandler();

        public WebDownload()
        {
            mobjClient = new WebClient();
            // One 8 KB buffer is reused for every read; the next BeginRead is issued only after
            // Write has consumed it.
            mwebDataBuffer = new byte[1024 * 8];
        }

        private DownloadProgressEventHandler DownloadProgressEvent;

        #region Events
        public event DownloadProgressEventHandler DownloadProgress
        {
            add
            {
                // Locking on the instance keeps concurrent handler add and remove calls from
                // losing a subscription.
                lock (this)
                {
                    DownloadProgressEvent += value;
                }
            }
            remove
            {
                lock (this)
                {
                    DownloadProgressEvent -= value;
                }
            }
        }
        private DownloadCompleteEventHandler DownloadCompleteEvent;

        public event DownloadCompleteEventHandler DownloadComplete
        {
            add
            {
                lock (this)
                {
                    DownloadCompleteEvent += value;
                }
            }
            remove
            {
                lock (this)
                {
                    DownloadCompleteEvent -= value;
                }
            }
        }

        private DisconnectedEventHandler DisconnectedEvent;

        public event DisconnectedEventHandler Disconnected
        {
            add
            {
                lock (this)
                {
                    DisconnectedEvent += value;
                }
            }
            remove
            {
                lock (this)
                {
                    DisconnectedEvent -= value;
                }
            }
        }
        #endregion 

      
        public void DownloadFile(string sURLFilePath, string sLocalFilePath)
        {
            HttpWebRequest oWebRequest;
            HttpWebResponse oWebResponse;

            string strURL = sURLFilePath;

            oWebRequest = (HttpWebRequest)WebRequest.Create(strURL);
            // This request is used only for ContentLength; the data comes from a second request
            // made by OpenRead below.
            oWebResponse = (HttpWebResponse)oWebRequest.GetResponse();

            intFileSizeKB = (int)(oWebResponse.ContentLength / 1024);
            oWebResponse.Close();
            intTotalBytes = 0;

            myStream = mobjClient.OpenRead(sURLFilePath);
            // FileMode.Create truncates an existing file at the target path.
            mobjFile = new FileStream(sLocalFilePath, FileMode.Create);

            // Reading from a Stream is an asynchronous operation. Using the System.AsyncCallback 
            // delegate to specify the method and define the buffer that the Stream will read:
            myStream.BeginRead(mwebDataBuffer, 0, 1024 * 8, new AsyncCallback(DoRead), null);
        }


        /// <summary>
        /// Runs on a thread-pool callback, so every event is raised on that thread. Each call
        /// issues the next read until one returns 0 bytes, and the end of the stream is reported
        /// through Disconnected.
        /// </summary>
        private void DoRead(IAsyncResult ar)
        {
            int iBytesRead;
            int iPercentage;
            int iCount;

            try
            {
                // This posts the result in IAsyncResult 
                // -- that's how we gain access to 
                // AsyncState.Buffer through its object: 
                iBytesRead = myStream.EndRead(ar);

                // Check via the iBytesRead variable whether or 
                // not the Stream is exhausted (iBytesRead = 0):
                if (iBytesRead < 1)
                {
                    // We're at the end of the Stream,
                    //  So close the Stream and File 
                    //  And fire the DisconnectedEvent
                    myStream.Close();
                    mobjFile.Close();
                    if (DisconnectedEvent != null)
                        DisconnectedEvent();
                    return;
                } 

                if (blnCancelFlag)
                {
                    myStream.Close();
                    mobjFile.Close();
                    if (DisconnectedEvent != null )
                        DisconnectedEvent() ;
                    iCount = 0;
                    if (DownloadProgressEvent != null)
                        DownloadProgressEvent(iCount, intFileSizeKB);
                    blnCancelFlag = false;
                }

                // Add to total bytes read thus far and 
                // indicate progress by firing 
                // the DownloadProgressEvent event:
                intTotalBytes = intTotalBytes + iBytesRead;
                // Write exactly iBytesRead bytes; the rest of the buffer holds stale data from
                // earlier reads.
                mobjFile.Write(mwebDataBuffer, 0, iBytesRead);

                iPercentage = intTotalBytes / 1024;
                if (DownloadProgressEvent != null)
                    DownloadProgressEvent(iPercentage, intFileSizeKB);
                // Continue reading:
                myStream.BeginRead(mwebDataBuffer, 0, 1024 * 8, new AsyncCallback(DoRead), null);
            }
            catch (Exception ex)
            {

                // Any failure in reading or writing, including network errors, is reported only as
                // Disconnected.
                myStream.Close();
                mobjFile.Close();
                if (DisconnectedEvent != null )
                    DisconnectedEvent(); 

            }
        }


    }
}
