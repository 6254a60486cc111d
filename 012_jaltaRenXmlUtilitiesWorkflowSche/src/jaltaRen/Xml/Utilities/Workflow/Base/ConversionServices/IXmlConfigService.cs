/*
 * Contract for a cloneable context service that looks up an object or its Type by Guid.
 */
using jaltaRen.Xml.Utilities.Workflow.Interfaces;
using System;

namespace jaltaRen.Xml.Utilities.Workflow.Base.ConversionServices
{
    public interface IXmlConfigService : IXmlContextService, ICloneable
    {
        object GetByID(Guid id);

        Type GetType(Guid id);
    }
}
