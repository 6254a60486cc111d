/*
 * Registers a component by running Regasm.exe or Regsvr32.exe as a hidden child process. Both
 * methods first check that the file exists, then start the tool with its output and error streams
 * redirected, log the command line, and wait up to 15 seconds before reading and logging the
 * output. A timeout kills the tool and raises TimeoutException, while error text or a non-zero
 * exit code raises a plain Exception.
 */
using System;
using System.Diagnostics;
using System.IO;
using Microsoft.Build.Utilities;
using jaltaRen.Framework.Common.Logging;
using Logger = jaltaRen.Framework.Common.Logging.Logger;

namespace DraleLio.Installer.Core.Utilities.Assembly
{
    public class AssemblyUtility : IAssemblyUtility
    {
        public void Regasm(string filePath, bool is32Bit = false)
        {
            VerifyFilePathAndThrow(filePath);

            // Bitness32 picks the 32-bit framework folder; otherwise the folder matching the
            // running process is used.
            var architecture = is32Bit ?
                        DotNetFrameworkArchitecture.Bitness32 :
                        DotNetFrameworkArchitecture.Current;

            // Regasm.exe is looked for in the 4.5 framework directory, and the next step ensures a
            // trailing backslash so that appending the file name yields a valid path.
            var regasmLocation = ToolLocationHelper.GetPathToDotNetFramework(
                                        TargetDotNetFrameworkVersion.Version45,
                                        architecture);

            if (!regasmLocation.EndsWith("\\"))
            {
                regasmLocation += "\\";
            }

            // set the arguments to the OS api
            regasmLocation += "Regasm.exe";

            // The path is wrapped in quotes so spaces survive; /codebase records the file
            // location, /tlb also exports and registers a type library, and /s suppresses the
            // tool's success messages.
            ProcessStartInfo start = new ProcessStartInfo(regasmLocation)
            {
                RedirectStandardOutput = true,
                RedirectStandardError = true,
                UseShellExecute = false,
                CreateNoWindow = true,
                Arguments = @"""" + filePath + @""" /codebase /s /tlb"
            };

            Logger.Log(Level.Info, "Starting process " + regasmLocation + " args : " + start.Arguments);

            // start process
            using (Process process = Process.Start(start))
            {
                // Waiting before reading output can stall if the tool fills its redirected output
                // buffer; the 15 second limit then stops the tool and raises a timeout.
                if (!process.WaitForExit(15000))
                {
                    process.Kill();
                    throw new TimeoutException("Regasm.exe timed out on " + filePath);
                }
                // Output is read only after the exit check, and its text is logged whether or not
                // registration succeeded.
                string result = process.StandardOutput.ReadToEnd();

                Logger.Log(Level.Info, "registration output: {0}", result);

                string error = process.StandardError.ReadToEnd();
                // Any text on the error stream or a non-zero exit code counts as failure.
                if (!string.IsNullOrEmpty(error) || process.ExitCode != 0)
                {
                    // The thrown message favours the error text; only when the error stream is
                    // empty does it report the exit code, e.g. "Regasm.exe exited with code 1".
                    Logger.Log(Level.Info, "registration error: {0}", error);
                    // if regasm fails it reports through its exit code or the error stream
                    throw new Exception(string.IsNullOrEmpty(error) ? "Regasm.exe exited with code " + process.ExitCode : error);
                }
            }
        }

        /// <summary>
        /// Follows the same flow as Regasm but needs no architecture lookup: the tool is started by
        /// name, and /s keeps it from showing its message boxes.
        /// </summary>
        public void Regsvr32(string filePath)
        {
            VerifyFilePathAndThrow(filePath);

            // set the arguments to the OS api
            ProcessStartInfo start = new ProcessStartInfo("Regsvr32.exe")
            {
                RedirectStandardOutput = true,
                RedirectStandardError = true,
                UseShellExecute = false,
                CreateNoWindow = true,
                Arguments = @"/s """ + filePath + @""""
            };

            Logger.Log(Level.Info, "Starting process " + start.FileName + " args : " + start.Arguments);

            // start process
            using (Process process = Process.Start(start))
            {
                if (!process.WaitForExit(15000))
                {
                    process.Kill();
                    throw new TimeoutException("Regsvr32.exe timed out on " + filePath);
                }
                string result = process.StandardOutput.ReadToEnd();

                Logger.Log(Level.Info, "registration output: {0}", result);

                string error = process.StandardError.ReadToEnd();
                if (!string.IsNullOrEmpty(error) || process.ExitCode != 0)
                {
                    Logger.Log(Level.Info, "registration error: {0}", error);
                    // if regsvr fails it reports through its exit code or the error stream
                    throw new Exception(string.IsNullOrEmpty(error) ? "Regsvr32.exe exited with code " + process.ExitCode : error);
                }
            }
        }

        /// <summary>
        /// Shared precondition for both registration methods: a null or empty path raises
        /// ArgumentException and a path to a missing file raises FileNotFoundException, before any
        /// process is started.
        /// </summary>
        private void VerifyFilePathAndThrow(string filePath)
        {
            if (string.IsNullOrEmpty(filePath))
            {
                throw new ArgumentException("You must supply a filePath");
            }
            else if (!File.Exists(filePath))
            {
                throw new FileNotFoundException(filePath);
            }
        }
    }
}
