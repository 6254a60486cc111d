// The XmlSchemaProvider method that the typed DataSets' class attributes name ("GetTypedDataSetSchema") and that no
// piece held: WCF and XmlSerializer call it for the DataSet's schema type (any element of the DataSet's namespace,
// whose schema is the DataSet's own).
namespace jaltaRen.Configuration.EnterpriseServices.Configuration.Types {
    using System.Data;
    using System.IO;
    using System.Xml.Schema;

    internal static class TypedDataSetSchema {
        internal static XmlSchemaComplexType For(DataSet ds, XmlSchemaSet xs) {
            var sequence = new XmlSchemaSequence();
            sequence.Items.Add(new XmlSchemaAny { Namespace = ds.Namespace });
            var type = new XmlSchemaComplexType { Particle = sequence };
            var stream = new MemoryStream();
            ds.WriteXmlSchema(stream);
            stream.Position = 0;
            var schema = XmlSchema.Read(stream, null);
            if (!xs.Contains(schema.TargetNamespace)) xs.Add(schema);
            return type;
        }
    }
    public partial class DSYourSite { public static XmlSchemaComplexType GetTypedDataSetSchema(XmlSchemaSet xs) => TypedDataSetSchema.For(new DSYourSite(), xs); }
    public partial class DSWallboard { public static XmlSchemaComplexType GetTypedDataSetSchema(XmlSchemaSet xs) => TypedDataSetSchema.For(new DSWallboard(), xs); }
    public partial class DSAgent { public static XmlSchemaComplexType GetTypedDataSetSchema(XmlSchemaSet xs) => TypedDataSetSchema.For(new DSAgent(), xs); }
    public partial class DSEnterprise { public static XmlSchemaComplexType GetTypedDataSetSchema(XmlSchemaSet xs) => TypedDataSetSchema.For(new DSEnterprise(), xs); }
    public partial class DSPhoneNumbers { public static XmlSchemaComplexType GetTypedDataSetSchema(XmlSchemaSet xs) => TypedDataSetSchema.For(new DSPhoneNumbers(), xs); }
}
