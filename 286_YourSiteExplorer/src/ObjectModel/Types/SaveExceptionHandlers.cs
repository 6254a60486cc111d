/*
 * Turns an exception raised while saving configuration into a SaveResponse that can be shown to
 * the user. FormatSaveResponseFromException is the entry point and marks the response as failed.
 * It then routes a ConfigException through a table of formatter delegates keyed by type, a CSLA
 * DataPortalException through its own SQL and inner-exception checks, and anything else to a
 * generic unknown-error message. Nearly every path ends in FromException, which copies the
 * technical message, source and stack into a YSEException next to a friendly message. That message
 * comes from localized resources or from the exception itself. The only shared state is the static
 * handler table, which is also exposed by reference through a public property.
 */
#region

using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.DirectoryServices;
using System.Linq;
using System.Security.Permissions;
using System.ServiceModel;
using System.Text;
using Csla;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Configuration.BusinessObjects.CallAccounting;
using jaltaRen.Configuration.BusinessObjects.ConfigExceptions;
using jaltaRen.Configuration.BusinessObjects.MediaSync;
using jaltaRen.Configuration.BusinessObjects.MediaSync.Mixml;
using jaltaRen.Configuration.BusinessObjects.MediaSync.SIP;
using jaltaRen.Configuration.BusinessObjects.Util;
using jaltaRen.Framework.ContactCenterManagement;
using jaltaRen.Framework.Common;
using System.Data.SqlClient;
using YourSiteExplorer.ObjectModel.Messages;
using YourSiteExplorer.Properties;

#endregion

namespace YourSiteExplorer.ObjectModel.Types
{
    using Resources = YourSiteExplorer.Properties.Resources;
    /// <summary>
    /// Holds no instance state; every member works on its arguments plus the static handler table,
    /// so nothing has to be set up before calling it.
    /// </summary>
    public static class SaveExceptionHandlers
    {
        #region fields

