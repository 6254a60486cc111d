/*
 * Static helpers shared by the tasks: text and path formatting, and a byte-to-megabyte conversion.
 * They also cover bulk file copying that reports into a status builder and returns a task STATE,
 * and FTP upload with server and credentials from settings. The rest are an administrator check, a
 * ping and file-name cleaning. None of them keep state between calls. CopyFiles writes into
 * whatever StringBuilder the caller passes, which the tasks supply as their status messages.
 */
using System;
using System.Text;
using System.Text.RegularExpressions;
using System.IO;
using System.Security.Principal;
using System.Net;
using ClientSupportPackage.Properties;
using STATE = ClientSupportPackage.BaseTask.STATE;

namespace ClientSupportPackage
{
	internal static class Utility
	{
        /// <summary>
        /// Keeps only runs of word characters and joins them with single spaces, dropping
        /// punctuation. "  Hello,   world!! " becomes "Hello world", and input with no word
        /// characters gives an empty string.
        /// </summary>
        public static String MakeProperlySpacedSentence(String weirdSpacedSentence)
        {
            String returnString = String.Empty;
            Regex r = new Regex("(\\w+)");

            foreach(Match m in r.Matches(weirdSpacedSentence))
            {
                returnString += m.Value + " ";
            }

            return returnString.TrimEnd();
        }

		/// <summary>
		/// "C:\Temp" becomes "C:\Temp\", while a path already ending in a backslash is returned
		/// unchanged.
		/// </summary>
		public static String AddSlashToFolderPath(String folderPath)
        {
			if(!folderPath.EndsWith("\\"))
			{
				folderPath = folderPath + "\\";
			}

			return folderPath;
		}

        /// <summary>
        /// Converts the Windows bytes into Meg's rounding up - with add 1 on the need to round up the file 
        /// E.G. 5733683 when converted would yield 5.xx - but we just add 1 to make it 6
        /// this is NOT rounded, it is simply adding one Meg to the total
        /// </summary>
        /// <param name="bytes"></param>
        /// <returns></returns>
        public static int ConvertBytesToMegaBytes(long bytes)
        {
            // Integer division truncates before the increment, so 0 bytes gives 1 and exactly
            // 1048576 bytes gives 2.
            bytes = bytes / 1048576;
            bytes++;
            return (int)bytes;
        }

        /// <summary>
        /// Copies each file into destFolder under its bare file name, overwriting any existing
        /// file, and appends one line per file to sb. The result is WARNING if any copy failed or
        /// nothing was copied, including an empty array, and PASS otherwise. For example, three
        /// files with one failure give WARNING.
        /// </summary>
        public static STATE CopyFiles(String destFolder , StringBuilder sb , String[]files)
        {
            STATE returnState = STATE.UNKNOWN;
            int filesCopied = 0;

            foreach(String file in files)
            {
                FileInfo fi = new FileInfo(file);
				String destFile = destFolder + @"\" + fi.Name;

                try
                {
					File.Copy(file, destFile, true);
                    filesCopied++;
                    sb.Append("Copied file [" + file + "] to client support package");
                    sb.Append(Environment.NewLine);
                }
                catch(Exception e)
                {
                    returnState = STATE.WARNING;
                    Logger.GetInstance().LogExceptionToFile("Could not copy file: " + file, e);
                    sb.Append("** Could not copy file: " + file);
                    sb.Append(Environment.NewLine);
                }
            }

            sb.Append(Environment.NewLine);
            sb.Append("Total files copied: " + filesCopied.ToString());

            if(filesCopied == 0)
            {
                returnState = STATE.WARNING;
            }
            else if(returnState == STATE.UNKNOWN || returnState == STATE.FAIL)
            {
                returnState = STATE.PASS;
            }

            return returnState;
        }

