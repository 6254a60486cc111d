/*
 * Declares a command that runs on name-to-value string arguments and returns an untyped result.
 */
using System.Collections.Generic;

namespace Elderix.Routing.Diagnostics.Commands
{
    public interface ICommand
    {
        object Execute(Dictionary<string, string> arguments);
    }
}