        /// <summary>
        /// Maps the exact runtime type of a ConfigException to the delegate that fills in
        /// SaveResponse.Error. Several types map straight to FormatStandardConfigException, which
        /// only uses the exception's own friendly message. Each type may appear once as a key. A
        /// repeated key makes this collection initializer throw during static initialization, which
        /// surfaces as a TypeInitializationException on the first use of the class.
        /// </summary>
        private static readonly Dictionary<Type, Action<ConfigException, SaveResponse>> mConfigSaveExceptionHandlers =
            new Dictionary<Type, Action<ConfigException, SaveResponse>>
            {
                {
                    typeof (MediaServerCommunicationException),
                    FormatMediaServerCommunicationException
                },
                {
                    typeof (BadFailOverMediaServerIpException),
                    FormatBadFailOverMediaServerIpException
                },
                {
                    typeof (StaleBusinessObjectException),
                    FormatStaleBusinessObjectException
                },
                {
                    typeof (jaltaRen.Configuration.BusinessObjects.MediaSync.MediaServerUniquenessException),
                    FormatMediaServerUniquenessException
                },
                {
                    typeof (MediaServerEndpointInUseException),
                    FormatMediaServerEndpointInUseException
                },
                {
                    typeof (MediaServerInvalidConfigurationException),
                    FormatMediaServerInvalidConfigurationException
                },
                {
                    typeof (MediaServerCredentialsException),
                    FormatMediaServerCredentialsException
                },
                {
                    typeof (jaltaRen.Configuration.BusinessObjects.MediaSync.GatewayUniquenessException),
                    FormatGatewayUniquenessException
                },
                {
                    typeof (jaltaRen.Configuration.BusinessObjects.UniqueConstraintException),
                    FormatUniqueConstraintException
                },
                {
                    typeof (jaltaRen.Configuration.BusinessObjects.ConfigExceptions.SipAddressInUseException),
                    FormatSipAddressInUseException
                },
                {
                    typeof (EmptyAgentGroupException),
                    FormatEmptyAgentGroupException
                },
                {
                    typeof (QueueTransferDialableException),
                    FormatQueueTransferDialableException
                },
                {
                    typeof (UnknownAgentException),
                    FormatUnknownAgentException
                },
                {

                    typeof (jaltaRen.Configuration.BusinessObjects.MediaSync.Mixml.DialableInUseException),
                    FormatDialableInUseException
                },
                {
                    typeof (HuntGroupTypeChangeException),
                    FormatHuntGroupTypeChangeException
                },
                {
                    typeof (UnknownAgentGroupException),
                    FormatUnknownAgentGroupException
                },
                {
                    typeof (NonHotdeskExternalLicenseException),
                    FormatNonHotdeskExternalLicenseException
                },
                {
                    typeof (HuntGroupExtensionMembershipException),
                    FormatHuntGroupExtensionMembershipException
                },
                {
                    typeof (AgentLoggedInException),
                    FormatAgentLoggedInException
                },
                {
                    typeof (QueueMissingAgentGroupException),
                    FormatQueueMissingAgentGroupException
                },
                {
                    typeof (GroupParticipationOverflowException),
                    FormatGroupParticipationOverflowException
                },
                {
                    typeof (AgentGroupUsedByQueueException),
                    FormatAgentGroupUsedByQueueException
                },
                {
                    typeof (AccessCertificateNotFoundException),
                    FormatAccessCertificateNotFoundException
                },
                {
                    typeof (MediaServerException),
                    FormatMediaServerException
                },
                {
                    typeof (CarrierPlanUniqueMediaServerAssignmentException),
                    FormatCarrierPlanUniqueMediaServerAssignmentException
                },
                {
                    typeof (DuplicateMediaServerPbxIpConfigException),
                    FormatDuplicateMediaServerPbxIpConfigException
                },
                {
                    typeof (CarrierPlanUniqueTrunkGroupAssignmentException),
                    FormatCarrierPlanUniqueTrunkGroupAssignmentException
                },
                {
                    typeof (SubscriberUniqueAccountCodeAssignmentException),
                    FormatSubscriberUniqueAccountCodeAssignmentException
                },
                {
                    typeof (SubscriberUniqueExtensionAssignmentException),
                    FormatSubscriberUniqueExtensionAssignmentException
                },
                {
                    typeof (jaltaRen.Configuration.BusinessObjects.MediaSync.Mixml.ServiceLayer.Exceptions.
                        MixmlException),
                    FormatMixmlException
                },
                {
                    typeof (jaltaRen.Configuration.BusinessObjects.IntelligentQueue.RemoteServerExceededLicenseException),
                    FormatStandardConfigException
                },
                {
                    typeof(jaltaRen.CallRecording.BadConnectionDataException), 
                    FormatStandardConfigException
                },
                {
                    typeof(jaltaRen.Configuration.BusinessObjects.IntelligentQueue.PortVirtualIdentifierExceededException),
                    FormatStandardConfigException
                },
                {
                    typeof(jaltaRen.Configuration.BusinessObjects.MediaServerUniqueUsernameException),
                    FormatStandardConfigException
                },
                {
                    typeof(jaltaRen.Configuration.BusinessObjects.ConfigExceptions.DuplicateNameException), 
                    FormatStandardConfigException
                },
                {
                    typeof(FileOrDirectoryDoesNotExistsException), 
                    FormatStandardConfigException
                },
                {
                    typeof(CloudlinkProxyInaccessibleException),
                    FormatCloudlinkProxyInaccessibleException
                },
                {
                    typeof(CloudlinkProxyConfigValidationException),
                    FormatCloudlinkProxyConfigValidationException
                },
                {
                    typeof(jaltaRen.Configuration.BusinessObjects.MediaSync.SIP.SIPWriteBackException),
                    FormatSIPWriteBackException
                },
                {
                    typeof(jaltaRen.Configuration.BusinessObjects.ConfigExceptions.SmsServiceInaccessibleException),
                    FormatSmsServiceInaccessibleException
                }                    ,
                {
                    typeof(jaltaRen.Configuration.BusinessObjects.ConfigExceptions.SmsServiceConfigValidationException),
                                   FormatSmsServiceConfigValidationException
                },
                {
                    typeof(ValidateMailServerAddressesException), 
                    FormatStandardConfigException
                },
                {
                    typeof(EmailAddressInUseException), 
                    FormatStandardConfigException
                },
                {
                    typeof(MbgWriteBackException), 
                    FormatMbgWriteBackException
                }
            };

        #endregion

        #region public static properties

        /// <summary>
        /// Returns the same dictionary instance used for lookups, not a copy. Entries added or
        /// replaced through it change how every later ConfigException is formatted.
        /// </summary>
        public static Dictionary<Type, Action<ConfigException, SaveResponse>> SaveExceptionsHandlers
        {
            get { return mConfigSaveExceptionHandlers; }
        }

        #endregion

        #region public static methods

        /// <summary>
        /// Whatever the exception, HasErrors ends up true and Error is normally filled. The
        /// feedback option is set here only for unknown exceptions, and inside
        /// FormatDataPortalException only for the SQL and generic-server cases.
        /// </summary>
        public static void FormatSaveResponseFromException(SaveResponse saveResponse, Exception exception)
        {
            if (exception is ConfigException)
            {
                var lConfigException = (ConfigException) exception;
                // HasErrors is set before the formatter runs, so it stays true even if the chosen
                // formatter writes no Error or throws. A null lookup result, meaning no entry for
                // the exact type, is replaced by FormatStandardConfigException.
                saveResponse.HasErrors = true;
                (GetConfigExceptionFormater(lConfigException) ??
                 new Action<ConfigException, SaveResponse>(FormatStandardConfigException))
                    .Invoke(lConfigException, saveResponse);
            }
            else if (exception is DataPortalException)
            {
                // Data-portal failures are classified by the business exception they wrap, not by
                // the portal exception's own message.
                saveResponse.HasErrors = true;
                var lDataPortalException = (DataPortalException) exception;
                FormatDataPortalException(lDataPortalException, saveResponse);
            }
            else
            {
                // The generic unknown-error resource becomes the friendly text, while the raw
                // message, source and stack are kept in the technical fields.
                saveResponse.HasErrors = true;
                saveResponse.Error = FromException(exception, Resources.ErrorUnknown);
                saveResponse.ShowFeedbackOptionForError = true;
            }
        }

