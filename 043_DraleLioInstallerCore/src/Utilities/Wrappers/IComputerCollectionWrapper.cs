using Csla.Validation;

using jaltaRen.Configuration.BusinessObjects;

namespace DraleLio.Installer.Core.Utilities.Wrappers
{
    /// <summary>
    /// Interface for wrapping access to the ComputerCollection business object.
    /// Allows isolation of dependency and easier testing.
    /// </summary>
    public interface IComputerCollectionWrapper
    {
        /// <summary>
        /// Returns the computer with the given name from the collection.
        /// </summary>
        IComputerWrapper GetComputer(string computerName);

        /// <summary>
        /// Returns the computer that hosts the enterprise server.
        /// </summary>
        IComputerWrapper GetEnterpriseServerComputer();

        /// <summary>
        /// Creates a computer that has not yet been added to the collection.
        /// </summary>
        IComputerWrapper NewComputer();

        /// <summary>
        /// Removes a Computer from the list.  Does NOT Save. (This is for CSLA business objects.)
        /// </summary>
        /// <param name="computerName">The computer name.</param>
        /// <returns>Returns <see langword="true"/> if a Computer is found in the list, otherwise returns <see langword="false"/>.</returns>
        bool RemoveComputer(string computerName);


        /// <summary>
        /// Saves the context collection, meaning this is NOT atomic. (This is for CSLA business objects.)
        /// </summary>
        ComputerCollectionWrapper Save();
    }
}
