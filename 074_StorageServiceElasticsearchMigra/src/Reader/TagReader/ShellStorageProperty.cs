/*
 * Pairs a shell property-system storage property with the string value read for it.
 */
#region Using Directives


using Microsoft.WindowsAPICodePack.Shell.PropertySystem;
#endregion

namespace StorageService.ElasticsearchMigration.Reader.TagReader
{
  internal class ShellStorageProperty : StorageProperty
  {
    #region Properties

    /// <summary>
    /// Assigned only by the constructor.
    /// </summary>
    public string Value { get; private set; }
    #endregion

    #region Constructor

    public ShellStorageProperty(StorageProperty storageProperty, string value)
      : base(storageProperty)
    {
      Value = value;
    }
    #endregion
  }
}
