/*
 * Read-only map of recorder types that can also be looked up with a plain full-name string.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using jaltaRen.Framework.Common.Collections;

namespace jaltaRen.CallRecording
{
    public class RecorderTypeCollection : ReadOnlyDictionary<RecorderName, RecorderType>
    {
        public RecorderTypeCollection(IDictionary<RecorderName, RecorderType> aDictionaryToWrap) : base(aDictionaryToWrap)
        {}

        public RecorderType this[string aFullName]
        {
            get { return base[GenerateName(aFullName)]; }
        }

        public bool ContainsKey(string aFullName)
        {
            return base.ContainsKey(GenerateName(aFullName));
        }

        /// <summary>
        /// Builds a lookup key from the full name alone. Because RecorderName equality ignores the
        /// display name, this key matches the stored one.
        /// </summary>
        private static RecorderName GenerateName(string aFullName)
        {
            return new RecorderName(aFullName, null);
        }
    }
}
