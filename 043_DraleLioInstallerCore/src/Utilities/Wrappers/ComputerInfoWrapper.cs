using System;
using Microsoft.VisualBasic.Devices;

namespace DraleLio.Installer.Core.Utilities.Wrappers
{
  // Wraps Vb.ComputerInfo and passes base calls to it.
  // Allows for extraction, isolation, and mocking in tests
  internal class ComputerInfoWrapper : IComputerInfo
  {
    // Internal instance
    private readonly ComputerInfo mInstance;

    // Ctor
    public ComputerInfoWrapper (ComputerInfo computerInfo)
    {
      // Rejects null at construction so that later property reads never fail on the inner
      // instance.
      if (computerInfo == null)
        throw new NullReferenceException ("ComputerInfo instance cannot be null");

      mInstance = computerInfo;
    }

    // Ctor
    public ComputerInfoWrapper ()
      : this (new ComputerInfo ())
    {
    }

    /// <summary>
    /// Reports memory in bytes, passed straight through from the wrapped object.
    /// </summary>
    public ulong TotalPhysicalMemory => mInstance.TotalPhysicalMemory;
  }
}
