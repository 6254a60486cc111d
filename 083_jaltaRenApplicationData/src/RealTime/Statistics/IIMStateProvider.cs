using System;

namespace jaltaRen.Application.Data.RealTime.Statistics
{

    /// <summary>
    /// IM states are plain Int32 values, looked up either by extension dialable or by employee id.
    /// </summary>
    public interface IIMStateProvider
    {
        /// <summary>
        /// Provides an IM state per extension.
        /// </summary>
        /// <param name="extension">Dialable representing an endpoint.</param>
        Int32 GetIMStateForExtension(string extension);
        Int32 GetIMStateForEmployeeID(Guid employeeID);

        /// <summary>
        /// Raised when an IM state changes, so subscribers do not have to poll.
        /// </summary>
        event EventHandler<IMStateProvider.IMStateChangedEventArgs> IMStateChanged;
    }
}
