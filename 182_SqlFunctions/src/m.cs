using System;
namespace SqlFunctions{internal class NamedValue{public string Name;public object Value;public int Order;public String TypeName;public NamedValue(string name,object value){this.Name=name;Value=value;this.TypeName="String";}}}
