/*
 * Collects "name: version" strings for the validator plugins in a directory and writes them under
 * a version header. GetValidationVersion builds a throwaway ValidationEngine with a fresh Context
 * and a ValidatorPluginLoader, asks it to load versions, then replaces versionList with the
 * engine's list; AddVersionHeader prints the result.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using jaltaRen.Validation.HealthCheckValidator.Engine;

namespace jaltaRen.Validation.HealthCheckValidator.ValidationEngine
{

    public class PrintValidatorVersion
    {
        public List<string> versionList;

        public PrintValidatorVersion()
        {
            versionList = new List<string>();
        }

        public void AddToVersionList(Validator validator)
        {
            versionList.Add(validator.Name + ": " + validator.Version);
        }

        public void GetValidationVersion()
        {
            // The one-argument constructor creates a RecordDistributor, and LoadValidatorVersions
            // needs one before it records any version.
            ValidationEngine engine = new ValidationEngine(null);

            string path = System.Reflection.Assembly.GetExecutingAssembly().Location;
            // Cuts off everything from the last backslash on, leaving the directory of the running
            // assembly.
            string targetPath = path.Substring(0, path.LastIndexOf('\\'));

            engine.ValidatorSource = new ValidatorPluginLoader(targetPath);
            engine.Context = new Context();
            engine.LoadValidatorVersions();

            versionList = engine.TransferVersionData();
        }

        public void GetValidationVersion(string pathToDLL)
        {
            ValidationEngine engine = new ValidationEngine(null);
            
            engine.ValidatorSource = new ValidatorPluginLoader(pathToDLL);
            engine.Context = new Context();
            engine.LoadValidatorVersions();

            versionList = engine.TransferVersionData();
        }

        public void AddVersionHeader(TextWriter reportStream)
        {
            reportStream.WriteLine("============================================");
            reportStream.WriteLine("Health Check Version Information:");
            // A network-deployed application shows its deployment version; otherwise the running
            // assembly's version is shown.
            if (System.Deployment.Application.ApplicationDeployment.IsNetworkDeployed)
                reportStream.WriteLine("    Health Check Validator Version: " + System.Deployment.Application.ApplicationDeployment.CurrentDeployment.CurrentVersion);
            else
                reportStream.WriteLine("    Health Check Validator Version: " + Assembly.GetExecutingAssembly().GetName().Version);
            // Each entry is indented four spaces under the header.
            foreach (string s in versionList)
            {
                reportStream.WriteLine("    " + s);
            }
        }
    }
}
