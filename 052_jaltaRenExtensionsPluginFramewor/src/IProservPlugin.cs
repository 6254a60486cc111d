/*
 * Contract a plugin class implements so the loader can start, refresh, stop, name and configure
 * it.
 */
using System;

namespace jaltaRen.Extensions.PluginFramework
{
    public interface IProservPlugin
    {
        void LoadPlugin(ProservPluginSettings plSettings);

        void UpdatePlugin(ProservPluginSettings plSettings);

        void UnloadPlugin();

        String GetPluginFriendlyName();

        void OpenPluginOptions();
    }
}