        /// <summary>
        /// Passes an empty friendly message, which FromException replaces with the exception's own
        /// Message.
        /// </summary>
        internal static YSEException FromException(Exception exception)
        {
            return FromException(exception, string.Empty);
        }

        internal static YSEException FromException(Exception exception, string friendlyMessage)
        {
            // Only an exactly empty friendly message falls back to exception.Message; a null one
            // stays null. For example, FromException(ex, "") with ex.Message "Timeout" gives a
            // FriendlyMessage of "Timeout".
            var lException = new YSEException
            {
                Message = exception.Message,
                Source = exception.Source,
                Stack = exception.StackTrace,
                FriendlyMessage = friendlyMessage == string.Empty ? exception.Message : friendlyMessage
            };
            // The inner exception is stored as text; ToString includes its type, message, stack
            // and any further inner exceptions.
            if (exception.InnerException != null)
            {
                lException.InnerException = exception.InnerException.ToString();
            }

            // A ConfigException supplies its own inner-exception text, which replaces the value
            // set above even when that text is null or empty.
            var lConfigException = exception as ConfigException;
            if (lConfigException != null)
            {
                lException.InnerException = lConfigException.InnerExceptionString;
            }

            return lException;
        }

        /// <summary>
        /// Builds a heading from the exception's friendly override or the default in-use resource,
        /// then a space. It then adds one "value:key" pair per constraint, each followed by a comma
        /// and a space. Values come first and keys are not localized, unlike
        /// FormatUniqueConstraintErrorString. For example, key "Port" with value "Trunk A" writes
        /// "Trunk A:Port, ".
        /// </summary>
        internal static StringBuilder FormatEndpointInUseExceptionString(MediaServerEndpointInUseException lInUseException)
        {
            var lErrorMessageBuilder = new StringBuilder();
            lErrorMessageBuilder.Append(
                lInUseException.UseFriendlyErrorMessageOverride
                    ? lInUseException.GetFriendlyErrorMessage()
                    : Resources.ErrorMediaInUseException);
            lErrorMessageBuilder.Append(" ");
            // Records whether any pair was written, so the tail is only edited when a pair exists.
            // With null or empty Constraints the result is just the heading and a space.
            var lAtleastOneExists = false;
            if (lInUseException.Constraints != null)
            {
                foreach (string lKey in lInUseException.Constraints.Keys)
                {
                    lErrorMessageBuilder.Append(string.Format("{0}:{1}", lInUseException.Constraints[lKey], lKey));
                    lErrorMessageBuilder.Append(", ");
                    lAtleastOneExists = true;
                }
            }
            if (lAtleastOneExists)
            {
                lErrorMessageBuilder = lErrorMessageBuilder.Remove(lErrorMessageBuilder.Length - ", ".Length,
                                                                   ", ".Length - 1);
            }
            return lErrorMessageBuilder;
        }

        /// <summary>
        /// Same layout as the endpoint variant, but each pair is the localized name looked up by
        /// the constraint key, then a colon and the value. ResourceManager.GetString returns null
        /// for a missing key, and string.Format writes null as an empty string, so such a pair
        /// starts with the colon.
        /// </summary>
        internal static StringBuilder FormatUniqueConstraintErrorString(
            UniqueConstraintException lUniqueConstraintException)
        {
            // The override flag decides whether the exception's friendly text or the default
            // unique-constraint resource heads the message.
            var lErrorMessageBuilder = new StringBuilder();
            lErrorMessageBuilder.Append(lUniqueConstraintException.UseFriendlyErrorMessageOverride
                                            ? lUniqueConstraintException.GetFriendlyErrorMessage()
                                            : Resources.ErrorUniqueConstraint);
            lErrorMessageBuilder.Append(" ");
            var lAtleastOneExists = false;
            if (lUniqueConstraintException.Constraints != null)
            {
                foreach (string lKey in lUniqueConstraintException.Constraints.Keys)
                {
                    lErrorMessageBuilder.Append(string.Format("{0}:{1}", Resources.ResourceManager.GetString(lKey),
                                                              lUniqueConstraintException.Constraints[lKey]));
                    lErrorMessageBuilder.Append(", ");
                    lAtleastOneExists = true;
                }
            }
            if (lAtleastOneExists)
            {
                lErrorMessageBuilder = lErrorMessageBuilder.Remove(lErrorMessageBuilder.Length - ", ".Length,
                                                                   ", ".Length - 1);
            }
            return lErrorMessageBuilder;
        }

        #endregion

        #region private static methods

        #region formater methods
        
        /// <summary>
        /// With a friendly message, the text is the validation-failed resource and that message on
        /// the next line. Otherwise it is just the update-failed resource. Each line ends with a
        /// newline from AppendLine.
        /// </summary>
        private static void FormatSmsServiceConfigValidationException(ConfigException configException,
            SaveResponse saveResponse)
        {
            var sb = new StringBuilder();
            if (!string.IsNullOrEmpty(configException.GetFriendlyErrorMessage()))
            {
                sb.AppendLine(Resources.SmsServiceConfigValidationFail);
                sb.AppendLine(configException.GetFriendlyErrorMessage());
            }
            else
            {
                sb.AppendLine(Resources.SmsServiceConfigUpdateFail);
            }

            // Message, Source and Stack are left null and InnerException is not set, so only the
            // friendly text reaches the response.
            var ex = new YSEException
            {
                Message = null,
                Source = null,
                Stack = null,
                FriendlyMessage = sb.ToString()
            };

            saveResponse.Error = ex;
        }

