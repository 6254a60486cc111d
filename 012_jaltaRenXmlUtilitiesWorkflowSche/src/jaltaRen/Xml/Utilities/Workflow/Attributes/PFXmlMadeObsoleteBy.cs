/*
 * Marks a class with the schema type that supersedes it. The constructor accepts only types
 * implementing IMakeObsolete and throws InvalidOperationException for any other type, so a wrong
 * target shows up when the attribute is read by reflection.
 */
using jaltaRen.Xml.Utilities.Workflow.Interfaces;
using System;
using System.Linq;

namespace jaltaRen.Xml.Utilities.Workflow.Attributes
{
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false, Inherited = false)]
    public class PFXmlMadeObsoleteBy : Attribute
    {
        public Type SchemaType { get; private set; }

        public PFXmlMadeObsoleteBy(Type schemaType)
        {
            if (typeof(IMakeObsolete).IsAssignableFrom(schemaType))
            {
                this.SchemaType = schemaType;
            }
            else throw new InvalidOperationException(String.Format("Type '{0}' is not assignable from {1}", typeof(IMakeObsolete).AssemblyQualifiedName, schemaType.AssemblyQualifiedName));
        }
    }
}
