namespace Ignite.Extensibility.Enterprise
{
    /// <summary>
    /// Denotes a listener to be notified when the phases of the Sign-In object model are executed.
    /// </summary>
    public interface ISignInServiceObserver
    {
        /// <summary>
        /// Called in the same phases as the ISignInServiceProvider events of matching names.
        /// </summary>
        void OnLoadStarted();

        void OnLoadCompleted();

        void OnSignInStarted();

        void OnSignedIn();

        void OnSignedOut();

        void OnLogoutAgents();

        void OnPreSignOut();
        /// <summary>
        /// The profile data arrives as one string, which the observer must parse.
        /// </summary>
        void OnProfileLoaded(string profileData);

        /// <summary>
        /// The error text is passed as given.
        /// </summary>
        void OnSignInError(string error);
    }
}
