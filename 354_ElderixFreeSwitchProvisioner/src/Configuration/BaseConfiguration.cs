/*
 * Handles provisioning commands and replies to the caller in JSON. ProcessCommand logs the raw
 * argument string and has a Parser turn it into an action plus name-value pairs. It then
 * dispatches Add, Update or Delete to the subclass, or asks the HTTP connector to reload
 * everything. A fresh connector is opened for each command once the action is known, is reachable
 * by subclasses through HttpFS_Client while they run, and is disposed afterwards. On load, the
 * music-on-hold file gets its empty Silence path filled in.
 */
using FreeSWITCH;
using Elderix.FreeSwitch_Provisioner.CustomException;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;

namespace Elderix.FreeSwitch_Provisioner.Configuration
{
    public abstract class BaseConfiguration : IApiPlugin, ILoadNotificationPlugin
    {
        protected HttpClientConnector HttpFS_Client;
        public abstract void Add (List<KeyValuePair<string, string>> pair);
        public abstract void Update(List<KeyValuePair<string, string>> pair);
        public abstract void Delete (List<KeyValuePair<string, string>> pair);
        /// <summary>
        /// Writes exactly one reply. It is "OK" on success, the exception's own JSON for a
        /// ProvisionException, and otherwise "Exception" with the message, so no error escapes to
        /// the caller.
        /// </summary>
        public void Execute(ApiContext context) 
        {
            try
            {
                Logger.LoggerType = LoggerType.FS;
                ProcessCommand(context.Arguments);
                context.Stream.Write(Utility.CreateJsonResponse("OK", ""));
            }
            catch (ProvisionException fsx)
            {
                context.Stream.Write(fsx.ToJson());
            }
            catch (Exception ex)
            {
                context.Stream.Write(Utility.CreateJsonResponse("Exception", ex.Message));
            }
        }

        public void ExecuteBackground(ApiBackgroundContext context)
        {
            Logger.LoggerType = LoggerType.FS;
        }
        
        public void ProcessCommand(string arguments) 
        {
            try
            {
                Logger.CustomLog (LogLevel.Notice, $"Received Arguments {arguments}");
                var parser = new Parser (arguments);
                parser.Tokenize ();
                // An Unknown action skips opening a connector and falls through to the default
                // branch, which throws.
                if (parser.ActionType != ActionType.Unknown)
                {
                    //Initialize connection once we know request cannot error out with invalid arguments
                    HttpFS_Client = new HttpClientConnector();
                }
                switch (parser.ActionType)
                {
                    case ActionType.Add:
                        Add (parser.NameValue);
                        break;
                    case ActionType.Update:
                        Update (parser.NameValue);
                        break;
                    case ActionType.Delete:
                        Delete (parser.NameValue);
                        break;
                    case ActionType.Reload:
                        HttpFS_Client.ReloadAll();
                        break;
                    default:
                        Logger.CustomLog (LogLevel.Warning, "Action Type did not match Add/Update/Delete");
                        throw new ProvisionException("NoActionType - Action Type did not match Add/Update/Delete");                       
                }
            }
            finally
            {
                // Runs whether the command succeeds or throws, so the connector is released before
                // Execute writes its reply.
                HttpFS_Client?.Dispose();
            }
        }

        public bool Load()
        {
            Logger.LoggerType = LoggerType.FS;
            LoadLocalStream();
            return true;
        }

        public void LoadLocalStream()
        {
            MohConfiguration mohConfiguration = new MohConfiguration();
            string mohFile = mohConfiguration.GetMohFile();

            XElement xmlSpecification = XElement.Load(mohFile);
            // Only the first directory element named Silence with an empty path attribute is
            // picked; if none matches, the file is left untouched.
            XElement mohDir = xmlSpecification.Descendants("directory").Where(e => e.Attribute("name").Value == "Silence" && e.Attribute("path").Value == "").FirstOrDefault<XElement>();
            if (mohDir != null)
            {
                // For example, a song directory of /ivr gives /ivr/Silence on Unix.
                mohDir.Attribute("path").Value = Path.Combine(Utility.GetIVRSongDir(), "Silence");
                xmlSpecification.Save(mohFile);
            }

            Logger.CustomLog(LogLevel.Info, "Loading Local Stream");
        }
    }   
}
