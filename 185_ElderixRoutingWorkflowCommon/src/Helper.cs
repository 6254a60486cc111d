using System;
using System.Activities;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Resources;
using System.Security.Cryptography;
using System.Web;
using Elderix.Routing.Workflow.Common.Media;
using Elderix.Routing.Workflow.Common.Prompt;
using Newtonsoft.Json;
using jaltaRen;
using jaltaRen.Application.Data;
using jaltaRen.BAL.Settings;
using jaltaRen.Common;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Configuration.BusinessObjects.Configuration;
using jaltaRen.Configuration.BusinessObjects.IntelligentQueue;
using jaltaRen.Configuration.BusinessObjects.Reporting;
using jaltaRen.Configuration.BusinessObjects.Security;

using jaltaRen.Framework.Common;
using jaltaRen.Framework.Common.Logging;
using Lookup = jaltaRen.Lookup;

namespace Elderix.Routing.Workflow.Common
{
    public static class Helper
    {

        #region Public Constants

        public const string TerminateCallOnHangup = "TerminateCallOnHangup";
        public const string OriginalCallIsFromIVR = "OriginalCallIsFromIVR";
        #endregion

        /// <summary>
        /// Builds the folder for one prompt type as the configured media directory joined with the
        /// enum name, e.g. a MediaDir of "D:\Media" and type Greeting gives "D:\Media\Greeting".
        /// The outer Path.Combine has one argument and adds nothing.
        /// </summary>
        public static string GetBasePath(PromptTypes type)
        {
            return
                Path.Combine(Path.Combine(jaltaRen.BAL.Settings.Common.MediaDir,
                                                type.ToString()));
        }

        /// <summary>
        /// Copies a loaded DynamicActivity into an ActivityBuilder so it can be edited or saved as
        /// a definition. Attributes, constraints and properties are copied in source order.
        /// </summary>
        public static ActivityBuilder ConvertDynamicActivitytoActivityBuilder(DynamicActivity dynamicActivity)
        {
            ActivityBuilder builder = new ActivityBuilder
            {
                Implementation = (dynamicActivity.Implementation != null) ? dynamicActivity.Implementation() : null,
                Name = dynamicActivity.Name
            };

            foreach (var attribute in dynamicActivity.Attributes)
            {
                builder.Attributes.Add(attribute);
            }

            foreach (var constraint in dynamicActivity.Constraints)
            {
                builder.Constraints.Add(constraint);
            }

            // Each property is rebuilt instead of shared, so the builder never carries the
            // source's default values.
            foreach (DynamicActivityProperty property in dynamicActivity.Properties)
            {
                DynamicActivityProperty property2 = new DynamicActivityProperty
                {
                    Name = property.Name,
                    Type = property.Type,
                    // Need to pass setting default value as null for to avoid converting variable value to string
                    Value = null
                };
                foreach (Attribute attribute2 in property.Attributes)
                {
                    property2.Attributes.Add(attribute2);
                }
                builder.Properties.Add(property2);
            }

            return builder;
        }

        /// <summary>
        /// Gets a value indicating how the customer language should be determined. If the queue has been set to
        /// dynamic language the language the caller chose in a previous prompt should be used. Otherwise 
        /// the default language should be used.
        /// </summary>
        public static Lookup.Languages GetCustomerLanguageForCallBack(IMediaRecord mediaRecord,
                                                                       Guid promptId, Lookup.Languages defaultLanguage)
        {
            // The default language is the result unless every callback check below passes.
            Lookup.Languages returnVal = defaultLanguage;

            // Any failure while reading variables is logged and swallowed, so callers always get a
            // language back.
            try
            {
                // Check if the media is an IQ callback...
                if (mediaRecord.GetVariableData<Guid>("<<CallbackReferenceId>>") != Guid.Empty)
                {
                    // An empty or missing recording name keeps the default language even on a
                    // callback.
                    var clientRecordFileName =
                        mediaRecord.GetVariableData<string>("<<CallbackClientRecording>>");

                    // Only 'Callback Number' prompt should use 'CallbackCustomerLanguage'.
                    if (promptId
                        == Variable.VoiceVariableConstants.CallVariableMapping[
                            "<<CallbackClientRecording>>"]
                        && !string.IsNullOrEmpty(clientRecordFileName)) {
                        // Identified that this is a callback call -- we'll need to use the CustomerLanguage variable
                        returnVal =
                            mediaRecord.GetVariableData<Lookup.Languages>(
                                "<<CallbackCustomerLanguage>>");

                        // This should always show a valid language since the callback queue 
                        // restricting language to the base language of the prompt being called. 
                        // Locking down to English to prevent any potential exceptions.
                        if (Convert.ToInt16(returnVal) == 0) returnVal = Lookup.Languages.English_UnitedStates;
                    }
                }
            }
            catch (Exception ex)
            {
                // This should never happen. Just keeping a bullet-proof vest on in case something happens unexpectedly.
                Logger.Log(ex);
            }

            return returnVal;
        }

