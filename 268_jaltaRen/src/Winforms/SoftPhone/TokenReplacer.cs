/*
 * Parses and fills %name% tokens in screen-pop commands, then opens the result as a web page
 * dialog or an external program. getTokenVariables and fillInTokenVariables scan the command the
 * same way, pairing percent signs from left to right. Both throw ArgumentException on an unmatched
 * sign. The first returns the names and the second substitutes values. PopWebPage and
 * PopShellCommand act on the filled string and log any exception instead of throwing.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;
using System.Web;
using System.Windows.Forms;

using jaltaRen.CustomControls.Dialog;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Configuration.EnterpriseServices.Client;
using jaltaRen.BAL.Settings;

namespace jaltaRen.WinForms.SoftPhone
{
    public class TokenReplacer
    {
		/// <summary>
		/// Native calls used after launching a program to raise its main window.
		/// </summary>
		[DllImport("user32.dll", SetLastError = true)]
		static extern bool BringWindowToTop(IntPtr hWnd);

		[DllImport("user32.dll", SetLastError = true)]
		static extern bool SetForegroundWindow(IntPtr hWnd);

		public static List<string> getTokenVariables(string strCommand)
        {
            List<string> tokenVariables = null;
            int firstPercentPos = 0;
            // Scanning starts at the first percent sign; a null command throws here.
            int firstPercetPos = strCommand.IndexOf('%', firstPercentPos);
            while (firstPercetPos >= 0)
            {
                // A percent sign in the last two positions is accepted only when the command ends
                // with '%'. Otherwise ArgumentException is thrown, as it is for a missing partner
                // below; 'x%y' throws.
                if (firstPercetPos < strCommand.Length - 2 //even if the characters are the same we don't want the last character to raise an exception
                    || strCommand[strCommand.Length-1] == '%')
                {
                    int secondPercetPos = strCommand.IndexOf('%', firstPercetPos + 1);
                    if (secondPercetPos > 0)
                    {
                        // Adjacent signs, '%%', yield no name. For 'a %NAME% b' the pair sits at 2
                        // and 7, so 'NAME' is added.
                        if (secondPercetPos - firstPercetPos >= 2) //need only to account for % that aren't close to each other
                        {
                            if (tokenVariables == null)
                            {
                                tokenVariables = new List<string>();
                            }
                            tokenVariables.Add(strCommand.Substring(firstPercetPos + 1, secondPercetPos - firstPercetPos - 1));
                        }
                        if (secondPercetPos < strCommand.Length - 1)
                        {
                            // The search resumes after the closing sign, so signs are consumed
                            // strictly in pairs.
                            firstPercetPos = strCommand.IndexOf('%', secondPercetPos + 1);
                        }
                        else
                        {
                            firstPercetPos = -1;
                        }
                    }
                    else
                    {
                        throw new ArgumentException("Failed to parse Screen Pop variables");
                    }
                }
                else
                {
                    throw new ArgumentException("Failed to parse Screen Pop variables");
                }
            }
            // Returns null, not an empty list, when the command has no tokens.
            return tokenVariables;
        }

        public static string fillInTokenVariables(string strCommand, Dictionary<string, string> tokenValues, bool isURL)
        {
            StringBuilder strBuild = new StringBuilder(Convert.ToInt32 (strCommand.Length*1.5)); //the 50% is pulled from the air
            int secondPercetPos = 0;

            int lastIntroPos = 0; //last percet found in the string
            int firstPercetPos = strCommand.IndexOf('%', secondPercetPos);
            while (firstPercetPos >= 0)
            {
                // Copies the literal text between the previous closing sign and this opening sign.
                strBuild.Append(strCommand.Substring(lastIntroPos, firstPercetPos - lastIntroPos));

                if (firstPercetPos < strCommand.Length - 2 //even if the characters are the same we don't want the last character to raise an exception
                    || strCommand[strCommand.Length - 1] == '%')
                {
                    secondPercetPos = strCommand.IndexOf('%', firstPercetPos + 1);
                    if (secondPercetPos > 0)
                    {
                        if (secondPercetPos - firstPercetPos >= 2)
                        {
                            string tokenName = strCommand.Substring(firstPercetPos + 1, secondPercetPos - firstPercetPos - 1);
                            // A name missing from tokenValues is dropped: neither a value nor its
                            // percent signs are written.
                            if (tokenValues.ContainsKey(tokenName))
                            {
                                // URL values are URL-encoded, so 'A B' becomes 'A+B'; otherwise
                                // each double quote in the value is doubled.
                                string tokenValue = isURL ? HttpUtility.UrlEncode(tokenValues[tokenName]) : tokenValues[tokenName].Replace("\"", "\"\"");
                                strBuild.Append(tokenValue);
                            }
                        }
                        else
                        {
                            // '%%' writes one literal percent sign.
                            strBuild.Append('%');
                        }
                        if (secondPercetPos < strCommand.Length - 1)
                        {
                            firstPercetPos = strCommand.IndexOf('%', secondPercetPos + 1);
                        }
                        else
                        {
                            firstPercetPos = -1;
                        }
                        // Literal copying resumes right after the closing sign.
                        lastIntroPos = secondPercetPos + 1;
                    }
                    else
                    {
                        throw new ArgumentException("Failed to populate Screen Pop variables");
                    }
                }
                else
                {
                    throw new ArgumentException("Failed to populate Screen Pop variables");
                }
            }
            // Any text after the last pair is appended unchanged.
            if (lastIntroPos < strCommand.Length)
            {
                strBuild.Append(strCommand.Substring(lastIntroPos));
            }
            return strBuild.ToString();
        }

		public static void PopWebPage(string url)
		{
			try
			{
				// The URL is used as a format string, so a stray brace throws FormatException,
				// which is logged below.
				Uri uri = FormatUri(url);

				String strWebpageTitle = MyResources.ContactCenterScreenPop;

				using (WebBrowserDialog frmNotifier = new WebBrowserDialog(strWebpageTitle, uri.ToString()))
				{
					frmNotifier.StartPosition = FormStartPosition.CenterParent;
					// The dialog is modal, so this call blocks until the user closes it.
					frmNotifier.ShowDialog();
				}
			}
			catch (Exception ex)
			{
				Logger.Log(Level.Error, "TokenReplacer::PopWebPage - {0} {1}", ex.Message, ex.StackTrace);
			}
		}

        private static Uri FormatUri(string baseUri)
        {
        	return new Uri (
		        string.Format (
			        baseUri,
			        jaltaRen.BAL.Settings.Common.SSL ? "s" : string.Empty,
			        Authentication.Instance.ServerIPAddress,
			        Thread.CurrentThread.CurrentUICulture));
        }

        public static void PopShellCommand(string strCommand)
        {
            // Passes the parameters through by default.
            PopShellCommand(strCommand, true);
        }

        public static void PopShellCommand(string strCommand, bool includeParams)
        {
            try
            {
                string strProcess = strCommand;
                string strParameters = string.Empty;

                // A leading quote takes the program from inside the first pair of quotes;
                // otherwise the first space separates program from parameters. An empty command
                // throws at strCommand[0] and is logged.
                int spacePos = strCommand.IndexOf(' ');
                if (strCommand[0] == '"')
                {
                    int secondQuotesPos = strCommand.IndexOf('"', 1);
                    if (secondQuotesPos > 0)
                    {
                        // A quoted "my pop.exe" followed by /id 5 gives program my pop.exe and
                        // parameters ' /id 5', with the leading space kept. An unclosed quote
                        // leaves the whole command as the program.
                        strProcess = strCommand.Substring(1, secondQuotesPos - 1);
                        strParameters = secondQuotesPos > strCommand.Length - 2 ? string.Empty : strCommand.Substring(secondQuotesPos + 1);
                    }
                }
                else if (spacePos > 0)
                {
                    strProcess = strProcess.Substring(0, spacePos);
                    // A trailing space leaves the parameters empty, so 'pop.exe ' gives 'pop.exe'
                    // and ''.
                    strParameters = spacePos > strCommand.Length - 2 ? string.Empty : strCommand.Substring(spacePos + 1);
                }

                if(!Path.IsPathRooted(strProcess))
                {
                    // A relative program is resolved against the application folder by changing
                    // the process-wide current directory, which stays changed afterwards.
                    Directory.SetCurrentDirectory(Path.GetDirectoryName(Assembly.GetEntryAssembly().Location));
                }

                // File.Exists needs an actual file, so a bare name found only on the PATH is
                // logged and not started.
                if (File.Exists(strProcess))
                {
                    // Disposing the Process object releases only the handle; the started program
                    // keeps running.
                    using (Process proc = new Process())
                    {
                        // When includeParams is false, the program starts with no arguments.
                        proc.StartInfo = new ProcessStartInfo(strProcess, includeParams? strParameters:string.Empty);
						proc.StartInfo.WindowStyle = ProcessWindowStyle.Normal;
                        proc.Start();
						// MainWindowHandle is the window handle of the started program.
						BringWindowToTop(proc.MainWindowHandle);
						SetForegroundWindow(proc.MainWindowHandle);
                    }
               }
                else
                {
                    Logger.Log(Level.Error,"TokenReplacer::PopShellCommand - Cannot launch process because file does not exist:  " + strProcess);
                }
            }
            catch (Exception ex)
            {
                Logger.Log(Level.Error, "TokenReplacer::PopShellCommand {0} {1}", ex.Message, ex.StackTrace);
            }
        }
    }
}
