/*
 * Checks each file listed in an absolute-location manifest against the local disk. Missing files,
 * checksum mismatches and per-file exceptions are recorded in an ErrorReport. Files can first be
 * filtered by name suffix. Each file then raises a progress notification, and exceptions also go
 * out through a separate event, so one failing file does not stop the run.
 */
using jaltaRen.Framework.Common.Utils;
using DeploymentVerificationLibrary.ManifestInformation;
using DeploymentVerificationLibrary.Reporting;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace DeploymentVerificationLibrary
{
    public class ManifestVerifier
    {
        /// <summary>
        /// Both events are static, so every subscriber receives notifications from every
        /// verification run in the process.
        /// </summary>
        public static event EventHandler<ProgressEventArgs> ProgressNotification;
        public static event Action<Exception> ExceptionNotification;

        /// <summary>
        /// Verifies a manifest on the current machine
        /// </summary>
        /// <param name="manifest">Manifest to verify</param>
        /// <param name="fileTypesToVerify">Types to verify. Can be null which verifies all files</param>
        /// <returns>Error report containing all errors that were discovered during verification</returns>
        public static ErrorReport VerifyManifestOnCurrentMachine(Manifest manifest, IEnumerable<string> fileTypesToVerify = null)
        {
            // Relative manifests store folder names as locations, so combining them with file
            // names would not point at files on disk. SetLocationToAbsolute must be called first.
            if (manifest.IsRelative)
            {
                throw new InvalidOperationException("Cannot verify a manifest with relative locations. Please set the manifest to absolute.");
            }
            
            var errorReport = new ErrorReport();
            IEnumerable<ManifestFileNode> files = manifest.GetAllFiles();
            
            var totalPositions = 0;
            // filter any files in the manifest that that are not providing in the fileTypesToVerify
            files = fileTypesToVerify != null ? files.Where(file => fileTypesToVerify.Any(fileType => file.name.EndsWith(fileType, StringComparison.CurrentCultureIgnoreCase))) : files;
            // The filter keeps files whose name ends with any given type, ignoring case, so .dll
            // matches Lib.DLL. Count runs the query once here, and the loop runs it again.
            var count = files.Count();
            foreach (ManifestFileNode file in files)
            {

                try
                {
                    var manifestFile = new FileInfo(System.IO.Path.Combine(file.location, file.name));

                    if (manifestFile.Exists)
                    {
                        string localFileHash = FileAnalyzer.GetHash(manifestFile.FullName);
                        // Compares against the checksum stored at creation, which came from the
                        // same FileAnalyzer.GetHash, as an exact case-sensitive string.
                        var contentMatches = localFileHash == file.checksum;

                        if (!contentMatches)
                        {
                            errorReport.AddErrorElement(new ErrorElement
                            {
                                ErrorType = "Different",
                                Involving = "File",
                                Location = manifestFile.DirectoryName,
                                Name = manifestFile.Name
                            });
                            // error report entry
                        }
                    }
                    else
                    {
                        errorReport.AddErrorElement(new ErrorElement
                        {
                            ErrorType = ErrorReport.cErrorTypeMissing,
                            Involving = "File",
                            Location = manifestFile.DirectoryName,
                            Name = manifestFile.Name
                        });
                        // error report entry
                    }
                }
                catch (Exception e)
                {
                    // Any exception for one file becomes an error entry built from the manifest's
                    // own location and name, since the failure may occur before the FileInfo
                    // exists.
                    errorReport.AddErrorElement(new ErrorElement
                    {
                        ErrorType = "Unknown error occurred during verification. Please check logs.",
                        Involving = "File",
                        Location = file.location,
                        Name = file.name
                    });

                    ExceptionNotification?.Invoke(e);
                }

                // The postfix increment reports zero-based positions, so with 3 files the events
                // carry 0, 1, 2 out of 3. Sender is null because the method is static.
                ProgressNotification?.Invoke(null, new ProgressEventArgs{PositionInProgress = totalPositions++, TotalPositions = count});
            }

            // create error report that the verification passed or failed
            errorReport.Passed = !errorReport.ErrorElements.Any();

            return errorReport;
        }
    }
}
