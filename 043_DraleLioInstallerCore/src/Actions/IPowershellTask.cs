/*
 * An IBaseActionTask that also exposes a get-only list of output strings.
 */
using System.Collections.Generic;

namespace DraleLio.Installer.Core.Actions
{
    public interface IPowershellTask : IBaseActionTask
    {
        List<string> NonAsyncOutput { get; }
    }
}
