/*
 * Abstract base for context services that carry one DataSet. The constructor sets it once and Data
 * reads it. Each subclass decides how Clone copies it.
 */
using jaltaRen.Xml.Utilities.Workflow.Attributes;
using jaltaRen.Xml.Utilities.Workflow.Interfaces;
using System;
using System.Data;
using System.Xml;

namespace jaltaRen.Xml.Utilities.Workflow.Base.ConversionServices
{
    public abstract class ExternalDataSetService : IXmlContextService, ICloneable
    {
        public DataSet Data { get; private set; }

        public ExternalDataSetService(DataSet data)
        {
            this.Data = data;
        }

        public abstract Object Clone();
    }
}
