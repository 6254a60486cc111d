/*
 * Holds one live plugin object, and it can be passed across application domains by reference.
 */
using System;
using jaltaRen.Framework.Common.Logging;

namespace jaltaRen.Extensions.PluginFramework
{
    public class ProservPluginInstance : MarshalByRefObject
    {
        public object PluginInstance { get; set; }
        public Type PluginInstanceType { get; set; }
    }
} 
