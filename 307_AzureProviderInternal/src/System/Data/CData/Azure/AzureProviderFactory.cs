/*
 * Implements the provider factory as a static singleton. Each Create method returns a new Azure
 * connection, command, connection string builder, parameter, data adapter or command builder, and
 * the permission and data source enumerator factories throw NotSupportedException. Through
 * IServiceProvider it returns the entity provider services object, found by reflection in a
 * separate entities assembly.
 */
using System;
using System.Security;
using System.Security.Permissions;
using System.Data;
using System.Data.Common;

namespace System.Data.CData.Azure {
public class AzureProviderFactory : DbProviderFactory, IServiceProvider {
	
	private static Type dbProviderServicesType;
	
	public static AzureProviderFactory Instance;
	
	static AzureProviderFactory() { 
		Instance = new AzureProviderFactory();
		// With throwOnError set to false, the lookup yields null when System.Data.Entity cannot be
		// loaded, instead of failing type initialization.
		dbProviderServicesType = Type.GetType("System.Data.Common.DbProviderServices, System.Data.Entity, Version=3.5.0.0, Culture=neutral, PublicKeyToken=b77a5c561934e089", false);
	}
	
	override
	public DbConnection CreateConnection() {
		return new AzureConnection();
	}
	
	override
	public DbCommand CreateCommand() {
		return new AzureCommand();
	}
	
	override 
	public DbConnectionStringBuilder CreateConnectionStringBuilder() {
		return new AzureConnectionStringBuilder();
	}
	
	override
	public DbParameter CreateParameter() {
	   return new AzureParameter();
	}
	
	override
	public DbDataAdapter CreateDataAdapter() {
	   return new AzureDataAdapter();
	}
	
	override
	public DbCommandBuilder CreateCommandBuilder () {
		return new AzureCommandBuilder();
	}
	
	override
	public CodeAccessPermission CreatePermission (PermissionState state) {
		throw new NotSupportedException();
	}
	
	override
	public DbDataSourceEnumerator CreateDataSourceEnumerator() {
		throw new NotSupportedException();
	}

	Object IServiceProvider.GetService(Type serviceType) {
		// Only the entity provider services type is answered; the comparison is against the type
		// resolved once in the static constructor.
		if (serviceType == dbProviderServicesType) {
			// Assembly.Load throws if the entities assembly cannot be found. The services type and
			// its public Instance field are then looked up by name, and GetValue(null) reads that
			// static field.
			System.Reflection.Assembly assembly = System.Reflection.Assembly.Load("System.Data.CData.Azure.Entities, Version=15.0.0.0, Culture=neutral, PublicKeyToken=cdc168f89cffe9cf");
			Type providerServicesType = assembly.GetType("System.Data.CData.Azure.AzureProviderServices");
		
			if (providerServicesType != null) {
				System.Reflection.FieldInfo instanceField = providerServicesType.GetField("Instance");
		
				if (instanceField != null) {
					return instanceField.GetValue(null);
				}
			}
		}
		// Any other service type, or a services type or Instance field that is not found, gives
		// null.
		return null;
	}
}
}
