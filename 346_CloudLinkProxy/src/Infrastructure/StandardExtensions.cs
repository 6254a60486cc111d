/*
 * Extension helpers for case-aware substring tests, Rx throttling and lenient JSON-to-dynamic
 * conversion; SampleResponsive is built on CombineVeryLatest.
 */
using System;
using System.Linq;
using System.Reactive;
using System.Reactive.Linq;
using System.Reactive.Subjects;
using MR;
using MR.Json;
using Microsoft.Owin;
using Newtonsoft.Json;
using jaltaRen.Framework.Common.Diagnostics;
using jaltaRen.Framework.Common.Logging;

namespace CloudLinkProxy.Infrastructure
{
    public static class StandardExtensions
    {
        /// <summary>
        /// An empty toCheck matches at index zero and returns true; a null source throws.
        /// </summary>
        public static bool Contains(this string source, string toCheck, StringComparison comp)
        {
            return source.IndexOf(toCheck, comp) >= 0;
        }

        public static IObservable<T> SampleResponsive<T>(this IObservable<T> source, TimeSpan delay)
        {
            // The restrictor emits once at start and again delay after each passed value, and
            // CombineVeryLatest pairs a fresh permit with a fresh value. A first value therefore
            // passes at once, and a burst then yields only its latest value after the pause.
            // Finally tears down the inner subscription when the output ends or is dropped.
            return source.Publish(src =>
            {
                var trigger = new Subject<T>();
                var restrictor = trigger.Select(u => Unit.Default).Delay(delay).StartWith(new[] { Unit.Default });
                var d1 = src.CombineVeryLatest(restrictor, (x, flag) => x).Subscribe(trigger);
                return trigger.Finally(d1.Dispose);
            });
        }

        public static IObservable<TResult> CombineVeryLatest<TLeft, TRight, TResult>(this IObservable<TLeft> leftSource, IObservable<TRight> rightSource, Func<TLeft, TRight, TResult> selector)
        {
            return Observable.Defer(delegate
            {
                // These hold the indices of the last pair emitted, and Defer gives each subscriber
                // its own. Example: left#0 with right#0 emits; left#1 alone is blocked because
                // right is still #0; right#1 then emits with left#1.
                int l = -1;
                int r = -1;
                return leftSource.Select((x, i) => Tuple.Create(x, i))
                    .CombineLatest(rightSource.Select((x, i) => Tuple.Create(x, i)),
                                   (x, y) => new { x, y })
                    .Where(t => t.x.Item2 != l && t.y.Item2 != r)
                    .Do((t) =>
                    {
                        l = t.x.Item2;
                        r = t.y.Item2;
                    })
                    .Select(t => selector(t.x.Item1, t.y.Item1));
            });
        }

        public static dynamic ToDynamic(this string json)
        {
            // Null, empty or unparsable JSON returns this empty object, and parse failures are
            // logged with the raw text.
            dynamic expando = new GracefulExpandoObject();

            try
            {
                if (!string.IsNullOrEmpty(json))
                {
                    expando = JsonConvert.DeserializeObject<GracefulExpandoObject>(json, new GracefulExpandoObjectConverter());
                }
            }
            catch (Exception)
            {
                Logger.Log(Level.Error, new Token(typeof(CloudLinkProxy.Infrastructure.StandardExtensions)), "Error trying to convert this json to dynamic object: {0}", json);
            }

            return expando;
        }
    }
}
