/*
 * Offers two collection shapes for serialized responses, and both carry an optional "count". The
 * first builds on Resource and keeps its items in the embedded entry "items". The second is
 * generic and stands alone: it keeps its own links plus a typed _embedded object whose Items list
 * is serialized directly.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Elderix.RenvoVik.Models
{
    public class ResourceCollection : Resource
    {
        [JsonProperty("count")]
        public long? Count { get; set; }

        /// <summary>
        /// Returns an empty sequence when no items were added, because it reads through
        /// GetEmbeddedResources.
        /// </summary>
        public IEnumerable<T> GetItems<T>() where T : class
        {
            return GetEmbeddedResources<T>("items");
        }

        /// <summary>
        /// Both AddItems overloads write the same "items" key, so a second call replaces the first
        /// set.
        /// </summary>
        public void AddItems<T>(IEnumerable<T> items)
        {
            AddEmbeddedResource("items", (IEnumerable)items);
        }

        public void AddItems(IEnumerable items)
        {
            AddEmbeddedResource("items", items);
        }
    }

    /// <summary>
    /// Does not derive from Resource, so it repeats the link handling and types its embedded
    /// content.
    /// </summary>
    public class ResourceCollection<T> 
    {
        public ResourceCollection()
        {
            Links = new System.Dynamic.ExpandoObject();
            // Items starts as an empty list, so a collection with nothing added serializes an
            // empty list rather than null.
            Embedded = new EmbeddedCollection() { Items = new List<T>() };
        }

        [JsonProperty(PropertyName = "_links", Order = -999)]
        public dynamic Links { get; set; }

        [JsonProperty("count")]
        public long? Count { get; set; }


        public void AddLink(string rel, string href, bool isTemplated = false)
        {
            if (string.IsNullOrEmpty(rel)) throw new ArgumentException("rel");
            if (string.IsNullOrEmpty(href)) throw new ArgumentException("href");

            if (Links == null) Links = new System.Dynamic.ExpandoObject();

            dynamic link = new System.Dynamic.ExpandoObject();

            link.href = href;

            if (isTemplated) link.templated = true;


            // If Links has been replaced by an object that is not a dictionary, the cast yields
            // null and the link is not stored.
            var linksDict = Links as IDictionary<String, object>;

            if (linksDict != null)
            {
                linksDict[rel] = link;
            }

        }


        // ReSharper disable once UnusedAutoPropertyAccessor.Global
        [JsonProperty(PropertyName = "_embedded", Order = 999)]
        public EmbeddedCollection Embedded { get; set; }

        /// <summary>
        /// Nested so that Items is typed by the outer T.
        /// </summary>
        public class EmbeddedCollection
        {
            public IEnumerable<T> Items { get; set; }
        }
    }
}
