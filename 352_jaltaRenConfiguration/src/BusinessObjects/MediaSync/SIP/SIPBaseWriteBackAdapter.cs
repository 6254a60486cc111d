/*
 * Abstract base for SIP write-back adapters. Subclasses supply how an entity is written and how
 * its dial-plan query is built, and WriteDialPlanConfiguration combines that query with the shared
 * helper that posts it. The protected helpers forward to SIPAdapterHelper, and GetActionType
 * derives the action from an entity's state.
 */
using MediaEntities = jaltaRen.Configuration.BusinessObjects.MediaEntities;
using FrameworkCommon = jaltaRen.Framework.Common;
using System;
using System.Collections.Generic;
using System.Net.Http;
using MediaServers = jaltaRen.Configuration.BusinessObjects.MediaServers;
using jaltaRen.Configuration.BusinessObjects;

namespace jaltaRen.Configuration.BusinessObjects.MediaSync.SIP
{
    internal abstract class SIPBaseWriteBackAdapter
    {
        protected abstract void WriteToFreeSwitchWebServer<T>(T aEntity, ActionType actionType = ActionType.Unknown)
            where T : IEntity;

        protected abstract string GetDialPlanConfigurationQueryString<T>(T entity, ActionType actionType, T parentEntity = default(T))
            where T : IEntity;

        /// <summary>
        /// Calls the subclass's query builder with T inferred as IEntity; an empty query makes the
        /// post do nothing.
        /// </summary>
        public virtual void WriteDialPlanConfiguration(HttpClient httpClient, IEntity aEntity, ActionType actionType, IEntity parentEntity = null)
        {
            string dialPlanQueryString = this.GetDialPlanConfigurationQueryString(aEntity, actionType, parentEntity);
            ExecuteCommandToFreeSwitchWebServer(dialPlanQueryString, httpClient);
        }

        protected static void ExecuteCommandToFreeSwitchWebServer(string queryString, HttpClient httpClient)
        {
            SIPAdapterHelper.ExecuteCommandToFreeSwitchWebServer(queryString, httpClient);
        }

        protected List<Tuple<HttpClient, bool>> GetFreeSwitchWebServers(jaltaRen.Configuration.BusinessObjects.SIP.SIPMediaServer aEntity)
        {
            return SIPAdapterHelper.GetFreeSwitchWebServers(aEntity);
        }

        /// <summary>
        /// Checks new, then deleted, then dirty, so a new entity is Add even if it is also marked
        /// deleted. Only Csla BusinessBase objects can yield Delete. An entity in none of these
        /// states is Unknown, which callers treat as nothing to send.
        /// </summary>
        protected ActionType GetActionType(IEntity entity)
        {
            ActionType toReturn = ActionType.Unknown;
            bool isBBDeleted = false;
            if (entity is Csla.Core.BusinessBase)
            {
                isBBDeleted = ((Csla.Core.BusinessBase)entity).IsDeleted;
            }

            if (entity.IsNew)
            {
                toReturn = ActionType.Add;
            }
            else if (isBBDeleted)
            {
                toReturn = ActionType.Delete;
            }
            else if (entity.IsDirty)
            {
                toReturn = ActionType.Update;
            }

            return toReturn;
        }
    }
}
