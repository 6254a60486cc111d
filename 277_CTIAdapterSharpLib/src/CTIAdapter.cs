/*
 * Abstract outlet through which subclasses deliver XML UI refreshes, tray-menu updates and UI
 * data.
 */
using jaltaRen.Framework.Common.Logging;

namespace CTIAdapterSharpLib
{
    public abstract class CTIAdapter
    {
        public abstract void SendUIRefreshEvent(string xml);
        public abstract void SendUpdateTrayMenuEvent(string Menu);
        public abstract void SendUIDataEvent(string xml);
    }
}
