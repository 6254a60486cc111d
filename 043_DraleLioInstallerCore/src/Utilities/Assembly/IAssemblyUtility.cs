namespace DraleLio.Installer.Core.Utilities.Assembly
{
	/// <summary>
	/// Interface for performing actions related to assemblies.
	/// </summary>
	public interface IAssemblyUtility
	{
		/// <summary>
		/// Registers a .NET assembly for COM; is32Bit defaults to false, so a 32-bit registration
		/// has to be requested explicitly.
		/// </summary>
		void Regasm(string filePath, bool is32Bit = false);
		/// <summary>
		/// Registers a native COM server file.
		/// </summary>
		void Regsvr32(string filePath);
	}
}
