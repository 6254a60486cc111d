/*
 * Abstract base with the identifier, name, email, phone and mobile phone fields that contact types
 * share.
 */
namespace Elderix.Routing.Common.Elasticsearch
{
    public abstract class Contact
    {
        public string Id { get; set; }
        public string Name { get; set; }
        public string Email { get; set; }
        public string Phone { get; set; }
        public string MobilePhone { get; set; }
    }
}
