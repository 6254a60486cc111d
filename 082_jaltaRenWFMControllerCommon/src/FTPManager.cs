/*
 * Wraps one FTP client session used to upload collected files. The constructor licenses and
 * configures the client, a Connect overload opens the connection and logs in, and the folder,
 * upload, listing, delete and custom-command calls then act on that same session until Disconnect.
 * Because every call shares the one client, the remote current folder set by ChangeTargetFolder
 * applies to later relative names. Apart from the bool-returning Connect overloads, each method
 * catches only FtpException and turns it into a returned message, so other exception types reach
 * the caller.
 */
using System;
using System.Text;
using Xceed.Ftp;
using jaltaRen.Framework.Common.Logging;

namespace jaltaRen.WFM.Controller.Common
{
    public class FTPManager
    {
        /// <summary>
        /// The single client behind every method. It is created in the constructor and keeps the
        /// open connection and the current remote folder between calls.
        /// </summary>
        private FtpClient m_FTPClient;

        public FTPManager(string xceedLicenseKey)
        {
            // The key is assigned to a static property, so it applies to the library for the whole
            // process, and it is set before the client is created.
            Licenser.LicenseKey = xceedLicenseKey;
            m_FTPClient = new FtpClient();
            // Binary mode sends files byte for byte, with none of the line-ending conversion that
            // ASCII mode applies.
            m_FTPClient.RepresentationType = RepresentationType.Binary;
            m_FTPClient.FileTransferStatus += new FileTransferStatusEventHandler(this.FileTransferStatus);
        }

        /// <summary>
        /// Connect to remote server.
        /// </summary>
        public bool Connect(string ServerAddress, int ServerPort, bool AnonymousFTP)
        {
            bool bResult;
            // Connect and Login share one try, so a failure at either step lands in the catch and
            // the method returns false.
            try
            {
                m_FTPClient.Connect(ServerAddress, ServerPort);
                // No credentials are passed here, unlike the overload that takes a user name and
                // password.
                m_FTPClient.Login();
                bResult = true;
                Logger.Log(jaltaRen.Framework.Common.Logging.Level.INFO, "[FTP Manager]: connected to FTP Server {0}, {1}", ServerAddress, ServerPort);
            }
            catch (FtpException e)
            {
                Logger.Log(jaltaRen.Framework.Common.Logging.Level.ERROR, string.Format("[FTP Manager] Could not login to {0}:{1}, Exception: {2}", ServerAddress, ServerPort, e.ToString()));
                // A login can fail after the connect succeeded, which leaves the connection open,
                // so it is closed here. Any FtpException from that disconnect is swallowed, so the
                // original login failure is the one logged and reported.
                if (m_FTPClient.Connected)
                {
                    try
                    {
                        m_FTPClient.Disconnect();
                    }
                    catch (FtpException)
                    {
                    }
                }
                bResult = false;
            }
            return bResult;
        }

        /// <summary>
        /// Connect to remote server.
        /// </summary>
        public bool Connect(string ServerAddress, int ServerPort, string UserName, string Password)
        {
            bool bResult;
            try
            {
                m_FTPClient.Connect(ServerAddress, ServerPort);
                // Same connect, login and cleanup sequence as the overload above, but logs in with
                // the given user name and password.
                m_FTPClient.Login(UserName, Password);
                bResult = true;
                Logger.Log(jaltaRen.Framework.Common.Logging.Level.INFO, "[FTP Manager]: connected to FTP Server {0}, {1}", ServerAddress, ServerPort);
            }
            catch (FtpException e)
            {
                Logger.Log(jaltaRen.Framework.Common.Logging.Level.ERROR, string.Format("[FTP Manager] Could not login to {0}:{1}, Exception: {2}", ServerAddress, ServerPort, e.ToString()));
                if (m_FTPClient.Connected)
                {
                    try
                    {
                        m_FTPClient.Disconnect();
                    }
                    catch (FtpException)
                    {
                    }
                }
                bResult = false;
            }
            return bResult;
        }

        /// <summary>
        /// Connect to remote server.
        /// </summary>
        public string Connect(string ServerAddress, int ServerPort, string UserName, string Password, bool b)
        {
            // This overload logs nothing. An empty result means connected and logged in, and any
            // other value is the error text.
            string strResult = string.Empty;
            try
            {
                m_FTPClient.Connect(ServerAddress, ServerPort);
                m_FTPClient.Login(UserName, Password);
            }
            catch (FtpException e)
            {
                strResult = string.Format("[FTP Manager] Could not login to {0}:{1}, Exception: {2}", ServerAddress, ServerPort, e.ToString());
                if (m_FTPClient.Connected)
                {
                    try
                    {
                        m_FTPClient.Disconnect();
                    }
                    catch (FtpException)
                    {
                    }
                }
            }
            return strResult;
        }

