/*
 * Two small resources, each with an integer id and a name; the sub-resource adds one extra flag.
 */
namespace Elderix.DralelioConfig.Models
{
    public class TestModelSubResource : Resource
    {
        public int Id { get; set; }
        public string Name { get; set; }
        public bool AnotherProperty { get; set; }
    }

    public class TestModel : Resource
    {
        public int Id { get; set; }
        public string Name { get; set; }
    }
}
