using Csla.Validation;

using jaltaRen.Configuration.BusinessObjects;


namespace DraleLio.Installer.Core.Utilities.Wrappers
{
    /// <summary>
    /// Interface for wrapping access to the Computer business object.
    /// Allows isolation of dependency and easier testing.
    /// </summary>
    public interface IComputerWrapper
    {
        /// <summary>
        /// Short computer name; FullName holds the longer form.
        /// </summary>
        string Name { get; set; }

        string IPAddress { get; set; }

        string FullName { get; set; }

        /// <summary>
        /// The IP address that MiTAI binds to on this computer.
        /// </summary>
        string MitaiBindingIP { get; set; }

        AppType AppTypeValue { get; set; }

        /// <summary>
        /// Saves only this computer.
        /// </summary>
        void Save();

        void Delete();

        /// <summary>
        /// Deletes every sync timestamp that is linked to this computer.
        /// </summary>
        void DeleteAllAssociatedSyncDateTimeStampsForComputer();
    }
}