        /// <summary>
        /// Puts the inaccessible-service resource and the exception's friendly message on separate
        /// lines.
        /// </summary>
        private static void FormatSmsServiceInaccessibleException(ConfigException configException,
            SaveResponse saveResponse)
        {
            var sb = new StringBuilder();
            sb.AppendLine(Resources.SmsServiceInaccessibleException);
            sb.AppendLine(configException.GetFriendlyErrorMessage());
            saveResponse.Error = FromException(configException, sb.ToString());

            // This YSEException is assigned last, so the response keeps only the friendly text and
            // none of the technical details set just above.
            var ex = new YSEException
            {
                Message = null,
                Source = null,
                Stack = null,
                FriendlyMessage = sb.ToString()
            };

            saveResponse.Error = ex;
        }

        /// <summary>
        /// Prefixes the SIP write-back resource to the exception's friendly message on separate
        /// lines. FromException keeps the technical details.
        /// </summary>
        private static void FormatSIPWriteBackException(ConfigException configException,
            SaveResponse saveResponse)
        {
            var sb = new StringBuilder();
            sb.AppendLine(Resources.ErrorMediaServerSIPWriteBack);
            sb.AppendLine(configException.GetFriendlyErrorMessage());
            saveResponse.Error = FromException(configException, sb.ToString());
        }

        /// <summary>
        /// Same layout as the SIP write-back handler, with the border-gateway write-back resource
        /// as the first line.
        /// </summary>
        private static void FormatMbgWriteBackException(ConfigException configException,
            SaveResponse saveResponse)
        {
            var sb = new StringBuilder();
            sb.AppendLine(Resources.ErrorElderixBorderGatewayWriteBack);
            sb.AppendLine(configException.GetFriendlyErrorMessage());
            saveResponse.Error = FromException(configException, sb.ToString());
        }

        /// <summary>
        /// Default formatter, used for every ConfigException without a table entry and for several
        /// listed types. If the friendly message is exactly empty, FromException falls back to the
        /// exception's Message.
        /// </summary>
        private static void FormatStandardConfigException(ConfigException configException,
            SaveResponse saveResponse)
        {
            saveResponse.Error = FromException(configException, configException.GetFriendlyErrorMessage());
        }

        /// <summary>
        /// Ignores the exception's friendly message and always shows the fixed proxy-inaccessible
        /// resource.
        /// </summary>
        private static void FormatCloudlinkProxyInaccessibleException(ConfigException exception, SaveResponse saveResponse)
        {
            saveResponse.Error = FromException(exception, Resources.CloudlinkProxyInaccessibleException);
        }

        /// <summary>
        /// Prefers the exception's friendly message. A null or empty one falls back to the generic
        /// proxy-validation resource, so this path never yields empty friendly text.
        /// </summary>
        private static void FormatCloudlinkProxyConfigValidationException(ConfigException exception, SaveResponse saveResponse)
        {
            var friendlyErrorMessage = exception.GetFriendlyErrorMessage();
            saveResponse.Error = 
                FromException(
                    exception, 
                    string.IsNullOrEmpty(friendlyErrorMessage) ? Resources.CloudlinkProxyConfigValidationException : friendlyErrorMessage);
        }

        /// <summary>
        /// SQL errors are told apart by SqlException.Number, and any other error by the innermost
        /// exception in the chain. In every branch the technical fields of the YSEException come
        /// from the DataPortalException itself, not from the wrapped exception.
        /// </summary>
        private static void FormatDataPortalException(DataPortalException configException,
                                                      SaveResponse saveResponse)
        {
            // A null BusinessException or one of another type leaves this null and sends control
            // to the inner-exception checks.
            var businessExceptionAsSqlException = configException.BusinessException as SqlException;

            if (businessExceptionAsSqlException != null)
            {
                var sqlException = businessExceptionAsSqlException;
                string message;
                // Number 2 selects the connection-error resource, and every other number the
                // general SQL resource. Both cases offer the feedback option.
                switch (sqlException.Number)
                {
                    case 2:
                        message = Resources.ErrorSqlConnection;
                        break;
                    default:
                        message = Resources.ErrorSqlException;
                        break;
                }
                saveResponse.Error = FromException(configException, message);
                saveResponse.ShowFeedbackOptionForError = true;
            }
            else
            {
                // Follows InnerException links from the business exception to the last one, so a
                // Win32Exception or CommunicationObjectFaultedException buried under wrappers is
                // still recognized.
                Exception innermostException = GetInnermostException(configException.BusinessException);
                if (innermostException is Win32Exception)
                {
                    // Win32 and faulted-communication failures share the CFG0044 resource and do
                    // not offer the feedback option.
                    saveResponse.Error = FromException(configException, Resources.CFG0044);
                }
                else if (innermostException is CommunicationObjectFaultedException)
                {
                    saveResponse.Error = FromException(configException, Resources.CFG0044);
                }
                else if (innermostException is NotSupportedException)
                {
                    // The friendly text here is the outer business exception's Message, not the
                    // innermost one's. The new NotSupportedException only carries that text into
                    // the local function.
                    saveResponse.Error =
                        GenerateDefaultYseExceptionsForMetadataParsing(
                            new NotSupportedException(configException.BusinessException.Message));
                }
                else
                {
                    // Any other inner exception is shown as a generic server error with the
                    // feedback option.
                    saveResponse.Error = FromException(configException, Resources.ErrorServer);
                    saveResponse.ShowFeedbackOptionForError = true;
                }
            }

            // Captures configException, so the technical fields come from the DataPortalException
            // and only the passed exception's message becomes the friendly text.
            YSEException GenerateDefaultYseExceptionsForMetadataParsing(Exception exception)
            {
                return FromException(configException, exception.Message);
            }
        }
        
