namespace Elderix.DralelioConfig.Models
{
    // The hypermedia types (links under "_links", items under "_embedded") stand in 091's
    // Elderix.RenvoVik.Models; this service's models and controllers take them from there.
    public class Resource : Elderix.RenvoVik.Models.Resource { }

    public class ResourceCollection : Elderix.RenvoVik.Models.ResourceCollection { }

    public class ResourceCollection<T> : Elderix.RenvoVik.Models.ResourceCollection<T> { }
}
