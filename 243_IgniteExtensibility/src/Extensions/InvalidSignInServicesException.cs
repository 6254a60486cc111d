/*
 * Exception for a bad set of sign-in service providers; a static helper builds its message before
 * the base constructor runs.
 */
using System.Collections.Generic;
using System.Linq;
using Ignite.Extensibility.Enterprise;

namespace Ignite.Extensibility.Extensions
{
    public class InvalidSignInServicesException : System.Exception
    {
        public InvalidSignInServicesException(IEnumerable<ISignInServiceProvider> providers)
            : base(FormatExceptionMessage(providers))
        {
        }

        public static string FormatExceptionMessage(IEnumerable<ISignInServiceProvider> providers)
        {
            // A null sequence and an empty sequence get different messages, so the caller can tell
            // no input apart from no providers.
            if (providers == null)
            {
                return "No service providers offered.";
            }

            if (providers.Count() == 0)
            {
                return "No service providers defined by extension but required";
            }

            var providerList = "";
            // Appends each provider's OriginExtensionName, with a comma after each name but the
            // last and a period after the last; for extensions A and B the list reads "A, B.".
            providers.ToList().ForEach(p => providerList += p.OriginExtensionName + (providers.Last() != p ? ", " : "."));

            return string.Format("The application is not configured correctly.  More then one extension provided a sign in service provider: {0}", providerList);
        }

    }
}
