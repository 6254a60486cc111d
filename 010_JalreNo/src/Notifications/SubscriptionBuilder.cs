/*
 * Collects resources in order. EndSubscribe turns them into a regex subject filter, builds a
 * request from the given transport, method filter and expiry, and returns the task from the
 * supplied completion function unchanged.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Text.RegularExpressions;
using System;
using JalreNo.Notifications.Generated.Model;

namespace JalreNo.Notifications
{
    public class SubscriptionBuilder<T>
    {
        private readonly Func<SubscriptionPostRequest, Task<Subscription>> complete;
        /// <summary>
        /// Mutable and kept in append order, which is also the order of segments in the filter;
        /// AppendResource returns this so calls can be chained.
        /// </summary>
        private IList<Resource<T>> resources = new List<Resource<T>>();

        public SubscriptionBuilder(Func<SubscriptionPostRequest, Task<Subscription>> complete)
        {
            this.complete = complete;
        }

        public SubscriptionBuilder<T> AppendResource(Resource<T> resource)
        {
            this.resources.Add(resource);

            return this;
        }

        public class EndSubscribeParams
        {
            public Transports Transports { get; set; }
            public string MethodFilter { get; set; }
            public DateTime? ExpiryDateTime { get; set; }
        }

        public Task<Subscription> EndSubscribe(EndSubscribeParams endSubscribeParams)
        {
            var request = new SubscriptionPostRequest
            {
                Transport = endSubscribeParams.Transports,
                MethodFilter = endSubscribeParams.MethodFilter,
                SubjectFilter = CreateSubjectFilter(),
                ExpiryDateTime = endSubscribeParams.ExpiryDateTime,
            };

            return complete(request);
        }

        /// <summary>
        /// Each resource becomes "Type/target", or just "Type" when Target is the empty string; a
        /// null target becomes [^/]+, which matches one path segment. Segments are joined with "/",
        /// prefixed with "/" and anchored with "$". Example: types printing A and B, with targets
        /// "x.y" (escaped) and null, give /A/x\.y/B/[^/]+$; no resources give /$.
        /// </summary>
        private string CreateSubjectFilter()
        {
            var addedResources = this.resources.Select(resource =>
            {
                if (resource.Target == "")
                {
                    return resource.Type.ToString();
                }
                else {
                    var ecapedTarged = (resource.EscapeTarget ?? false) && resource.Target != null
                        ? Regex.Escape(resource.Target)
                        : resource.Target;

                    return resource.Type + "/" + (ecapedTarged ?? "[^/]+");
                }
            })
                .ToList();

            var joinedSubjectFilter = string.Join("/", addedResources);
            var subjectFilter = "/" + joinedSubjectFilter + "$";

            return subjectFilter;
        }
    }
}
