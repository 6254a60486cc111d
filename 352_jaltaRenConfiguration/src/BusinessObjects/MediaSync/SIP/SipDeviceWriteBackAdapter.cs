/*
 * Write path shared by SIP device adapters: it posts dial-plan and music-on-hold commands for a
 * media entity to every web server of the entity's SIP media server. WriteToFreeSwitchWebServer
 * chooses the action, then calls WriteDialPlanConfiguration, which uses this class's
 * GetDialPlanConfigurationQueryString, and WriteMohConfiguration. A failing command disposes all
 * the clients and is rethrown as a SIPWriteBackException.
 */
using MediaEntities = jaltaRen.Configuration.BusinessObjects.MediaEntities;
using FrameworkCommon = jaltaRen.Framework.Common;
using System;
using System.Collections.Generic;
using System.Net.Http;
using MediaServers = jaltaRen.Configuration.BusinessObjects.MediaServers;
using System.Reflection;
using jaltaRen.Configuration.BusinessObjects;

namespace jaltaRen.Configuration.BusinessObjects.MediaSync.SIP
{
    internal class SipDeviceWriteBackAdapter
        : SIPBaseWriteBackAdapter
    {
        protected virtual void WriteMohConfiguration(HttpClient httpClient, IEntity aEntity, ActionType actionType)
        {
            string queryString = this.GetMohConfigurationQueryString(actionType);
            ExecuteCommandToFreeSwitchWebServer(queryString, httpClient);
        }

        /// <summary>
        /// Empty by default, and ExecuteCommandToFreeSwitchWebServer skips empty queries, so the
        /// MOH step does nothing unless a subclass overrides this.
        /// </summary>
        protected virtual string GetMohConfigurationQueryString(ActionType actionType)
        {
            return string.Empty;

        }

        /// <summary>
        /// The entity must implement IMediaEntity and its media server must be a SIPMediaServer;
        /// otherwise the casts throw before anything is sent.
        /// </summary>
        protected override void WriteToFreeSwitchWebServer<T>(T aEntity, ActionType actionType = ActionType.Unknown)
        {
            MediaEntities.IMediaEntity entity = (MediaEntities.IMediaEntity)aEntity;

            jaltaRen.Configuration.BusinessObjects.SIP.SIPMediaServer mediaServer = (jaltaRen.Configuration.BusinessObjects.SIP.SIPMediaServer)entity.GetMediaServer();
            mediaServer.NodeMemberHelper.Members.Load();
            List<Tuple<HttpClient, bool>> webServers = GetFreeSwitchWebServers(mediaServer);
            foreach (Tuple<HttpClient, bool> webServer in webServers)
            {
                try
                {
                    // A Delete from the caller sends only the dial-plan delete, with no MOH step.
                    // Any other value is discarded and recomputed from the entity's state; Unknown
                    // sends nothing.
                    if (actionType == ActionType.Delete)
                    {
                        this.WriteDialPlanConfiguration(webServer.Item1, entity, ActionType.Delete);
                    }
                    else
                    {
                        actionType = this.GetActionType(aEntity);
                        if (actionType != ActionType.Unknown)
                        {
                            // Item2 is the member's IsNew flag, so a member still flagged new
                            // receives an update as Add while the other members receive Update.
                            if (webServer.Item2 && actionType == ActionType.Update)
                            {
                                actionType = ActionType.Add;
                            }
                            this.WriteDialPlanConfiguration(webServer.Item1, entity, actionType);
                            this.WriteMohConfiguration(webServer.Item1, entity, actionType);
                        }
                    }
                }
                catch (Exception ex)
                {
                    //If we fail to deploy across all the servers then no point continuing.
                    foreach (Tuple<HttpClient, bool> server in webServers)
                    {
                        // Every client in the list is disposed, including ones already used,
                        // because the throw ends the loop and the remaining clients would
                        // otherwise never be disposed.
                        if (server != null)
                        {
                            server.Item1.Dispose();
                        }
                    }

                    //Dont want to lose the type of error if we are going to rethrow WriteBackException
                    FrameworkCommon.Logging.Logger.Log(ex);
                    if (ex is SIPWriteBackException)
                    {
                        throw;
                    }

                    // A blocked HTTP call surfaces as AggregateException. The first inner
                    // exception of its flattened form becomes the message and cause of the
                    // wrapper.
                    if (ex is AggregateException)
                    {
                        //Unwrap the reason for failures
                        ex = ((AggregateException)ex).Flatten();
                        ex = ex.InnerException;
                    }

                    throw new SIPWriteBackException(ex.Message, ex);
                }

                if (webServer != null)
                {
                    webServer.Item1.Dispose();
                }
            }
        }

        /// <summary>
        /// An update compares the stored copy with the edited copy. The stored copy is found
        /// through a static GetByID(Guid) on the entity's concrete type in the
        /// jaltaRen.Configuration assembly.
        /// </summary>
        protected override string GetDialPlanConfigurationQueryString<T>(T entity, ActionType actionType, T parentEntity = default(T))
        {
            string queryString;
            if (actionType == ActionType.Update)
            {
                try
                {
                    // Builds an assembly-qualified name from the entity's full type name and the
                    // jaltaRen.Configuration assembly. Type.GetType returns null if the type is
                    // not found there, and the failure that follows is caught below.
                    string commaSeparateEntity =
                        String.Format(
                            "{0},{1}",
                            entity.GetType().FullName,
                            "jaltaRen.Configuration");

                    Type type = Type.GetType(commaSeparateEntity);

                    Type[] types = new Type[1];
                    types[0] = typeof(Guid);

                    // Looks for a public static GetByID that takes exactly one Guid, including one
                    // declared on a base class.
                    MethodInfo mInfo = type.GetMethod(
                        "GetByID",
                        BindingFlags.InvokeMethod
                        | BindingFlags.Public
                        | BindingFlags.Static
                        | BindingFlags.FlattenHierarchy,
                        null,
                        System.Reflection.CallingConventions.Standard,
                        types,
                        null);

                    MediaEntities.IMediaEntity obj =
                        (MediaEntities.IMediaEntity)mInfo.Invoke(null, new object[] { entity.ID });
                    // Old name and expression come from the stored copy and new ones from the
                    // edited entity, so the command carries both the stored and the edited Name
                    // and Dialable values.
                    queryString = string.Format("?DialPlanConfiguration Action={0}"
                                    + "&oldname={1}"
                                    + "&oldexpression={2}"
                                    + "&newname={3}"
                                    + "&newexpression={4}"
                                    + "&dialplan=default", actionType, obj.Name, obj.Dialable, entity.Name, ((MediaEntities.IMediaEntity)entity).Dialable);
                }
                catch (Exception ex)
                {
                    // Any failure in the lookup leaves an empty query, which the post step skips,
                    // so the update is not sent.
                    FrameworkCommon.Logging.Logger.Log(ex);
                    queryString = string.Empty;
                }
            }
            else
            {
                // Non-update actions send a single name and expression. For example, Add for an
                // entity named Sales with Dialable 1234 gives ?DialPlanConfiguration
                // Action=Add&name=Sales&expression=1234&dialplan=default.
                queryString = string.Format("?DialPlanConfiguration Action={0}"
                                        + "&name={1}"
                                        + "&expression={2}"
                                        + "&dialplan=default", actionType, entity.Name, ((MediaEntities.IMediaEntity)entity).Dialable);
            }
            return queryString;
        }
    }
}
