using System.Linq;
using System.Xml;
using jaltaRen.Xml.Utilities.Workflow.Base;

namespace jaltaRen.Xml.Utilities.Workflow.Interfaces
{
    /// <summary>
    /// Contract for rewriting current workflow XML into an older schema version.
    /// </summary>
    public interface IMakeObsolete
    {
        /// <summary>
        /// Converts the source document from one Interaction Studio version to the next:
        /// SchemaSource -> SchemaTarget
        /// Noting that this is an obsolete representation, it is logical to throw
        /// any capacity exceptions that the schema upgrade triggers.
        /// </summary>
        /// <param name="obsolete">The instance of workflow xml to be migrated.</param>
        /// <param name="obsoleteSchema">The version of the source document.</param>
        /// <returns>The (migrated) source, conformant to target schema version.</returns>
        System.Xml.XmlNode ConvertObsolete(System.Xml.XmlNode obsolete, PFXmlSchema obsoleteSchema, XmlConversionContext context);
    }

    /// <summary>
    /// Typed form that narrows the schema argument to S. An implementer also has to supply the
    /// untyped IMakeObsolete overload, usually by casting and forwarding to this one.
    /// </summary>
    public interface IMakeObsolete<S> : IMakeObsolete
        where S : PFXmlSchema
    {
        /// <summary>
        /// Converts the source document from one Interaction Studio version to the next:
        /// SchemaSource -> SchemaTarget
        /// Noting that this is an obsolete representation, it is logical to throw
        /// any capacity exceptions that the schema upgrade triggers.
        /// </summary>
        /// <param name="obsolete">The instance of workflow xml to be migrated.</param>
        /// <param name="obsoleteSchema">The version of the source document.</param>
        /// <returns>The (migrated) source, conformant to target schema version.</returns>
        System.Xml.XmlNode ConvertObsolete(System.Xml.XmlNode obsolete, S obsoleteSchema, XmlConversionContext context);
    }
}