        /// <summary>
        /// Creates new folder.
        /// </summary>
        public string CreateFolder(string FolderName)
        {
            // Returns an empty string on success, or the formatted FtpException text on failure. A
            // relative folder name resolves against the current remote folder.
            string strResult = string.Empty;
            try
            {
                m_FTPClient.CreateFolder(FolderName);
                Logger.Log(jaltaRen.Framework.Common.Logging.Level.INFO, "[FTP Manager]: FTP folder created. Folder:  {0}", FolderName);
            }
            catch (FtpException e)
            {
                strResult = string.Format("[FTP Manager] Could not create folder {0}, Exception: {1}", FolderName, e.ToString());
            }

            return strResult;
        }

        /// <summary>
        /// Changes current folder destination. All the following file upload operations occur on asset destination folder.
        /// </summary>
        public string ChangeTargetFolder(string FolderName)
        {
            // A failed change is reported only through the returned string, so callers must check
            // it before relying on the target folder for later uploads.
            string strResult = string.Empty;
            try
            {
                m_FTPClient.ChangeCurrentFolder(FolderName);
                Logger.Log(jaltaRen.Framework.Common.Logging.Level.INFO, "[FTP Manager]: change target folder {0}", FolderName);
            }
            catch (FtpException e)
            {
                strResult = string.Format("[FTP Manager] Could not change target folder {0}, Exception: {1}", FolderName, e.ToString());
            }
            return strResult;
        }

        /// <summary>
        /// Sends local file to remote host.
        /// </summary>
        public string SendFile(string localFileName, string remoteFileName)
        {
            // A relative remoteFileName lands in the folder last set by ChangeTargetFolder. A
            // failure is both logged and returned.
            string strResult = string.Empty;
            try
            {
                m_FTPClient.SendFile(localFileName, remoteFileName);
                Logger.Log(jaltaRen.Framework.Common.Logging.Level.INFO, "[FTP Manager]: file sent. Local filename: {0}, remote filename {1}", localFileName, remoteFileName);
            }
            catch (FtpException e)
            {
                Logger.Log(jaltaRen.Framework.Common.Logging.Level.ERROR, string.Format("[FTP Manager] Could not send File {0}, Exception: {1}", remoteFileName, e.ToString()));
                strResult = string.Format("[FTP Manager] Could not send File {0}, Exception: {1}", remoteFileName, e.ToString());
            }
            return strResult;
        }

        /// <summary>
        /// Disconnect from FTP Server
        /// </summary>
        public string Disconnect()
        {
            // An FtpException raised while disconnecting is returned as text rather than thrown,
            // so this can be called during cleanup without a try block.
            string strResult = string.Empty;
            try
            {
                 m_FTPClient.Disconnect();
            }
            catch (FtpException e)
            {
                strResult = string.Format("[FTP Manager] Disconnect exception: {0}", e.ToString());
            }
            return strResult;
        }

        public string SendCustomCommand(string command)
        {
            // The command text goes to the server as given. The server's reply is not returned;
            // only an exception message is, on failure.
            string strResult = string.Empty;
            try
            {
                m_FTPClient.SendCustomCommand(command);
            }
            catch (FtpException e)
            {
                strResult = string.Format("[FTP Manager] SendCustomCommand exception: {0}", e.ToString());
            }
            return strResult;
        }

        /// <summary>
        /// Get current directory
        /// </summary>
        public string GetCurrentDirectory()
        {
            // Both outcomes return text: the folder path on success and the error message on
            // failure. Unlike most methods here, an empty result does not mean success.
            string strResult = string.Empty;
            try
            {
                 strResult = m_FTPClient.GetCurrentFolder();
            }
            catch (FtpException e)
            {
                strResult = string.Format("[FTP Manager] GetCurrentDirectory exception: {0}", e.ToString());
            }
            return strResult;
        }

        /// <summary>
        /// Gets current FTP session directory contents
        /// </summary>
        public string GetDirContents()
        {
            string strResult = string.Empty;
            try
            {
                // The builder starts with a newline, so the result begins on a new line. Each
                // entry is then its name, a space and its item type, followed by a newline.
                StringBuilder strb = new StringBuilder(Environment.NewLine);
                foreach (FtpItemInfo itemInfo in m_FTPClient.GetFolderContents())
                {
                    strb.Append(itemInfo.Name).Append(" ").Append(itemInfo.Type).Append(Environment.NewLine);
                }
                strResult = strb.ToString();
            }
            catch (FtpException e)
            {
                strResult = string.Format("[FTP Manager] GetDirContents exception: {0}", e.ToString());
            }
            return strResult;
        }

        /// <summary>
        /// Deletes a file.
        /// </summary>
        public string DeletFile(string filename)
        {
            // Returns an empty string when the file was deleted, otherwise the FtpException text.
            string strResult = string.Empty;
            try
            {
                m_FTPClient.DeleteFile(filename);
            }
            catch (FtpException e)
            {
                strResult = string.Format("[FTP Manager] DeletFile exception: {0}", e.ToString());
            }
            return strResult;
        }

        private void FileTransferStatus(object sender, FileTransferStatusEventArgs e)
        {
        }
    }
}
