using System;
using System.Text;
using log4net.Layout;
using log4net.Core;
using log4net.Util;

namespace jaltaRen.Log4Net
{
    /// <summary>
    /// Extended pattern layout to handle additional formatting 
    /// </summary>
    public class ExtendedPatternLayout : PatternLayout
    {
        private const string DateFormat = "yyyy-MM-dd HH:mm:ss";

        /// <summary>
        /// Custom Header for logging
        /// </summary>
        public override string Header
        {
            get
            {
                var sb = new StringBuilder();
                // The banner ends with a hard-coded CR LF, so it is the same on every platform.
                sb.Append(string.Format("***********************************STARTED LOGGING {0}***********************************\r\n", 
                    DateTime.Now.ToString(DateFormat)));

                // The domain's text form is parsed below; the application name is cut out of it
                // between a start marker and a ".dll" or ".exe" extension.
                var name = AppDomain.CurrentDomain.ToString();
                // Skip everything up to the last backslash, then take until the file extension.
                var startIndex = name.LastIndexOf("\\");
                var startIndexLength = "\\".Length;
                const string utaFlag = "Name:UTA";

                if(startIndex == -1) // if \ not found, take it after the name.
                {
                    startIndex = name.LastIndexOf(utaFlag);
                    if(startIndex != -1)
                    {
                        startIndexLength = utaFlag.Length;
                    }
                    else
                    {
                        startIndex = name.IndexOf("Name:");
                        if(startIndex != -1)
                        {
                            startIndexLength = "Name:".Length; //The dll or exe file will be after this string
                        }
                        else
                        {
                            // With no marker at all, startIndex stays -1, so the cut begins at
                            // index 0.
                            startIndexLength = 1;
                        }
                    }
                }

                // When both extensions are present, the earlier one ends the name.
                var dllIndex = name.IndexOf(".dll");
                var exeIndex = name.IndexOf(".exe");
                var endIndex = dllIndex == -1 ? exeIndex :
                               (exeIndex == -1 ? dllIndex : System.Math.Min(dllIndex, exeIndex)); // Yields -1 when neither extension is found, otherwise the index of the one found.


                // The name was found
                if(endIndex != -1)
                {
                    // The length includes the four extension characters: start 5, marker length 5,
                    // endIndex 12 gives Substring(10, 6).
                    sb.Append(string.Format("App Name: {0}{1}",
                                            name.Substring(startIndex + startIndexLength,
                                                           endIndex + ".xxx".Length - (startIndex + startIndexLength)),
                                            Environment.NewLine));
                }
                else
                {
                    // Log the home directory
                    if(name.LastIndexOf("Name:UTA") != -1)
                    {
                        // With no extension found, the base directory is logged in place of a file
                        // name.
                        sb.Append(string.Format("App Name: {0}{1}",
                                                AppDomain.CurrentDomain.BaseDirectory,
                                                Environment.NewLine));
                    }
                    else
                    {
                        sb.Append(string.Format("Web App Name located in {0}{1}",
                                                AppDomain.CurrentDomain.BaseDirectory,
                                                Environment.NewLine));
                    }
                }

                return sb.ToString();
            }
        }

        /// <summary>
        /// Custom footer for logging
        /// </summary>
        public override string Footer
        {
            get
            {
                // The footer takes the time when it is read, so the stop banner shows when logging
                // stopped, not when the layout was set up.
                var log4netShutDown = DateTime.Now.ToString(DateFormat);

                return string.Format("***********************************STOPPED LOGGING {0}***********************************\r\n",
                                              log4netShutDown);                
            }
        }
    }
}
