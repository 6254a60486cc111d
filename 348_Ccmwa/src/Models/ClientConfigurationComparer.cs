using System.Collections.Generic;

namespace Ccmwa.Models
{
    /// <summary>
    /// Orders config sections by their Index, the order they are written back to the file.
    /// </summary>
    public class ClientConfigurationComparer : IComparer<ClientConfigurationSection>
    {
        public int Compare(ClientConfigurationSection x, ClientConfigurationSection y)
        {
            return x.Index.CompareTo(y.Index);
        }
    }
}
