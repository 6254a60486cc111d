using System;
using System.Threading.Tasks;
using System.Windows;
using Ignite.Extensibility.Services;

namespace Ignite.Extensibility.Enterprise
{
    /// <summary>
    /// Denotes an object capable of handling Sign-In and providing related events.
    /// </summary>
    public interface ISignInServiceProvider
    {
        /// <summary>
        /// Events follow Initialize and SignOut; the Initialize summary below gives their order.
        /// </summary>
        event Action LoadStarted;
        event Action LoadCompleted;
        event Action SignInStarted;
        event Action SignedIn;
        event Action SignedOut;
        event Action LogoutAgents;
        event Action PreSignOut;
        event Action<string> ProfileLoaded;

        /// <summary>
        /// Credentials are exposed as IAuthenticationDetails, which has settable members.
        /// </summary>
        IAuthenticationDetails Credentials { get; }

        string OriginExtensionName { get; }

        /// <summary>
        /// The WPF element that shows the sign-in UI.
        /// </summary>
        FrameworkElement View { get; }

        bool IsSignedIn { get; }

        /// <summary>
        /// Takes any steps necessary for preparing this object for user interaction.  This method will call
        /// the LoadStarted and LoadCompleted events, each of which will return without finishing this method's execution.
        /// If after performing its necessary steps this provider can attempt immediate Sign-In, perhaps using some default credentials,
        /// it will then call the SignInStarted event, again not waiting before returning.
        /// </summary>
        void Initialize();

        /// <summary>
        /// The error defaults to empty, which marks a sign-out without an error.
        /// </summary>
        Task SignOut(string error = "");

        /// <summary>
        /// This will logout all the agents
        /// triggered by SignOut because other extensions can use it
        /// </summary>
        /// <returns></returns>
        Task LogoutAgentsTask();

        /// <summary>
        /// Attempts to cancel the Sign-In process.
        /// </summary>
        void CancelSignIn();

        /// <summary>
        /// Observers get the same phases as the events, through ISignInServiceObserver.
        /// </summary>
        void AddObserver(ISignInServiceObserver observer);

        void RemoveObserver(ISignInServiceObserver observer);

        /// <summary>
        /// Settings are saved as one string, matching the string passed to ProfileLoaded.
        /// </summary>
        void SaveProfileSettings(string settings);
    }
}
