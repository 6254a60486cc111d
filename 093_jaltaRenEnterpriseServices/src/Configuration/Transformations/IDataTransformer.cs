/*
 * Contract for producing a DataSet through Tranform, configured by settable schema and
 * transform-config paths; operational information is read-only here and is set through
 * SetOperationalInformation, and Warnings exposes messages as strings.
 */
using System.Configuration;
using System.Data;

namespace jaltaRen.Configuration.EnterpriseServices.Configuration.Transformations
{
	/// <summary>
	/// Interface for the configuration operational data transformations
	/// </summary>
	public interface IDataTransformer
	{
		System.Data.DataSet Tranform();
		string SchemaFilePath
		{
			get;
			set;
		}
		void SetOperationalInformation(string info);
		string OperationalInformation
		{
			get;
		}
		string TransformConfigFileLocation
		{
			get;
			set;
		}
		string[] Warnings
		{
			get;
		}
	}
}
