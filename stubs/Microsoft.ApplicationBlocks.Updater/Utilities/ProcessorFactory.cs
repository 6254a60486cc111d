// Stand-in for Microsoft.ApplicationBlocks.Updater: makes the activation processor a manifest names.
using System;

namespace Microsoft.ApplicationBlocks.Updater.Utilities
{
    public static class ProcessorFactory
    {
        public static IActivationProcessor Create(string typeName)
        {
            Type type = Type.GetType(typeName, true);
            return (IActivationProcessor)Activator.CreateInstance(type);
        }
    }
}
