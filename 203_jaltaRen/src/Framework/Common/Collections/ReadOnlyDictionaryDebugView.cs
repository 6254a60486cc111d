/*
 * Gives the debugger a flat view of a ReadOnlyDictionary: reading Items copies every key/value
 * pair into a new array sized to the current count.
 */
using System;
using System.Diagnostics;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace jaltaRen.Framework.Common.Collections
{
    sealed class ReadOnlyDictionaryDebugView<TKey,TValue>
    {
        IDictionary<TKey,TValue> dict;

        public ReadOnlyDictionaryDebugView( ReadOnlyDictionary<TKey,TValue> dictionary )
        {
            if( dictionary == null ) {
                throw new ArgumentNullException( "dictionary" );
            }

            this.dict = dictionary;
        }

        /// <summary>
        /// RootHidden makes the debugger list the array's elements directly in place of an Items
        /// node.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.RootHidden)]
        public KeyValuePair<TKey,TValue>[] Items {
            get {
                // The array is rebuilt on every read, so it reflects the dictionary's state at
                // that moment.
                KeyValuePair<TKey,TValue>[] items = new KeyValuePair<TKey,TValue>[dict.Count];
                dict.CopyTo( items, 0 );
                return items;
            }
        }
    }
}
