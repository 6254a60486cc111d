/*
 * Bit flags for how a property node is written; the composite ParentQualifiedElement equals 16 | 2
 * = 18.
 */
using System;

namespace jaltaRen.Xml.Utilities.Workflow.Base
{
    [Flags]
    public enum XmlNodeFormat
    {
        Attribute = 1,
        Element = 2,
        ParentQualified = 16,
        ParentQualifiedElement = ParentQualified | Element,
        UniqueIdentifier = 256,
        Reference = 512
    }
}
