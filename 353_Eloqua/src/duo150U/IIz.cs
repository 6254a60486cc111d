/*
 * Holds the connector's message table and builds its errors. J passes the shared instance i, a
 * category such as "BulkExport" or "DeleteRow", a message key and its arguments to tU.r, and
 * callers throw the dM it returns. d returns the table text for a key, but only when its first
 * argument equals tU.g.
 */
using System;
using EvdeFen.Eloqua.System;

namespace duo150U
{
    internal class IIz : gl
    {
        protected internal IIz()
        {
            // Keys are the message texts that callers pass to J. Most values repeat the key. A few
            // differ: for example, "Failed to parse query: '{0}'" maps to "Query parse failed
            // '{0}'", and "Unknown HTTP method {0}." adds quotes around {0}.
            messages = new XA<string, string>();
            messages.F("The entry could not be added: {0}", "The entry could not be added: {0}");
            messages.F("Response is empty", "Response is empty");
            messages.F("You must specify a specific element name.", "You must specify a specific element name.");
            messages.F("The ContactId must be specified when getting Activities.", "The ContactId must be specified when getting Activities.");
            messages.F("To delete, you must specify a positive number for the row count.", "To delete, you must specify a positive number for the row count.");
            messages.F("You must specify an element name.", "You must specify an element name.");
            messages.F("You must specify an element name.", "You must specify an element name");
            messages.F("Unknown HTTP method {0}.", "Unknown HTTP method '{0}'.");
            messages.F("The columns could not be retrieved: {0}", "The columns could not be retrieved: {0}");
            messages.F("The response could not be parsed. {0}", "The response could not be parsed. {0}");
            messages.F("Login failed. Check that the values for the connection properties are correct.", "Login failed. Check that the values for the connection properties are correct.");
            messages.F("The base URL is null or empty.", "The base URL is null or empty.");
            messages.F("The base URL could not be retrieved: {0}", "The base URL could not be retrieved: {0}");
            messages.F("The entry could not be updated: {0}", "The entry could not be updated: {0}");
            messages.F("To update, you must specify a positive number for the row count.", "To update, you must specify a positive number for the row count.");
            messages.F("The entry could not be retrieved: {0}", "The entry could not be retrieved: {0}");
            messages.F("The schema for the table {0} could not be loaded.", "The schema for the table {0} could not be loaded.");
            messages.F("The Or operator is not supported for Eloqua.", "The Or operator is not supported for Eloqua.");
            messages.F("The operator {0} is not supported for filtering.", "The operator {0}  is not supported for filtering.");
            messages.F("A connection could not be established: {0}", "A connection could not be established: {0}");
            messages.F("No operation was specified for executeOperation.", "No operation was specified for executeOperation.");
            messages.F("The following operation is not supported: {0}", "The following operation is not supported: {0}");
            messages.F("The entity {0} is not supported when using Bulk API.", "The entity: {0} is not supported when using Bulk API.");
            messages.F("The column {0} is not supported when using Bulk API.", "The column: {0} is not supported when using Bulk API.");
            messages.F("The keyword '{0}' is not supported.", "The keyword '{0}' is not supported.");
            messages.F("Bulk export failed: {0}", "Bulk export failed: {0}");
            messages.F("The operation '{0}' is not supported in Bulk API.", "The operation '{0}' is not supported in Bulk API.");
            messages.F("Custom object tables could not be retrieved.", "Custom object tables could not be retrieved.");
            messages.F("The current version only supports read-only access to custom objects.", "The current version only supports read-only access to custom objects.");
            messages.F("The selected column count must be less than 100 in Bulk API.", "The selected column count must be less than 100 in Bulk API.");
            messages.F("Failed to parse query: '{0}'", "Query parse failed '{0}'");
            messages.F("OAuth2 failed: '{0}'", "OAuth2 failed: '{0}'");
        }

        /// <summary>
        /// b is returned unchanged unless a equals tU.g and the table holds a non-null entry for b.
        /// A key missing from the table therefore falls back to the text the caller passed.
        /// </summary>
        public string d(string a, string b)
        {
            string text = b;
            if (a.Equals(tU.g))
            {
                string text2 = messages.i(b);
                if (text2 != null)
                {
                    text = text2;
                }
            }
            return text;
        }

        /// <summary>
        /// Callers write "throw IIz.J(...)", so J builds the error object and leaves throwing to
        /// the caller.
        /// </summary>
        public static dM J(string a, string b, params object[] c)
        {
            return tU.r(i, a, b, c);
        }

        /// <summary>
        /// Field initializers run before the constructor body wherever they are written, so this
        /// null is replaced by the filled table.
        /// </summary>
        private XA<string, string> messages = null;

        /// <summary>
        /// A single static instance is passed by J to tU.r for every error.
        /// </summary>
        public static IIz i = new IIz();
    }
}
