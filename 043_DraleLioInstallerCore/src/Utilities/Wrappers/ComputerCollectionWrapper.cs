/*
 * Gives installer code a mockable view of the full set of configured computers. It looks computers
 * up by name or by the enterprise IP address and wraps each one in ComputerWrapper. Removal saves
 * the collection and caches the saved result. The collection is fetched once on first use and then
 * shared by every lookup on this instance.
 */
using System;
using System.Linq;
using jaltaRen.Configuration.BusinessObjects;

namespace DraleLio.Installer.Core.Utilities.Wrappers
{
  public class ComputerCollectionWrapper : IComputerCollectionWrapper
  {
    // CSLA objects
    private ComputerCollection mComputerCollection;
    public ComputerCollection ComputerCollection
    {
      // The full collection is loaded lazily on first access and cached. Later calls see that same
      // instance until a save replaces it.
      get => mComputerCollection ?? (mComputerCollection = ComputerCollection.GetAll());
    }

    // Constructors
    public ComputerCollectionWrapper()
    {
    }
    /// <summary>
    /// A null collection here is allowed; the property then loads it on first access.
    /// </summary>
    public ComputerCollectionWrapper(ComputerCollection collection)
    {
      mComputerCollection = collection;
    }

    // Interface methods
    public IComputerWrapper GetComputer(string computerName)
    {
      // Names are compared case-insensitively, so "SERVER1" finds "server1"; if several match, the
      // first in collection order wins.
      Computer computer = ComputerCollection.FirstOrDefault<Computer>(cpu =>
        string.Equals(cpu.Name, computerName, StringComparison.InvariantCultureIgnoreCase));

      if (computer == null)
        return null;

      return new ComputerWrapper(computer);
    }
    public IComputerWrapper GetEnterpriseServerComputer()
    {
      // Matches the computer whose IPAddress equals the configured enterprise IP address, ignoring
      // case.
      Computer computer = ComputerCollection.FirstOrDefault<Computer>(cpu =>
        string.Equals(cpu.IPAddress, jaltaRen.BAL.Settings.Common.EnterpriseIPAddress,
          StringComparison.InvariantCultureIgnoreCase));

      if (computer == null)
        return null;

      return new ComputerWrapper(computer);
    }
    public IComputerWrapper NewComputer()
    {
      // The new computer is not added to this collection; it is saved through its own wrapper.
      return new ComputerWrapper();
    }
    public bool RemoveComputer(string computerName)
    {
      Computer comp = ComputerCollection.FirstOrDefault<Computer>(cpu =>
        string.Equals(cpu.Name, computerName, StringComparison.InvariantCultureIgnoreCase));

      // A name that is not present counts as success, so removing twice returns true both times.
      if (comp == null)
        return true;

      if (ComputerCollection.Remove(comp))
      {
        // Save returns the persisted collection, which replaces the cache so later lookups see it.
        mComputerCollection = ComputerCollection.Save();
        return true;
      }

      return false;
    }
    public ComputerCollectionWrapper Save()
    {
      // Unlike RemoveComputer, this leaves this wrapper's cached collection unchanged; only the
      // returned wrapper holds the saved instance.
      return new ComputerCollectionWrapper(ComputerCollection.Save());
    }
  }
}
