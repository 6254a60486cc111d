/*
 * Lets a UI report whether it is configured and configure itself on demand.
 */
using System;

namespace jaltaRen.ApplicationBlockExtensions.UIProcess
{
    public interface IDynamicUI
    {
        Boolean IsConfigured { get; }
        void ConfigureUI();
    }
}
