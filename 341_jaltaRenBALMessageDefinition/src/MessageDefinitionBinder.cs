/*
 * Steers deserialization of message definition data to types in this assembly. Type names from an
 * assembly whose name starts with this assembly's simple name are resolved against this assembly's
 * full name. Four listed names from another namespace have that prefix replaced by this assembly's
 * simple name before resolving. Any other type yields null.
 */
using System;
using System.Runtime.Serialization;

namespace jaltaRen.BAL.MessageDefinition
{
	public class MessageDefinitionBinder :  SerializationBinder
	{
		public MessageDefinitionBinder()
		{}

		public override Type BindToType(string assemblyName,string typeName)
		{
			Type  AssemblyTypeName = null;
			if (assemblyName.StartsWith(this.GetType().Assembly.GetName().Name))
			{
				AssemblyTypeName = Type.GetType (String.Format ("{0}, {1}", typeName, this.GetType().Assembly.FullName));
			} 
			else 
			{
				switch ( typeName )
				{
					case "jaltaRen.WinForms.Controls.MessageConfiguration.VariableDefinitionCollection":
					case "jaltaRen.WinForms.Controls.MessageConfiguration.VariableDefinitionCollection+VarDefinitionRecord":
					case "jaltaRen.WinForms.Controls.MessageConfiguration.VariableKey":
					case "jaltaRen.WinForms.Controls.MessageConfiguration.VariableDefinitionInstance":
					{
						assemblyName = this.GetType().Assembly.FullName;
						typeName = typeName.Replace("jaltaRen.WinForms.Controls.MessageConfiguration", this.GetType().Assembly.GetName().Name);
						AssemblyTypeName = Type.GetType (String.Format ("{0}, {1}", typeName, assemblyName));
						break;
					}
				}
			}
			return AssemblyTypeName;
		}
	}
}
