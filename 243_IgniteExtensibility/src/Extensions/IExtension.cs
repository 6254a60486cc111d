/*
 * Lifecycle and capability contract for a pluggable extension: Initialize receives the host,
 * Shutdown ends its life, and in between it exposes the host, assistants, credentials and theme
 * URI.
 */
using System;
using Ignite.Extensibility.Enterprise;
using Ignite.Extensibility.Services;
using Ignite.Extensibility.UI;

namespace Ignite.Extensibility.Extensions
{
    public interface IExtension : IEnterpriseStatusObserver
    {
        event Action<bool> OverlayInUseChanged;

        void Initialize(IExtensionHost host);
        void Shutdown();

        /// <summary>
        /// The same notification key names a message both when showing and when later removing it,
        /// matching the host's own pair of methods.
        /// </summary>
        void ShowNotificationMessage(string notificationKey, INotificationDetails info);
        void RemoveNotificationMessage(string notificationKey);

        void UpdateOverlayInUse(bool inUse);

        Uri CurrentThemeUri { get; set; }

        IExtensionHost ExtensionHost { get; }
        IEmployeeAssistant EmployeeAssistant { get; }
        IEnterpriseAssistant EnterpriseAssistant { get; }
        IAuthenticationDetails Credentials { get; }
    }
}
