/*
 * Switches automatic property updates on or off and reports by name which properties they cover.
 */
using System.Collections.Generic;

namespace Ignite.Extensibility.UI
{
    public interface INotifyAutoDurationPropertyChanged
    {
        void TurnOnAutoUpdate();
        void TurnOffAutoUpdate();

        List<string> GetAutoUpdatePropertyNames();      
    }
}
