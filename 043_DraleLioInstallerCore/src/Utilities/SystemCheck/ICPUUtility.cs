namespace DraleLio.Installer.Core.Utilities.SystemCheck
{
	/// <summary>
	/// Interface to perform actions related to the CPU.
	/// </summary>
	public interface ICPUUtility
	{
		/// <summary>
		/// Returns the maximum clock speed of the CPU.
		/// </summary>
		double GetCPUMaxClockSpeed();

		/// <summary>
		/// Returns the number of CPU cores.
		/// </summary>
		int GetNumberOfCores();
	}
}
