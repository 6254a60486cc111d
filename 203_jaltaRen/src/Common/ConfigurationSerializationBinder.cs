using System;
using System.Configuration;
using System.Runtime.Serialization;
using System.Xml;

namespace jaltaRen.Common
{
	public class ConfigurationSerializationBinder : SerializationBinder
	{
		private SerializationBinder[] m_binders ;

		/// <summary>
		/// Initializes a new instance of the ConfigurationSerializationBinder class.
		/// Reads the list of serialization binders from the configuration file.
		/// </summary>
		public ConfigurationSerializationBinder()
		{
			string[] binderTypes = (string[])ConfigurationManager.GetSection("SerializationBinders") ?? new string[0] ;
			m_binders = new SerializationBinder[binderTypes.Length] ;

			for(int i = 0 ; i < binderTypes.Length ; i++)
			{
				string fullTypeName = binderTypes[i] ;
				try
				{
					SerializationBinder binder = Activator.CreateInstance(Type.GetType(fullTypeName)) as SerializationBinder;
					m_binders[i] = binder ;
				} 
				catch
				{
					m_binders[i] = null ;
				}
			}
		}

		/// <summary>
		/// Resolves types.  Searches first in the list of serialization binders provided by the class, 
		/// then checks .NET's Type.GetType().  If both fail, null is returned.
		/// </summary>
		/// <param name="assemblyName"></param>
		/// <param name="typeName"></param>
		/// <returns></returns>
		public override Type BindToType(string assemblyName, string typeName)
		{
			Type resolvedType = null ;

			foreach(SerializationBinder binder in m_binders)
			{
				if(binder != null)
				{
					Type t = binder.BindToType(assemblyName, typeName) ;
					if(t != null)
					{
						resolvedType = t ;
						break ;
					}
				}
			}

			if(resolvedType == null)
			{
				resolvedType = Type.GetType(string.Format("{0}, {1}", typeName, assemblyName)) ;
			}

			return resolvedType ;

		}
	}

	/// <summary>
	/// Example:
	/// <ConfigurationSerializationBinder>
	///		<binder type="AnApplication.BinderA"/>
	///		<binder type="AnApplication.BinderB"/>	
	///	</ConfigurationSerializationBinder>
	/// </summary>
	public class SerializationBindersConfigHandler : IConfigurationSectionHandler
	{
		public SerializationBindersConfigHandler()
		{
			
		}
		#region IConfigurationSectionHandler Members
		public object Create(object parent, object configContext, System.Xml.XmlNode section)
		{
			XmlNodeList nodes = section.SelectNodes("binder") ;
			string[] retVal = new string[nodes.Count] ;
			
			for(int i = 0 ; i < nodes.Count ; i++)
			{
				XmlNode node = nodes[i] ;
				string typeName = node.Attributes["type"].Value ;
				retVal[i] = typeName ;
			}

			return retVal ;
		}
		#endregion
	}

	public class WeakNameBinder : SerializationBinder
	{

		public WeakNameBinder()
		{
		}

		/// <summary>
		/// Gets the Type of the class provided that Type.GetType() can find the class in
		/// the AppDomain's list of assemblies.  Otherwise, returns null.
		/// </summary>
		/// <param name="assemblyName"></param>
		/// <param name="typeName"></param>
		/// <returns></returns>
		public override Type BindToType(string assemblyName, string typeName)
		{
			Type resolvedType = null ;
			if(assemblyName != null)
			{
				int commaIndex = assemblyName.IndexOf(",");
				string weakAssemblyName = commaIndex < 0 ? assemblyName : assemblyName.Substring(0,commaIndex);
				resolvedType = Type.GetType(string.Format("{0}, {1}", typeName, weakAssemblyName)) ;
			}
			return resolvedType ;
		}
	}
}
