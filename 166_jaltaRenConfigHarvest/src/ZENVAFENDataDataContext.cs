/*
 * LINQ to SQL context for the ZENVAFENData database that exposes the
 * ApplicationConfigurationSettings table. Each constructor passes a connection and a mapping to
 * DataContext, then runs the OnCreated hook.
 */
using System.Data.Linq;

namespace jaltaRen.ConfigHarvest
{
	[global::System.Data.Linq.Mapping.DatabaseAttribute(Name="ZENVAFENData")]
	public partial class ZENVAFENDataDataContext : DataContext
	{
		/// <summary>
		/// All instances share one attribute-based mapping source, so the mapping read from the
		/// entity attributes is built once rather than per context.
		/// </summary>
		private static System.Data.Linq.Mapping.MappingSource mappingSource = new System.Data.Linq.Mapping.AttributeMappingSource();
		
		#region Extensibility Method Definitions
		partial void OnCreated();
		#endregion
		
		/// <summary>
		/// Takes the connection string from the application settings; DAL instead passes the
		/// registry value to the string overload.
		/// </summary>
		public ZENVAFENDataDataContext() : 
				base(jaltaRen.ConfigHarvest.Properties.Settings.Default.ZENVAFENDataConnectionString, mappingSource)
		{
			OnCreated();
		}
		
		public ZENVAFENDataDataContext(string connection) : 
				base(connection, mappingSource)
		{
			OnCreated();
		}
		
		public ZENVAFENDataDataContext(System.Data.IDbConnection connection) : 
				base(connection, mappingSource)
		{
			OnCreated();
		}
		
		public ZENVAFENDataDataContext(string connection, System.Data.Linq.Mapping.MappingSource mappingSource) : 
				base(connection, mappingSource)
		{
			OnCreated();
		}
		
		public ZENVAFENDataDataContext(System.Data.IDbConnection connection, System.Data.Linq.Mapping.MappingSource mappingSource) : 
				base(connection, mappingSource)
		{
			OnCreated();
		}
		
		public Table<ApplicationConfigurationSetting> ApplicationConfigurationSettings
		{
			get
			{
				// Returns this context's table object; queries written against it run only when
				// enumerated.
				return this.GetTable<ApplicationConfigurationSetting>();
			}
		}
	}
}