        /// <summary>
        /// Gets the 'Active' Queue Id
        /// </summary>
        /// <returns>Active Queue ID</returns>
        /// <remarks>
        /// SF has the ability to set the "ActiveQueueId" variable to contain the ID of the queue that is currently active. Comparing this value
        /// to the "QueueId" variable can allow workflows to act differently as they move from queue to queue.
        /// </remarks>
        public static Guid GetActiveWorkflowId(IMediaRecord mediaRecord)
        {
            // SF has the ability to set the "ActiveQueueId" variable to contain the ID of the queue that is currently active. Comparing this value
            // to the "QueueId" variable can allow workflows to act differently as they move from queue to queue.
            Guid activeWorkflowIdGuid = mediaRecord.GetVariableData<Guid>("<<ActiveWorkflowId>>");

            // An empty ActiveWorkflowId means no active queue was set, so the plain WorkflowId is
            // used. Both can be empty, and then Guid.Empty is returned.
            if (activeWorkflowIdGuid != Guid.Empty)
            {
                return activeWorkflowIdGuid;
            }
            else 
            {
                return mediaRecord.GetVariableData<Guid>("<<WorkflowId>>");
            }
        }

        /// <summary>
        /// Gets a value indicating the maximum number of characters that can be transmitted in an SMS message.
        /// </summary>
        public static int GetMaxSmsCharacters()
        {
            return Properties.Settings.Default.MaxSmsCharacters;
        }
    }

    [Serializable]
    public class VariableColumnMapping
    {
        /// <summary>
        /// This is a mutable static field holding the property name as text. Reassigning it changes
        /// the value for every user.
        /// </summary>
        public static string ColumnNameProperty = "ColumnName";

        public Guid VariableRefId { get; set; }
        public string ColumnName { get; set; }
        public string VariableName { get; set; }
        public bool UseDialPadCompare { get; set; }
    }

    /// <summary>
    /// An enum converter who's resource file is set to the VWM.Workflow.Common resource assembly.
    /// </summary>
    public class RoutingCommonEnumConverter<T> : LocalizableEnumConverter<T>
    {
        public RoutingCommonEnumConverter()
            : base(Properties.Resource.ResourceManager)
        {
        }
    }

    /// <summary>
    /// An enum converter who's resource file is set to the 
    /// VWM.Configuration.BusinessObjects.Resources assembly.
    /// </summary>
    public class BuisnessObjectEnumConverter<T> : LocalizableEnumConverter<T>
    {
        public BuisnessObjectEnumConverter()
            : base(jaltaRen.Configuration.BusinessObjects.Properties.Resources.ResourceManager)
        {
        }
    }

    /// <summary>
    /// Carries one call variable for a screen pop, together with the port, media, node and call
    /// start that identify the call.
    /// </summary>
    public class ScreenPopEventArgs : EventArgs
    {
        /// <summary>
        /// The default instance has empty strings, an empty Guid, node 0 and the current UTC time,
        /// so no property starts as null.
        /// </summary>
        public ScreenPopEventArgs()
            : this(string.Empty, Guid.Empty, 0, String.Empty, DateTime.UtcNow, string.Empty, string.Empty)
        {

        }

        public ScreenPopEventArgs(string portDN, Guid mediaId, int nodeID, string globalCallID, DateTime callInitiatedAt, string propertyName, string valueData)
        {
            this.PortDN = portDN;
            this.MediaId = mediaId;
            this.NodeID = nodeID;
            this.CallInitiatedAt = callInitiatedAt;
            this.VariableName = propertyName;
            this.VariableValue = valueData;
            // The global call id argument is stored as ConversationId.
            ConversationId = globalCallID;
        }

        public string PortDN { get; set; }

        public string VariableName { get; set; }

        public DateTime CallInitiatedAt { get; set; }

        public int NodeID { get; set; }

        public Guid MediaId { get; set; }

        public string ConversationId { get; set; }

        public string VariableValue { get; set; }
    }

    public static class VwmLogWrapper
    {
        /// <summary>
        /// Logs exception. Updates the 'Last Exception' system variable.
        /// </summary>
        public static void Log(this object obj, Exception exception, IMediaRecord mediaRecord, bool logException = true)
        {
            // When logException is false, only the variable is updated. This lets a caller that
            // has already logged the exception avoid writing it twice.
            if (logException) Logger.Log(obj, exception);

            UpdateLastExceptionVariable(exception, mediaRecord);
        }


        /// <summary>
        /// Logs exception. Updates the 'Last Exception' system variable.
        /// </summary>
        public static void Log(this object obj, Token token, Exception exception, IMediaRecord mediaRecord, bool logException = true)
        {
            if (logException) Logger.Log(token, exception);

            UpdateLastExceptionVariable(exception, mediaRecord);
        }

        private static void UpdateLastExceptionVariable(Exception exception, IMediaRecord mediaRecord)
        {
            // With no media record there is nowhere to store the text, so only an error line is
            // written.
            if (mediaRecord == null)
            {
                Logger.Log(Level.Error, "Unable to update system variable 'LastException': media record is null.");
                return;
            }

            // Include entry determination time and current date and time
            string exceptionDetails = string.Format("[Date: {0}] [Error: {1}]", DateTime.Now, exception);

            // Update SF variable - 'LastException'
            mediaRecord.UpdateVariableData("<<LastException>>", exceptionDetails, false);
        }
    }
}
