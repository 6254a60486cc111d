/*
 * A plugin identified by a string ID and a Version.
 */
using System;

namespace jaltaRen.IQInterfaces
{
    public interface IPlugin
    {
        Version PluginVersion { get; }
        String PluginID { get; }
    }
}
