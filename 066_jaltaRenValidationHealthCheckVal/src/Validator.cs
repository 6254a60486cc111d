/*
 * Base for every validator. It listens for records through empty SMDR and ACD handlers that
 * subclasses can override, tracks whether it has reported anything, and on Finish reports "No
 * problems found" if it has not. Results reach the assigned Reporter only when both Context and
 * Reporter are set.
 */
using System;
using System.IO;
using System.Reflection;
using jaltaRen.Validation.HealthCheckValidator.Engine;

namespace jaltaRen.Validation.HealthCheckValidator.ValidationEngine
{
    public abstract class Validator : Listener
    {
        public Reporter Reporter { get; set; }
        public bool ProblemFound { get; protected set; }
        public string PackageFileName { get; set; }

        public bool BackupRestorerFailed
        {
            get
            {
                if (PackageFileName == null) return false;

                // Find corresponding directory for this backup
                string backUpDirs = PackageFileName.Substring(PackageFileName.LastIndexOf('\\')+1, PackageFileName.LastIndexOf('.') - (PackageFileName.LastIndexOf('\\') + 1));
                return !File.Exists(Directory.GetCurrentDirectory() + "\\" + backUpDirs + "\\PostTransform.xml");
            }
        }

        public override void HandleSmdrRecord( int mediaId, SmdrRecord record )
        {
        }

        public override void HandleAcdRecord( int mediaId, AcdRecord record )
        {
        }

        public string Version
        {
            get
            {
                try
                {
                    // The version of the assembly that holds the concrete subclass, which is what
                    // the version list prints.
                    return Assembly.GetAssembly( GetType() ).GetName().Version.ToString();
                }
                catch( Exception )
                {
                    return "0.0.0.0";
                }
            }
        }

        public override void Start()
        {
        }

        public override void Finish()
        {
            // ReportSuccess also goes through Report, so a second Finish call finds ProblemFound
            // true and reports nothing.
            if( !ProblemFound )
            {
                ReportSuccess();
            }
        }

        protected void ReportSuccess()
        {
            Report( new ValidationResult(ValidationResultType.Information,
                                         Name,
                                         "No problems found",
                                         Name,
                                         "Successfully validated" ) );
        }

        protected void Report( ValidationResult result )
        {
            // Set before the null checks, so a result counts as a problem even when no reporter is
            // there to receive it.
            ProblemFound = true;
            if( Context != null && Reporter != null )
            {
                Reporter.Report( result );
            }
        }
    }
}
