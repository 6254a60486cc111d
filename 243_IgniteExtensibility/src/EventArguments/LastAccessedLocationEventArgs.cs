using System;

namespace Ignite.Extensibility.EventArguments
{
    /// <summary>
    /// Carries the location the user last selected, with flags saying whether it is an email or a
    /// chat location.
    /// </summary>
    public class LastAccessedLocationEventArgs : EventArgs
    {
        /// <summary>
        /// Instantiate a new location event args with the given location and flags for email and chat locations
        /// </summary>
        /// <param name="location"></param>
        /// <param name="isEmailLocation"></param>
        /// <param name="isChatLocation"></param>
        public LastAccessedLocationEventArgs(string location, bool isEmailLocation, bool isChatLocation)
        {
            Location = location;
            IsEmailLocation = isEmailLocation;
            IsChatLocation = isChatLocation;
        }

        /// <summary>
        /// The location that the user has selected.
        /// </summary>
        public string Location { get; set; }

        /// <summary>
        /// If the location belongs to chat or not
        /// </summary>
        public bool IsChatLocation { get; set; }

        /// <summary>
        /// If the location belongs to email or not
        /// </summary>
        public bool IsEmailLocation { get; set; }
    } 
}
