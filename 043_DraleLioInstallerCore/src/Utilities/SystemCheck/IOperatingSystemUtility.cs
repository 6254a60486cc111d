using jaltaRen.Configuration.TaskManagement;
using jaltaRen.Framework.Common.Windows;

namespace DraleLio.Installer.Core.Utilities.SystemCheck
{
	/// <summary>
	/// Interface for performing operations like a software's prerequisites by executing system commands.
	/// </summary>
	public interface IOperatingSystemUtility
	{
		/// <summary>
		/// Info regarding the current version of Windows this app is running on.
		/// </summary>
		OSVersionInfo Current { get; }

		/// <summary>
		/// Checks the current operating system against the version requirement in the parameter.
		/// </summary>
		bool VerifyOperatingSystemRequirement(TaskParameter requirement);
		/// <summary>
		/// Checks the kind of operating system (for example server or workstation) against the
		/// requirement in the parameter.
		/// </summary>
		bool VerifyTypeOfOperatingSystemRequirement(TaskParameter requirement);

		/// <summary>
		/// Gets whether or not the environment has both ES_JAVA_HOME and JAVA_HOME, 
		/// and whether or not they are synchronized.
		/// </summary>
		/// <returns>bool</returns>
		bool ElasticJavaHomeSynchronized();

		/// <summary>
		/// Checks the JVM configured for Elasticsearch through ES_JAVA_HOME.
		/// </summary>
		bool CheckESJavaJvm();
		/// <summary>
		/// Reports whether the Chocolatey package named in the requirement is installed.
		/// </summary>
		bool ContainsChocolateyPackage(TaskParameter requirement);

		/// <summary>
		/// Indicates whether the specified application is registered as installed.
		/// </summary>
		/// <param name="productCode">The product code</param>
		bool IsProductInstalled(string productCode);
	}
}
