/*
 * Plugin contract with an editor control and events for installing, installed, start and stop,
 * plus before save, save and delete. Each event has a matching On method with an
 * EventHandler-shaped signature, so the method can be subscribed directly.
 */
using System;
using System.Windows.Forms;

namespace YourSiteExplorer.Plugins
{
    public interface IPlugin
    {
        Control UIEditor { get; }

        event EventHandler Installing;
        event EventHandler Installed;
        event EventHandler Start;
        event EventHandler Stop;

        event EventHandler BeforeSave;
        event EventHandler Save;
        event EventHandler Delete;

        void OnInstalling(object sender, EventArgs e);
        void OnInstalled(object sender, EventArgs e);

        void OnStart(object sender, EventArgs e);
        void OnStop(object sender, EventArgs e);

        void OnBeforeSave(object sender, EventArgs e);
        void OnSave(object sender, EventArgs e);
        void OnDelete(object sender, EventArgs e);
    }
}
