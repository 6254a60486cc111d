using Newtonsoft.Json;
using System.Web.Http;

namespace Elderix.RenvoVik.Models
{
  /// <summary>
  /// Resource base gives these test models the shared hypermedia shape, so tests exercise the same
  /// serialization as real models.
  /// </summary>
  public class TestModelSubResource : Resource
  {
    /// <summary>
    /// This is the subresource ID
    /// </summary>
    public int Id { get; set; }

    /// <summary>
    /// This is the subresource name
    /// </summary>
    public string Name { get; set; }

    /// <summary>
    /// This is just here to show a multi-resource response nested within a subresource
    /// </summary>
    public bool AnotherProperty { get; set; }
  }

  /// <summary>
  /// Represents an example for unit testing hypermedia functionality.
  /// </summary>
  public class TestModel : Resource
  {
    /// <summary>
    /// This is the resource ID
    /// </summary>
    public int Id { get; set; }
    /// <summary>
    /// This is the resource name
    /// </summary>
    public string Name { get; set; }
  }
}
