/*
 * Two silent monitor tagging states, 0 untagged and 1 tagged.
 */
using System.Runtime.Remoting.Lifetime;

using jaltaRen.Lookup;


namespace jaltaRen.WinForm_Applications.ClientShell.Oranda
{
 public enum SilentMonitorState
 {
  UntaggedForSilentMonitor = 0,
  TaggedForSilentMonitor = 1
 }

  
}
