using System;
using System.Data;

namespace jaltaRen.Configuration.EnterpriseServices.Configuration.Types {
    public partial class DSYourSite : global::System.Data.DataSet {
        public partial class tblEnterpriseConfig_NodeRow {
            /// <summary>
            /// Maps FKNodeType onto the lookup enum and returns Undefined when the column is
            /// DBNull, so classification never throws on a node without a type. The int is cast
            /// without a range check. A stored value with no matching enum member passes through as
            /// an unnamed enum value and falls to the default branch of any switch.
            /// </summary>
            public jaltaRen.Lookup.NodeTypes NodeType {
                get {                    
                    // This null check must come before reading FKNodeType. That property unboxes
                    // directly and throws InvalidCastException on DBNull.
                    if (this.IsNull(tabletblEnterpriseConfig_Node.FKNodeTypeColumn)) {
                        return jaltaRen.Lookup.NodeTypes.Undefined;
                    } else {
                        return (jaltaRen.Lookup.NodeTypes)FKNodeType;
                    }
                }
            }
        }
    }
}