        /// <summary>
        /// Uses a string literal rather than a resource entry, so this text does not go through the
        /// localized resources.
        /// </summary>
        private static void FormatMixmlException(ConfigException configException, SaveResponse saveResponse)
        {
            saveResponse.Error = FromException(configException, "Mixml exception");
        }
        
        /// <summary>
        /// Delegates to the standard formatter. The next three assignment handlers do the same, so
        /// these four differ only in their table keys.
        /// </summary>
        private static void FormatSubscriberUniqueExtensionAssignmentException(ConfigException configException,
                                                                               SaveResponse saveResponse)
        {
            FormatStandardConfigException(configException, saveResponse);
        }

        private static void FormatSubscriberUniqueAccountCodeAssignmentException(ConfigException configException,
                                                                                 SaveResponse saveResponse)
        {
            FormatStandardConfigException(configException, saveResponse);
        }

        private static void FormatCarrierPlanUniqueTrunkGroupAssignmentException(ConfigException configException,
                                                                                 SaveResponse saveResponse)
        {
            FormatStandardConfigException(configException, saveResponse);
        }

        private static void FormatCarrierPlanUniqueMediaServerAssignmentException(ConfigException configException,
                                                                                  SaveResponse saveResponse)
        {
            FormatStandardConfigException(configException, saveResponse);
        }

        /// <summary>
        /// Produces the same result as FormatStandardConfigException, written out directly.
        /// </summary>
        private static void FormatDuplicateMediaServerPbxIpConfigException(ConfigException configException,
                                                                           SaveResponse saveResponse)
        {
            saveResponse.Error = FromException(configException, configException.GetFriendlyErrorMessage());
        }

        /// <summary>
        /// Uses Message as the friendly text, so FriendlyMessage and Message are identical for this
        /// type.
        /// </summary>
        private static void FormatMediaServerException(ConfigException configException, SaveResponse saveResponse)
        {
            saveResponse.Error = FromException(configException, configException.Message);
        }

        /// <summary>
        /// The cast target is the table key for this handler, so through the normal exact-type
        /// lookup it succeeds. Called with any other type, the response keeps HasErrors but
        /// receives no Error.
        /// </summary>
        private static void FormatAccessCertificateNotFoundException(ConfigException configException,
                                                                     SaveResponse saveResponse)
        {
            var lconfigException = configException as AccessCertificateNotFoundException;
            if (lconfigException != null)
            {
                saveResponse.Error = FromException(lconfigException, Resources.ErrorMissingAccessCertificate);
            }
        }

        /// <summary>
        /// Writes the heading resource, then each queue identifier on its own line. For example,
        /// "Q1" and "Q2" give the heading, a line break, Q1, a line break, Q2. With no identifiers
        /// only the heading remains.
        /// </summary>
        private static void FormatAgentGroupUsedByQueueException(ConfigException configException,
                                                                 SaveResponse saveResponse)
        {
            var lAgentGroupException = configException as AgentGroupUsedByQueueException;
            if (lAgentGroupException != null)
            {
                var lError = new StringBuilder(Resources.ErrorAgentGroupUsedByQueue);
                foreach (string lIdentifier in lAgentGroupException.QueueIdentifiers)
                {
                    lError.AppendLine();
                    lError.Append(lIdentifier);
                }
                saveResponse.Error = FromException(lAgentGroupException, lError.ToString());
            }
        }

        /// <summary>
        /// The overflow resource is a format string filled with MaxGroupParticipation, and the
        /// agent identifier follows on the next line. For example, a limit of 8 and agent "1001"
        /// give the formatted text containing 8, then a line with 1001.
        /// </summary>
        private static void FormatGroupParticipationOverflowException(ConfigException configException,
                                                                      SaveResponse saveResponse)
        {
            var lGpoConfigException = configException as GroupParticipationOverflowException;
            if (lGpoConfigException != null)
            {
                var lError = new StringBuilder(String.Format(Resources.ErrorGroupParticipationOverflowFormat,
                                                             lGpoConfigException.MaxGroupParticipation));
                lError.AppendLine();
                lError.Append(lGpoConfigException.AgentIdentifier);
                saveResponse.Error = FromException(lGpoConfigException, lError.ToString());
            }
        }