        /// <summary>
        /// Uploads the file to the configured FTP server.  The destination file name passed will always
        /// be appended to whatever is in the FTPServer setting.
        /// </summary>
        /// <param name="srcFilename"></param>
        /// <param name="destShortFileName"></param>
        /// <returns></returns>
        public static bool FTPUpload(String srcFilename , String destShortFileName)
        {
            // Exceptions from reading the file info, creating the request or opening the file
            // occur before the try and reach the caller. Only failures during the transfer are
            // logged and return false.
            FileInfo fi = new FileInfo(srcFilename);
            
            FtpWebRequest request = (FtpWebRequest)FtpWebRequest.Create(Settings.Default.FTPServer + destShortFileName);  
            request.Credentials = new NetworkCredential(Settings.Default.FTPUsername, Settings.Default.FTPPassword);  
            request.KeepAlive = false;  
            request.Method = WebRequestMethods.Ftp.UploadFile;  
            request.UseBinary = true;  
            request.ContentLength = fi.Length;  
            const int size = 2048;  
            byte[] buffer = new byte[size];  
            int fileDataRead;

            FileStream fs = fi.OpenRead();
            Stream requestStream = null;
            
            try  
            {
                requestStream = request.GetRequestStream();  

                // Sends the file in 2048-byte chunks until Read returns 0, so a 5000-byte file
                // goes out as 2048, 2048 and 904 bytes.
                fileDataRead = fs.Read(buffer, 0, size); //read a chuck of the file
                while (fileDataRead != 0) //loop until end of file
                {
                    requestStream.Write(buffer, 0, fileDataRead); //then write that chuck to the FTP file 
                    fileDataRead = fs.Read(buffer, 0, size); //then read another chuck of the local file
                }
                requestStream.Close();  
                fs.Close();  

                return true;  
            }  
            catch (Exception e)  
            {
                Logger.GetInstance().LogExceptionToFile("Could not FTP file to jaltaRen" , e);
                return false;  
            }  
            finally
            {
                fs.Close();
                if (requestStream != null)
                {
                    requestStream.Close();
                }
            }
        }

        /// <summary>
        /// Tests whether the current Windows identity belongs to the built-in Administrators role.
        /// </summary>
        public static bool IsAdministrator()
        {
            WindowsIdentity identity = WindowsIdentity.GetCurrent();
            WindowsPrincipal principal = new WindowsPrincipal(identity);

            return principal.IsInRole(WindowsBuiltInRole.Administrator);
        }

        public static bool PingAddress(string address)
        {
            System.Net.NetworkInformation.Ping pingSender = new System.Net.NetworkInformation.Ping();

            // The timeout is taken from settings in milliseconds. Only an IPStatus of Success
            // counts, so timeouts and unreachable replies return false.
            System.Net.NetworkInformation.PingReply reply = pingSender.Send(address, Settings.Default.PingTimeout);

            return reply.Status == System.Net.NetworkInformation.IPStatus.Success;			       
        }

        /// <summary>
        /// " My Report  v2!.zip " is trimmed, has spaces turned into dashes and is lowercased to
        /// "my-report--v2!.zip". Collapsing "--" runs gives "my-report-v2!.zip". Removing
        /// characters outside a-z, 0-9, dash, dot and underscore then yields "my-report-v2.zip",
        /// and finally leading or trailing dashes and dots are stripped.
        /// </summary>
        public static String MakeSafeFileName(String name)
        {
            String newName = name.Trim();
            newName = newName.Replace(" " , "-").ToLower();

            if(newName.IndexOf("--") > -1)
            {
                while(newName.IndexOf("--") > -1)
                {
                    newName = newName.Replace("--" , "-");
                }
            }

            newName = System.Text.RegularExpressions.Regex.Replace(newName , @"[^a-z0-9\-\._]" , string.Empty);

            char[] dashDot = {'-' , '.'};

            newName = newName.TrimStart(dashDot);
            newName = newName.TrimEnd(dashDot);

            return newName;
        }
    }
}
