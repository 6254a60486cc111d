/*
 * Each member forwards directly to the single Computer instance held by the wrapper, so changes
 * made through the properties persist only when Save is called.
 */
using jaltaRen.Configuration.BusinessObjects;

namespace DraleLio.Installer.Core.Utilities.Wrappers
{
  /// <summary>
  /// Wraps Computer object and delegates all logic to it.
  /// Allows for mocking and isolation in tests
  /// </summary>
  public class ComputerWrapper : IComputerWrapper
  {
    private readonly Computer mComputer;

    // Ctor
    public ComputerWrapper(Computer computer)
    {
      // The instance is stored without a null check; a null computer fails on first member access.
      mComputer = computer;
    }
    public ComputerWrapper()
    {
      // Creates a new, unsaved business object, used by ComputerCollectionWrapper.NewComputer.
      mComputer = Computer.New();
    }

    // Passthrough abstractions
    public string Name { get => mComputer.Name; set => mComputer.Name = value; }
    public string IPAddress { get => mComputer.IPAddress; set => mComputer.IPAddress = value; }
    public string FullName { get => mComputer.FullName; set => mComputer.FullName = value; }
    public string MitaiBindingIP { get => mComputer.MitaiBindingIP; set => mComputer.MitaiBindingIP = value; }
    public AppType AppTypeValue { get => mComputer.AppTypeValue; set => mComputer.AppTypeValue = value; }

    public void DeleteAllAssociatedSyncDateTimeStampsForComputer()
    {
      mComputer.DeleteAllAssociatedSyncDateTimeStampsForComputer();
    }
    public void Save()
    {
      mComputer.Save();
    }
    public void Delete()
    {
      mComputer.Delete();
    }
  }
}