        /// <summary>
        /// Fixed resource text; the exception's own details appear only in the technical fields.
        /// </summary>
        private static void FormatQueueMissingAgentGroupException(ConfigException configException,
                                                                  SaveResponse saveResponse)
        {
            saveResponse.Error = FromException(configException, Resources.ErrorQueueMissingAgentGroup);
        }
        
        /// <summary>
        /// Joins the agent identifier with two spaces. The hunt-group and dialable handlers below
        /// use the same join, the hotdesk license handler uses one space, and the unknown-agent
        /// handler uses a line break.
        /// </summary>
        private static void FormatAgentLoggedInException(ConfigException configException, SaveResponse saveResponse)
        {
            var lAgentLoggedInException = configException as AgentLoggedInException;
            if (lAgentLoggedInException != null)
            {
                saveResponse.Error = FromException(lAgentLoggedInException,
                                                   Resources.ErrorAgentLoggedIn + "  " +
                                                   lAgentLoggedInException.AgentIdentifier);
            }
        }

        /// <summary>
        /// Shows a fixed resource and ignores the exception's friendly text.
        /// </summary>
        private static void FormatHuntGroupExtensionMembershipException(ConfigException configException,
                                                                        SaveResponse saveResponse)
        {
            saveResponse.Error = FromException(configException, Resources.ErrorChangingExtensionType);
        }

        /// <summary>
        /// Appends the dialable after a single space so the user sees which number lacks the
        /// license.
        /// </summary>
        private static void FormatNonHotdeskExternalLicenseException(ConfigException configException,
                                                                     SaveResponse saveResponse)
        {
            var lConfigException = configException as NonHotdeskExternalLicenseException;
            if (lConfigException != null)
            {
                saveResponse.Error = FromException(lConfigException,
                                                   Resources.ErrorNonHotdeskExternalLicense + " " + lConfigException.Dialable);
            }
        }

        /// <summary>
        /// Fixed resource text; the exception's friendly message is not shown.
        /// </summary>
        private static void FormatUnknownAgentGroupException(ConfigException configException,
                                                             SaveResponse saveResponse)
        {
            saveResponse.Error = FromException(configException, Resources.ErrorBadPrimaryAgentGroup);
        }

        /// <summary>
        /// Names the affected dialable after the hunt-group resource, joined by two spaces.
        /// </summary>
        private static void FormatHuntGroupTypeChangeException(ConfigException configException,
                                                               SaveResponse saveResponse)
        {
            var lConfigException = configException as HuntGroupTypeChangeException;
            if (lConfigException != null)
            {
                saveResponse.Error = FromException(lConfigException,
                                                   Resources.ErrorHuntGroupTypeChange + "  " + lConfigException.Dialable);
            }
        }

        /// <summary>
        /// Names the dialable already in use after the resource text, joined by two spaces.
        /// </summary>
        private static void FormatDialableInUseException(ConfigException configException, SaveResponse saveResponse)
        {
            var lConfigException = configException as DialableInUseException;
            if (lConfigException != null)
            {
                saveResponse.Error = FromException(lConfigException,
                                                   Resources.ErrorDialableInUse + "  " + lConfigException.Dialable);
            }
        }

        /// <summary>
        /// Puts the agent descriptor on its own line below the resource text, using the platform
        /// line break.
        /// </summary>
        private static void FormatUnknownAgentException(ConfigException configException, SaveResponse saveResponse)
        {
            var lConfigException = configException as UnknownAgentException;
            if (lConfigException != null)
            {
                saveResponse.Error = FromException(lConfigException,
                                                   Resources.ErrorUnknownAgent + Environment.NewLine +
                                                   lConfigException.AgentDescriptor);
            }
        }

        /// <summary>
        /// Fixed resource text for a queue transfer dialable; no exception data is added.
        /// </summary>
        private static void FormatQueueTransferDialableException(ConfigException configException,
                                                                 SaveResponse saveResponse)
        {
            saveResponse.Error = FromException(configException, Resources.ErrorTransferDialable);
        }

        /// <summary>
        /// Fixed resource text for an empty agent group.
        /// </summary>
        private static void FormatEmptyAgentGroupException(ConfigException configException, SaveResponse saveResponse)
        {
            saveResponse.Error = FromException(configException, Resources.ErrorEmptyAgentGroup);
        }

        /// <summary>
        /// Fixed resource text for a SIP address that is already used; the exception's own text is
        /// not added.
        /// </summary>
        private static void FormatSipAddressInUseException(ConfigException configException, SaveResponse saveResponse)
        {
            saveResponse.Error = FromException(configException, Resources.SipAddressAlreadyInUseException);
        }

