/*
 * Models a hypermedia resource whose links and embedded resources live in dynamic expando objects,
 * which Json.NET writes as "_links" and "_embedded". Add methods store each entry under its rel
 * and replace any earlier entry with the same rel. Readers look entries up by rel. Typed reads
 * serialize the stored value to JSON and deserialize it as the requested type, so any stored shape
 * with matching JSON fields converts.
 */
using Newtonsoft.Json;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Dynamic;
using System.Linq;
using System.Web;

namespace Elderix.RenvoVik.Models
{
    public class Resource
    {
        public Resource()
        {
            Embedded = new ExpandoObject();
            Links = new ExpandoObject();
        }

        /// <summary>
        /// Order -999 and 999 put links before, and embedded content after, the properties that set
        /// no order.
        /// </summary>
        [JsonProperty(PropertyName = "_links", Order = -999)]
        public dynamic Links { get; set; }

        [JsonProperty(PropertyName = "_embedded", Order = 999)]
        public dynamic Embedded { get; set; }

        /// <summary>
        /// A null or empty rel or href throws before anything is stored.
        /// </summary>
        public void AddLink(string rel, string href, bool isTemplated = false)
        {
            if (string.IsNullOrEmpty(rel)) throw new ArgumentException("rel");
            if (string.IsNullOrEmpty(href)) throw new ArgumentException("href");

            if (Links == null) Links = new ExpandoObject();

            dynamic link = new ExpandoObject();

            link.href = href;

            // The "templated" flag is only added when set, so an ordinary link serializes with
            // just its href.
            if (isTemplated) link.templated = true;

            (Links as IDictionary<string, Object>)[rel] = link;
        }

        /// <summary>
        /// All four overloads store the value unchanged under rel, and the compiler picks one by
        /// the argument's static type.
        /// </summary>
        public void AddEmbeddedResource(string rel, IEnumerable resources)
        {
            if (Embedded == null) Embedded = new ExpandoObject();

            (Embedded as IDictionary<string, Object>)[rel] = resources;
        }

        public void AddEmbeddedResource(string rel, IQueryable resources)
        {
            if (Embedded == null) Embedded = new ExpandoObject();

            (Embedded as IDictionary<string, Object>)[rel] = resources;
        }

        public void AddEmbeddedResource(string rel, Resource resource)
        {
            if (Embedded == null) Embedded = new ExpandoObject();

            (Embedded as IDictionary<string, Object>)[rel] = resource;
        }

        public void AddEmbeddedResource(string rel, object resource)
        {
            if (Embedded == null) Embedded = new ExpandoObject();

            (Embedded as IDictionary<string, Object>)[rel] = resource;
        }

        /// <summary>
        /// If nothing is stored under rel, this returns an empty list, not null. Otherwise a stored
        /// list of Resource objects, for example, comes back as IEnumerable&lt;T&gt; through the
        /// JSON round trip.
        /// </summary>
        public IEnumerable<T> GetEmbeddedResources<T>(string rel)
        {
            IEnumerable<T> result = new List<T>();

            object res = GetEmbeddedResource(rel);

            if (res != null)
            {
                result = JsonConvert.DeserializeObject<IEnumerable<T>>(JsonConvert.SerializeObject(res));
            }

            return result;
        }

        /// <summary>
        /// A missing rel yields default(T), such as null for classes or 0 for int.
        /// </summary>
        public T GetEmbeddedResource<T>(string rel)
        {
            T result = default(T);

            object res = GetEmbeddedResource(rel);

            if (res != null)
            {
                result = JsonConvert.DeserializeObject<T>(JsonConvert.SerializeObject(res));
            }

            return result;
        }

        /// <summary>
        /// TryGetValue leaves result null when rel is absent, so callers receive null rather than
        /// an exception.
        /// </summary>
        public dynamic GetEmbeddedResource(string rel)
        {
            object result;

            (Embedded as IDictionary<string, Object>).TryGetValue(rel, out result);

            return result;
        }

        /// <summary>
        /// Returns an empty string, not null, when no link has this rel. Otherwise href is read
        /// dynamically from the stored link object.
        /// </summary>
        public string GetLink(string rel)
        {
            var relValue = Links as IDictionary<string, Object>;

            object link;

            string href = "";

            if (relValue.TryGetValue(rel, out link))
            {
                dynamic linkValue = link;
                href = linkValue.href;
            }

            return href;
        }
    }
}
