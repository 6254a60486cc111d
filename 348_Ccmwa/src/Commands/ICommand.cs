/*
 * Contract for chat commands; InheritedExport makes each implementer discoverable through MEF.
 */
using System.ComponentModel.Composition;
using Ccmwa.Common;

namespace Ccmwa.Commands
{
    [InheritedExport]
    public interface ICommand
    {
        void Execute(CommandContext context, CallerContext callerContext, string[] args);
    }
}