        /// <summary>
        /// Unlike FormatUniqueConstraintErrorString, this places localized field names and values
        /// in two separate blocks built by GetConstraintErrorMessage. With null Constraints the
        /// message is the heading followed by a space.
        /// </summary>
        private static void FormatUniqueConstraintException(ConfigException configException, SaveResponse saveResponse)
        {
            var lConfigException = configException as UniqueConstraintException;
            if (lConfigException != null)
            {
                var lErrorMessageBuilder = new StringBuilder();
                lErrorMessageBuilder.Append(lConfigException.UseFriendlyErrorMessageOverride
                                                ? lConfigException.GetFriendlyErrorMessage()
                                                : Resources.ErrorUniqueConstraint);
                lErrorMessageBuilder.Append(" ");
                if (lConfigException.Constraints != null)
                {
                    lErrorMessageBuilder.Append(GetConstraintErrorMessage(lConfigException));
                }
                saveResponse.Error = FromException(lConfigException, lErrorMessageBuilder.ToString());
            }
        }

        /// <summary>
        /// The IP address constraint fills the formatted heading, and the loop then lists the
        /// remaining fields as "name value" lines.
        /// </summary>
        private static void FormatGatewayUniquenessException(ConfigException configException,
                                                             SaveResponse saveResponse)
        {
            var lConfigException = configException as GatewayUniquenessException;
            if (lConfigException != null)
            {
                var lErrorMessageBuilder = new StringBuilder();
                lErrorMessageBuilder.AppendLine(string.Format(
                    Resources.ErrorGatewayUniqueness,
                    lConfigException.Constraints[jaltaRen.Configuration.BusinessObjects.VoiceMediaServerBase.Properties.IPAddress.FieldName]));

                // Removing the IP key keeps the address out of the field list below. This changes
                // the exception's own Constraints collection.
                lConfigException.Constraints.Remove(jaltaRen.Configuration.BusinessObjects.VoiceMediaServerBase.Properties.IPAddress.FieldName);

                foreach (string lKey in lConfigException.Constraints.Keys)
                {
                    // Each key is shown by its localized name. A key with no resource leaves only
                    // a leading space before the value.
                    lErrorMessageBuilder.AppendLine(Resources.ResourceManager.GetString(lKey) + 
                        " " + lConfigException.Constraints[lKey]);
                }
                saveResponse.Error = FromException(configException, lErrorMessageBuilder.ToString());
            }
        }

        /// <summary>
        /// Shows a fixed credentials resource that asks the user to verify the connection.
        /// </summary>
        private static void FormatMediaServerCredentialsException(ConfigException configException,
                                                                  SaveResponse saveResponse)
        {
            saveResponse.Error = FromException(configException, Resources.ErrorMediaServerCredentialsProblemVerifyConnection);
        }

        /// <summary>
        /// Adds a line for each detected problem: a heading naming the server when its ID matches a
        /// known media server, then a line each for an invalid IP address, a blank username and a
        /// blank password.
        /// </summary>
        private static void FormatMediaServerInvalidConfigurationException(ConfigException configException,
                                                                           SaveResponse saveResponse)
        {
            var invalidMediaServerConfigException =
                configException as MediaServerInvalidConfigurationException;
            if (invalidMediaServerConfigException != null)
            {
                var lErrorMessageBuilder = new StringBuilder();

                MediaServerBase lMediaServer = LookUpManager.MediaServersAll.FirstOrDefault(m => m.ID.Equals(invalidMediaServerConfigException.MediaServerRefId));
                // If no server matches and no flag is set, the builder stays empty, and
                // FromException falls back to the exception's Message because an empty string
                // equals string.Empty.
                if (lMediaServer != null)
                {
                    lErrorMessageBuilder.AppendLine(string.Format(Resources.ErrorMediaServerConfiguration, lMediaServer.Name));
                }
                if (invalidMediaServerConfigException.HasInvalidIPAddress)
                {
                    lErrorMessageBuilder.AppendLine(Resources.InvalidIPAddress);
                }
                if (invalidMediaServerConfigException.HasBlankUsername)
                {
                    lErrorMessageBuilder.AppendLine(Resources.ErrorBlankMediaServerUsername);
                }
                if (invalidMediaServerConfigException.HasBlankPassword)
                {
                    lErrorMessageBuilder.AppendLine(Resources.ErrorBlankMediaServerPassword);
                }

                saveResponse.Error = FromException(invalidMediaServerConfigException,
                                                   lErrorMessageBuilder.ToString());
            }
        }

        /// <summary>
        /// Generates the error message for the <see cref="MediaServerEndpointInUseException" />.
        /// </summary>
        /// <param name="configException">The exception to format.</param>
        /// <param name="saveResponse">
        /// Contains any error messages that were created when attempting to save our objects.
        /// </param>
        private static void FormatMediaServerEndpointInUseException(ConfigException configException,
                                                                    SaveResponse saveResponse)
        {
            var lEndpointInUseException = configException as MediaServerEndpointInUseException;
            if (lEndpointInUseException != null)
            {
                var lErrorMessageBuilder = new StringBuilder();

                lErrorMessageBuilder.AppendLine(Resources.ErrorMediaServerEndpointInUse);

                // Here the resource is looked up by the constraint value, and the key is printed
                // as it is. This is the reverse of the media-server uniqueness handler below.
                foreach (string lKey in lEndpointInUseException.Constraints.Keys)
                {
                    lErrorMessageBuilder.AppendLine(Resources.ResourceManager.
                        GetString(lEndpointInUseException.Constraints[lKey].ToString()) + 
                        " " + lKey);
                }

                saveResponse.Error = FromException(configException, lErrorMessageBuilder.ToString());
            }
        }

