using System.Linq.Expressions;

namespace jaltaRen.Collections
{
    /// <summary> An interface of a class that can have records lookup'ed by type. </summary>
    public interface ILookupable
    {
        /// <summary> Gets the key string. </summary>
        ///
        /// <returns> The key. </returns>

        string GetKey();
    }
}
