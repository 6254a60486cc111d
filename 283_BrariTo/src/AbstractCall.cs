using System.Collections.Generic;

namespace BrariTo
{
    public abstract class AbstractCall : ICall
    {
        /// <summary>
        /// Subclasses add no extra fields by default; GetDatabaseFields accepts the null.
        /// </summary>
        public List<IDatabaseField> GetExtraDatabaseFields()
        {
            return null;
        }
    
    }
}