        /// <summary>
        /// Writes the heading line, then one "localized name value" line per constraint key.
        /// </summary>
        private static void FormatMediaServerUniquenessException(ConfigException configException,
                                                                 SaveResponse saveResponse)
        {
            var lMediaServerException = configException as
                                        jaltaRen.Configuration.BusinessObjects.MediaSync.
                                            MediaServerUniquenessException;
            if (lMediaServerException != null)
            {
                var lErrorMessageBuilder = new StringBuilder();

                lErrorMessageBuilder.AppendLine(Resources.ErrorMediaServerUniqueness);

                foreach (string lKey in lMediaServerException.Constraints.Keys)
                {
                    lErrorMessageBuilder.AppendLine(
                        Resources.ResourceManager.GetString(lKey) + 
                        " "+ lMediaServerException.Constraints[lKey]);
                }

                saveResponse.Error = FromException(configException, lErrorMessageBuilder.ToString());
            }
        }

        /// <summary>
        /// Uses the exception's friendly message, exactly as the standard formatter does.
        /// </summary>
        private static void FormatStaleBusinessObjectException(ConfigException configException,
                                                               SaveResponse saveResponse)
        {
            saveResponse.Error = FromException(configException, configException.GetFriendlyErrorMessage());
        }

        /// <summary>
        /// Fixed resource text for a bad failover address.
        /// </summary>
        private static void FormatBadFailOverMediaServerIpException(ConfigException configException,
                                                                    SaveResponse saveResponse)
        {
            saveResponse.Error = FromException(configException, Resources.ErrorBadFailOver);
        }

        /// <summary>
        /// Fixed resource text that points the user at the IP address.
        /// </summary>
        private static void FormatMediaServerCommunicationException(ConfigException configException,
                                                                    SaveResponse saveResponse)
        {
            saveResponse.Error = FromException(configException, Resources.ErrorMediaServerCommuncationProblemCheckIpAddress);
        }

        #endregion

        /// <summary>
        /// GetType returns the runtime type, so only a key equal to it matches, and entries for
        /// base types are never consulted. Returns null when nothing matches, which the caller
        /// replaces with the standard formatter.
        /// </summary>
        private static Action<ConfigException, SaveResponse> GetConfigExceptionFormater(ConfigException configException)
        {
            Action<ConfigException, SaveResponse> lFormater = null;
            if (mConfigSaveExceptionHandlers.ContainsKey(configException.GetType()))
            {
                lFormater = mConfigSaveExceptionHandlers[configException.GetType()];
            }
            return lFormater;
        }

        /// <summary>
        /// Builds a block of field names and a block of values, each comma separated in constraint
        /// order. For example, Name to "Lab" and Port to 5060, with resources for both keys, give a
        /// blank gap, the localized "Name, Port", another gap, the values heading line, then "Lab,
        /// 5060".
        /// </summary>
        private static string GetConstraintErrorMessage(UniqueConstraintException exceptioMessage)
        {
            var lErrorFields = new StringBuilder();
            var lErrorData = new StringBuilder();
            lErrorFields.AppendLine(Environment.NewLine);

            var currentItemIndex = 0;
            // Separators depend on position. The index advances for every entry, including skipped
            // empty keys, and the comma is left off only for the entry at Count - 1.
            var lastItemIndex = exceptioMessage.Constraints.Count - 1;

            foreach (DictionaryEntry lItem in exceptioMessage.Constraints)
            {
                if (!string.IsNullOrEmpty(lItem.Key.ToString()))
                {
                    var lString = Resources.ResourceManager.GetString(lItem.Key.ToString());

                    // Uses the raw key when no resource exists for it, so an unknown field still
                    // appears by its key.
                    lErrorFields.Append(string.IsNullOrEmpty(lString) ? lItem.Key.ToString() : lString);
                    if (currentItemIndex != lastItemIndex)
                    {
                        lErrorFields.Append(", ");
                    }
                    

                    lErrorData.Append(lItem.Value);
                    if (currentItemIndex != lastItemIndex)
                    {
                        lErrorData.Append(", ");
                    }
                }

                currentItemIndex++;
            }

            // Appending Environment.NewLine with AppendLine produces two line breaks, which leaves
            // a blank line between the names and the values heading.
            lErrorFields.AppendLine(Environment.NewLine);
            lErrorFields.AppendLine(Resources.UniqueConstaintValuesMsg);
            lErrorFields.Append(lErrorData);
            return lErrorFields.ToString();
        }

        /// <summary>
        /// Recurses down InnerException links and returns the deepest exception; an exception
        /// without an inner one is returned itself. The recursion depth equals the length of the
        /// chain.
        /// </summary>
        private static Exception GetInnermostException(Exception ex)
        {
            if (ex.InnerException != null)
            {
                return GetInnermostException(ex.InnerException);
            }
            return ex;
        }
        #endregion
    }
}
