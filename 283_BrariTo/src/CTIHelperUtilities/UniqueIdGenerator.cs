using System;
using System.Collections.Generic;

namespace BrariTo.CTIHelperUtilities
{
    /// <summary>
    /// The exception that is thrown when the UniqueIdGenerator has no further Ids that it can hand out 
    /// </summary>
    public class IdUnavailableException : Exception
    {
        public IdUnavailableException()
            : base()
        {
        }
    }

    /// <summary>
    /// The UniqueIdGenerator keeps track of the a mapping between Ids
    /// and a unique data value
    /// </summary>
    /// <typeparam name="T">The type of the unique data value</typeparam>
    public class UniqueIdGenerator<T>
    {
        private readonly Dictionary<T, UInt32> uniqueIds;
        
        private UInt32 nextFreeId = 0;

        public UniqueIdGenerator()
            : base()
        {
            uniqueIds = new Dictionary<T, uint>();
        }

        /// <summary>
        /// Generate a new Id for the given unique data value
        /// </summary>
        /// <param name="uniqueId">The unique data value to generate the unique Id for</param>
        /// <returns>A new unique Id for the given data value</returns>
        /// <exception cref="BrariTo.CTIHelperUtilities.IdUnavailableException">Thrown when the Unique Id Generator runs out of Ids</exception>
        public UInt32 GenerateUniqueId(T uniqueId)
        {
            UInt32 uniqueIdValue = nextFreeId;
            // A data value that already has an id is reassigned the new one.
            uniqueIds[uniqueId] = nextFreeId;
            
            nextFreeId++;

            // Checked after the insert, so the entry that reaches the limit is stored before the
            // exception.
            if (uniqueIds.Count == int.MaxValue)
            {
                throw new IdUnavailableException();
            }
            // Skips ids still in use; ContainsValue is a linear scan, so this costs O(n) per step.
            while (uniqueIds.ContainsValue(nextFreeId))
            {
                //Sequences of Unique Ids that together contain UInt32.MaxValue uniqueIds
                //will cause nextFreeId to overflow back to 0.
                nextFreeId++;
            }
            return uniqueIdValue;
        }

        /// <summary>
        /// Does the UniqueIdGeneratort contain an Id for the given data value 
        /// </summary>
        /// <param name="uniqueId">The unique data value to check</param>
        /// <returns>Whether or not the data value is in the UniqueIdGenerator list</returns>
        public bool Contains(T uniqueId)
        {
            return uniqueIds.ContainsKey(uniqueId);
        }

        /// <summary>
        /// Release the Id for the given data value
        /// </summary>
        /// <param name="uniqueId">The unique data value of the Id to release</param>
        /// <returns>If the Id was released or not</returns>
        public bool TryReleaseId(T uniqueId, out uint unsignedIntId)
        {
            // On failure unsignedIntId is 0.
            bool bRelease = uniqueIds.TryGetValue(uniqueId, out unsignedIntId);
            
            if (bRelease)
            {
                // The released id can be reused once nextFreeId wraps around to it.
                uniqueIds.Remove(uniqueId);
            }
            return bRelease;
        }

        /// <summary>
        /// Gets the Id for the given data value 
        /// </summary>
        /// <param name="uniqueId">The unique data value to get the Id for</param>
        /// <param name="unsignedIntId">The Id for the given data value</param>
        /// <returns>Whether or not the data value is in the UniqueIdGenerator list</returns>
        public bool TryGetId(T uniqueId, out uint unsignedIntId)
        {
            return uniqueIds.TryGetValue(uniqueId, out unsignedIntId);
        }
    }
}
