/*
 * Resolves a configuration item from its ID by searching LookUpManager's call variable, queue and
 * queue group collections in that order. The first collection that contains the ID supplies the
 * item, and null is returned when none does. GetType reports the runtime type of that item.
 */
using System;
using System.Collections.Generic;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Configuration.BusinessObjects.IntelligentQueue;
using jaltaRen.Configuration.BusinessObjects.MediaEntities;
using jaltaRen.Xml.Utilities.Workflow.Base.ConversionServices;
using jaltaRen.Xml.Utilities.Workflow.Interfaces;



namespace YourSiteExplorer.Workflow
{
    public class YSEXmlConfigService : IXmlConfigService, IXmlContextService, ICloneable
    {
        #region IXmlConfigService Members

        public object GetByID(Guid id)
        {
            // Search order decides the result only when an ID appears in more than one collection;
            // the earliest collection wins.
            if (LookUpManager.CallVariableAll.Contains(id))
                return LookUpManager.CallVariableAll[id];

            if (LookUpManager.Queue.Contains(id))
                return LookUpManager.Queue[id];

            if (LookUpManager.QueueGroup.Contains(id))
                return LookUpManager.QueueGroup[id];

            return null;
        }

        public Type GetType(Guid id)
        {
            var configItem = this.GetByID(id);
            // An ID found in none of the three collections gives a null type rather than an
            // exception.
            if (configItem != null)
                return configItem.GetType();
            else 
                return null;
        }

        #endregion

        #region ICloneable Members

        public object Clone()
        {
            // The class declares no fields, so the clone carries no state of its own.
            return this.MemberwiseClone();
        }

        #endregion
    }
}
