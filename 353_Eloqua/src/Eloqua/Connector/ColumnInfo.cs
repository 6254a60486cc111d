/*
 * A mutable value type that groups one column's name, alias, caption, size, data type and default
 * value.
 */
using System;

namespace Eloqua.Connector {
    internal struct ColumnInfo {
        public string Name;
        public string Alias;
        public string Caption;
        public int Size;
        public Type DataType;
        public string DefaultValue;
    }
}
