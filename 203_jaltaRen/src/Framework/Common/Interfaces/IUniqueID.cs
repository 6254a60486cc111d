using System;
namespace jaltaRen.Framework.Common.Interfaces 
{
    /// <summary>
    /// Interface Used to force classes to have a unique guid
    /// </summary>
    public interface IUniqueID
    {
        /// <summary>
        /// ID has only a getter, so it cannot be reassigned through this interface.
        /// </summary>
        Guid ID { get; }
    }
}
