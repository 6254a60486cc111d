/*
 * Holds one key–value condition of a search: the key selects the field that the string value
 * applies to, and both are fixed at construction.
 */
namespace Ignite.Extensibility.Models
{
    public class SearchTermAtom
    {
        public enum SearchKey
        {
            Term,
            OwnerID,
            Folder,
            MediaID,
            MediaType,
        }

        public SearchKey Key { get; private set; }
        public string Value { get; private set; }
        public SearchTermAtom(SearchKey key, string value)
        {
            Key = key;
            Value = value;
        }
    }
}
