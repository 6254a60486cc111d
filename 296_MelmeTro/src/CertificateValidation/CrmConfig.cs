/*
 * Sets up shared CRM configuration once, when CrmConfig is first used: both flags start false, the
 * aggregate name list and provider options are filled, a query-item factory goes to
 * FormatterRegistry, and six AggregateFunction entries go to AggregateRegistry. Each
 * AggregateFunction reads its result from one attribute of the item passed in, naming that
 * attribute either through AttributeParser.l or by lowercasing column.H.
 */
using System;
using MelmeTro;

namespace CertificateValidation
{
    internal class CrmConfig
    {
        public static bool IsLoaded;
        public static bool IsEnabled;
        /// <summary>
        /// The C# runtime runs a static constructor once, before any static member of the class is
        /// first read. The fields declared below have no initializers, so the values set here
        /// stand.
        /// </summary>
        static CrmConfig()
        {
            IsLoaded = false;
            IsEnabled = false;

            EmptyText = "";

            // These are the same six names registered with AggregateRegistry further down.
            AggregateNames = new string[] { "SUM", "AVG", "MIN", "MAX", "COUNT", "COUNT_DISTINCT" };

            // OptionalNames and TypeMap are left null, so any reader of them must allow for null.
            OptionalNames = null;
            TypeMap = null;

            ProviderOptions = new PropertyBag();
            ProviderOptions.U("PseudoColumns=CallerId,FetchXML");
            ProviderOptions.U("UndocumentedProperties=GetLookUpFields");

            FormatterRegistry.H(new DynamicsCrmQueryItemFactory());

            // Every aggregate takes exactly one argument (min 1, max 1) and has resolveName set to
            // true. SUM, AVG, MIN and MAX declare a "double" result, and both COUNT forms declare
            // "int".
            AggregateRegistry.H(new AggregateFunction("SUM", "double", 1, 1, true));
            AggregateRegistry.H(new AggregateFunction("AVG", "double", 1, 1, true));
            AggregateRegistry.H(new AggregateFunction("MIN", "double", 1, 1, true));
            AggregateRegistry.H(new AggregateFunction("MAX", "double", 1, 1, true));
            AggregateRegistry.H(new AggregateFunction("COUNT", "int", 1, 1, true));
            AggregateRegistry.H(new AggregateFunction("COUNT_DISTINCT", "int", 1, 1, true));
        }

        public static string EmptyText;
        public static string[] AggregateNames;
        public static string[] OptionalNames;
        public static NameMap<string, System.Type> TypeMap;
        public static PropertyBag ProviderOptions;
    }

    internal sealed class AggregateFunction : ColumnFunctionBase
    {
        public AggregateFunction(string name, string dataType, int minArgs, int maxArgs, bool resolveName)
            : base(name, dataType, minArgs, maxArgs)
        {
            this.resolveName = resolveName;
        }

        /// <summary>
        /// The result is an attribute value already on the item. With resolveName set,
        /// AttributeParser.l(column) picks the attribute name; otherwise column.H is lowercased and
        /// used. The args and values parameters are not read.
        /// </summary>
        public override string U(RSBItem item, ColumnContext column, string[] args, string[] values)
        {
            string ret;
            if (this.resolveName)
            {
                string attributeName = AttributeParser.l(column);
                ret = item.GetAttr(attributeName);
            }
            else
            {
                ret = item.GetAttr(column.H.ToLower());
            }

            return ret;
        }

        public override bool f()
        {
            bool ret = true;
            return ret;
        }

        /// <summary>
        /// Returns the same flag that chooses the AttributeParser path in U.
        /// </summary>
        public override bool o()
        {
            bool ret = this.resolveName;
            return ret;
        }

        private bool resolveName;
    }

}
