/*
 * Builds and looks up the definitions behind SQL function calls. A static table, filled once by
 * the static constructor, wraps the shared built-in function objects in DelegatedFunction. Each
 * registry instance also keeps its own map of aggregates, explicitly registered functions and
 * handlers resolved on demand. GetFunction builds a fresh CastFunction for CAST; for any other
 * name it first tries to load a custom handler and then checks built-ins before custom entries.
 * FunctionInvocation.Validate reads each definition's argument bounds, and Evaluate receives the
 * values that EvaluateCall splits into a first argument and the rest. ConditionValidator
 * separately walks a condition tree and checks each comparison operator against the compared
 * column's type.
 */
using System;

namespace SqlFunctions
{
    /// <summary>
    /// Resolves SQL function calls to their definitions.
    /// </summary>
    internal class FunctionRegistry : FunctionProviderBase
    {
        #region Fields

        /// <summary>
        /// Per-instance definitions keyed by upper-case name. Entries come from RegisterAggregates,
        /// Register and LoadCustomFunction. GetFunction consults this map only when the key is
        /// absent from builtInFunctions, so a custom entry can never shadow a built-in of the same
        /// name.
        /// </summary>
        private EntryMap<string, FunctionDefinition> customFunctions = new EntryMap<string, FunctionDefinition>();
        /// <summary>
        /// Shared by every registry instance and filled once, by the static constructor. The static
        /// constructor replaces this initial map with a new one before adding any entries.
        /// </summary>
        private static EntryMap<string, FunctionDefinition> builtInFunctions = new EntryMap<string, FunctionDefinition>();
        /// <summary>
        /// The names RegisterAggregates walks. The static constructor sets them; only names with a
        /// matching branch there produce a definition.
        /// </summary>
        private static string[] aggregateNames;
        /// <summary>
        /// Read once from the connection settings in the constructor. While false,
        /// LoadCustomFunction never resolves handlers, so only built-ins and explicitly registered
        /// or aggregate entries are found.
        /// </summary>
        private bool allowCustomFunctions = false;
        /// <summary>
        /// Created lazily on the first custom lookup and then reused for the registry's lifetime.
        /// </summary>
        private RequestContext requestContext;
        public CacheConnection Config;

        /// <summary>
        /// The function objects are static and are created by field initializers, which run before
        /// the static constructor body. Every registry therefore wraps the same instances.
        /// </summary>
        private static AsciiFunction asciiFunction = new AsciiFunction();
        private static CharFunction charFunction = new CharFunction();
        private static CharIndexFunction charIndexFunction = new CharIndexFunction();
        private static LenFunction lenFunction = new LenFunction();
        private static LtrimFunction ltrimFunction = new LtrimFunction();
        private static NcharFunction ncharFunction = new NcharFunction();
        private static RtrimFunction rtrimFunction = new RtrimFunction();
        private static SoundexFunction soundexFunction = new SoundexFunction();
        private static SpaceFunction spaceFunction = new SpaceFunction();
        private static UnicodeFunction unicodeFunction = new UnicodeFunction();
        private static ConcatFunction concatFunction = new ConcatFunction();
        private static PatIndexFunction patIndexFunction = new PatIndexFunction();
        private static StrFunction strFunction = new StrFunction();
        private static QuoteNameFunction quoteNameFunction = new QuoteNameFunction();
        private static StuffFunction stuffFunction = new StuffFunction();
        private static ReplaceFormatter replaceFunction = new ReplaceFormatter();
        private static SubstringFormatter substringFunction = new SubstringFormatter();
        private static FormatFunction formatFunction = new FormatFunction();
        private static ReplicateFunction replicateFunction = new ReplicateFunction();
        private static LeftFunction leftFunction = new LeftFunction();
        private static ReverseFunction reverseFunction = new ReverseFunction();
        private static UpperFunction upperFunction = new UpperFunction();
        private static RightFunction rightFunction = new RightFunction();
        private static LowerFunction lowerFunction = new LowerFunction();
        private static IsNullFunction isNullFunction = new IsNullFunction();
        private static JsonExtractFunction jsonExtractFunction = new JsonExtractFunction();
        private static XmlExtractFunction xmlExtractFunction = new XmlExtractFunction();
        private static CurrentTimestampFunction currentTimestampFunction = new CurrentTimestampFunction();
        private static DateFromPartsFunction dateFromPartsFunction = new DateFromPartsFunction();
        private static DateNameFunction dateNameFunction = new DateNameFunction();
        private static DatePartFunction datePartFunction = new DatePartFunction();
        private static DateTime2FromPartsFunction dateTime2FromPartsFunction = new DateTime2FromPartsFunction();
        private static DateTimeFromPartsFunction dateTimeFromPartsFunction = new DateTimeFromPartsFunction();
        private static EomonthFunction eomonthFunction = new EomonthFunction();

        private static GetDateFunction getDateFunction = new GetDateFunction();
        private static GetUtcDateFunction getUtcDateFunction = new GetUtcDateFunction();
        private static IsDateFunction isDateFunction = new IsDateFunction();
        private static SmallDateTimeFromPartsFunction smallDateTimeFromPartsFunction = new SmallDateTimeFromPartsFunction();
        private static SysDateTimeFunction sysDateTimeFunction = new SysDateTimeFunction();
        private static SysUtcDateTimeFunction sysUtcDateTimeFunction = new SysUtcDateTimeFunction();
        private static TimeFromPartsFunction timeFromPartsFunction = new TimeFromPartsFunction();
        private static YearFunction yearFunction = new YearFunction();
        private static MonthFunction monthFunction = new MonthFunction();
        private static DayFunction dayFunction = new DayFunction();
        private static DateDiffFunction dateDiffFunction = new DateDiffFunction();
        private static DateAddFunction dateAddFunction = new DateAddFunction();
        private static AbsFunction absFunction = new AbsFunction();
        private static AcosFunction acosFunction = new AcosFunction();
        private static AsinFunction asinFunction = new AsinFunction();
        private static AtanFunction atanFunction = new AtanFunction();
        private static Atan2Function atan2Function = new Atan2Function();

        private static CeilingFunction ceilingFunction = new CeilingFunction();
        private static CosFunction cosFunction = new CosFunction();
        private static CotFunction cotFunction = new CotFunction();
        private static DegreesFunction degreesFunction = new DegreesFunction();
        private static ExpFunction expFunction = new ExpFunction();
        private static ExpressionEvaluator exprFunction = new ExpressionEvaluator();
        private static FloorFunction floorFunction = new FloorFunction();
        private static LogFunction logFunction = new LogFunction();
        private static Log10Function log10Function = new Log10Function();
        private static PiFunction piFunction = new PiFunction();
        private static PowerFunction powerFunction = new PowerFunction();
        private static RadiansFunction radiansFunction = new RadiansFunction();
        private static RandFunction randFunction = new RandFunction();
        private static RoundFunction roundFunction = new RoundFunction();
        private static SignFunction signFunction = new SignFunction();
        private static SinFunction sinFunction = new SinFunction();
        private static SqrtFunction sqrtFunction = new SqrtFunction();
        private static SquareFunction squareFunction = new SquareFunction();
        private static TanFunction tanFunction = new TanFunction();
        private static CurrentDateFunction currentDateFunction = new CurrentDateFunction();

        #endregion Fields 

        #region Constructors

        /// <summary>
        /// Custom functions are turned off unless the connection's "allowcustomfunctions" setting
        /// says otherwise; the false passed here is the default when that setting is missing.
        /// </summary>
        public FunctionRegistry(CacheConnection connection)
        {
            Config = connection;
            allowCustomFunctions = connection.GetBoolSetting("allowcustomfunctions", false);
        }

        #endregion Constructors 

        #region Methods

        /// <summary>
        /// Registers the standard aggregate functions for this instance.
        /// </summary>
        public void RegisterAggregates()
        {


            // Each name is matched to its own branch, so the order of aggregateNames does not
            // matter. SUM, AVG, MIN and MAX are declared as double with exactly one argument (max
            // 1, min 1).
            foreach (var item in aggregateNames)
            {
                if (item.Equals("SUM"))
                {
                    this.customFunctions.Ji("SUM", new AggregateFunction("SUM", "double", 1, 1));
                }
                else if (item.Equals("AVG"))
                {
                    this.customFunctions.Ji("AVG", new AggregateFunction("AVG", "double", 1, 1));
                }
                else if (item.Equals("MIN"))
                {
                    this.customFunctions.Ji("MIN", new AggregateFunction("MIN", "double", 1, 1));
                }
                else if (item.Equals("MAX"))
                {
                    this.customFunctions.Ji("MAX", new AggregateFunction("MAX", "double", 1, 1));
                }
                else if (item.Equals("COUNT"))
                {
                    // A min of 0 leaves MinArgs at 0 because the base constructor only stores
                    // positive bounds. COUNT() with no arguments therefore passes
                    // FunctionInvocation.Validate, while SUM() with none is rejected for having
                    // fewer than one argument.
                    this.customFunctions.Ji("COUNT", new AggregateFunction("COUNT", "int", 1, 0));
                }
                else if (item.Equals("TOTAL"))
                {
                    // TOTAL is only made available through this method. The ExtraSchemaNames loop
                    // below has no TOTAL branch.
                    this.customFunctions.Ji("TOTAL", new AggregateFunction("TOTAL", "int", 1, 1));
                }
            }


        }

        /// <summary>
        /// Runs once, before the first use of the type. The function objects from the field
        /// initializers already exist at this point, so each DelegatedFunction built here reads its
        /// metadata from a live instance.
        /// </summary>
        static FunctionRegistry()
        {
            aggregateNames = new string[]
            {
                "SUM",
                "COUNT",
                "AVG",
                "MIN",
                "MAX",
                "TOTAL",
            };
            // Every DelegatedFunction constructor below calls LoadMetadata, so each function's
            // return type and argument bounds are fixed here, once for the whole process.
            builtInFunctions = new EntryMap<string, FunctionDefinition>();

            builtInFunctions.Ji("ASCII", new DelegatedFunction("ASCII", asciiFunction));
            builtInFunctions.Ji("CHAR", new DelegatedFunction("CHAR", charFunction));
            builtInFunctions.Ji("CHARINDEX", new DelegatedFunction("CHARINDEX", charIndexFunction));
            builtInFunctions.Ji("LEN", new DelegatedFunction("LEN", lenFunction));
            builtInFunctions.Ji("LTRIM", new DelegatedFunction("LTRIM", ltrimFunction));
            builtInFunctions.Ji("NCHAR", new DelegatedFunction("NCHAR", ncharFunction));
            builtInFunctions.Ji("RTRIM", new DelegatedFunction("RTRIM", rtrimFunction));
            builtInFunctions.Ji("SOUNDEX", new DelegatedFunction("SOUNDEX", soundexFunction));
            builtInFunctions.Ji("SPACE", new DelegatedFunction("SPACE", spaceFunction));
            builtInFunctions.Ji("UNICODE", new DelegatedFunction("UNICODE", unicodeFunction));
            // CONCATENATE and CONCAT wrap the same concatFunction instance, so both names accept
            // the same arguments and produce the same results.
            builtInFunctions.Ji("CONCATENATE", new DelegatedFunction("CONCATENATE", concatFunction));
            builtInFunctions.Ji("CONCAT", new DelegatedFunction("CONCAT", concatFunction));
            builtInFunctions.Ji("PATINDEX", new DelegatedFunction("PATINDEX", patIndexFunction));
            builtInFunctions.Ji("STR", new DelegatedFunction("STR", strFunction));
            builtInFunctions.Ji("QUOTENAME", new DelegatedFunction("QUOTENAME", quoteNameFunction));
            builtInFunctions.Ji("STUFF", new DelegatedFunction("STUFF", stuffFunction));
            builtInFunctions.Ji("REPLACE", new DelegatedFunction("REPLACE", replaceFunction));
            builtInFunctions.Ji("SUBSTRING", new DelegatedFunction("SUBSTRING", substringFunction));
            builtInFunctions.Ji("FORMAT", new DelegatedFunction("FORMAT", formatFunction));
            builtInFunctions.Ji("REPLICATE", new DelegatedFunction("REPLICATE", replicateFunction));
            builtInFunctions.Ji("LEFT", new DelegatedFunction("LEFT", leftFunction));
            builtInFunctions.Ji("REVERSE", new DelegatedFunction("REVERSE", reverseFunction));
            builtInFunctions.Ji("UPPER", new DelegatedFunction("UPPER", upperFunction));
            builtInFunctions.Ji("RIGHT", new DelegatedFunction("RIGHT", rightFunction));
            builtInFunctions.Ji("LOWER", new DelegatedFunction("LOWER", lowerFunction));
            builtInFunctions.Ji("XML_EXTRACT", new DelegatedFunction("XML_EXTRACT", xmlExtractFunction));
            builtInFunctions.Ji("JSON_EXTRACT", new DelegatedFunction("JSON_EXTRACT", jsonExtractFunction));
            builtInFunctions.Ji("ISNULL", new DelegatedFunction("ISNULL", isNullFunction));
            builtInFunctions.Ji("CURRENT_TIMESTAMP", new DelegatedFunction("CURRENT_TIMESTAMP", currentTimestampFunction));
            builtInFunctions.Ji("DATEFROMPARTS", new DelegatedFunction("DATEFROMPARTS", dateFromPartsFunction));
            builtInFunctions.Ji("DATENAME", new DelegatedFunction("DATENAME", dateNameFunction));
            builtInFunctions.Ji("DATEPART", new DelegatedFunction("DATEPART", datePartFunction));
            builtInFunctions.Ji("DATETIME2FROMPARTS", new DelegatedFunction("DATETIME2FROMPARTS", dateTime2FromPartsFunction));
            builtInFunctions.Ji("DATETIMEFROMPARTS", new DelegatedFunction("DATETIMEFROMPARTS", dateTimeFromPartsFunction));
            builtInFunctions.Ji("EOMONTH", new DelegatedFunction("EOMONTH", eomonthFunction));
            builtInFunctions.Ji("GETDATE", new DelegatedFunction("GETDATE", getDateFunction));
            builtInFunctions.Ji("GETUTCDATE", new DelegatedFunction("GETUTCDATE", getUtcDateFunction));
            builtInFunctions.Ji("ISDATE", new DelegatedFunction("ISDATE", isDateFunction));
            builtInFunctions.Ji("SMALLDATETIMEFROMPARTS", new DelegatedFunction("SMALLDATETIMEFROMPARTS", smallDateTimeFromPartsFunction));
            builtInFunctions.Ji("SYSDATETIME", new DelegatedFunction("SYSDATETIME", sysDateTimeFunction));
            builtInFunctions.Ji("SYSUTCDATETIME", new DelegatedFunction("SYSUTCDATETIME", sysUtcDateTimeFunction));
            builtInFunctions.Ji("TIMEFROMPARTS", new DelegatedFunction("TIMEFROMPARTS", timeFromPartsFunction));
            builtInFunctions.Ji("YEAR", new DelegatedFunction("YEAR", yearFunction));
            builtInFunctions.Ji("MONTH", new DelegatedFunction("MONTH", monthFunction));
            builtInFunctions.Ji("DAY", new DelegatedFunction("DAY", dayFunction));
            builtInFunctions.Ji("DATEDIFF", new DelegatedFunction("DATEDIFF", dateDiffFunction));
            builtInFunctions.Ji("DATEADD", new DelegatedFunction("DATEADD", dateAddFunction));
            builtInFunctions.Ji("ABS", new DelegatedFunction("ABS", absFunction));
            builtInFunctions.Ji("ACOS", new DelegatedFunction("ACOS", acosFunction));
            builtInFunctions.Ji("ASIN", new DelegatedFunction("ASIN", asinFunction));
            builtInFunctions.Ji("ATAN", new DelegatedFunction("ATAN", atanFunction));
            builtInFunctions.Ji("ATN2", new DelegatedFunction("ATN2", atan2Function));
            builtInFunctions.Ji("CEILING", new DelegatedFunction("CEILING", ceilingFunction));
            builtInFunctions.Ji("COS", new DelegatedFunction("COS", cosFunction));
            builtInFunctions.Ji("COT", new DelegatedFunction("COT", cotFunction));
            builtInFunctions.Ji("DEGREES", new DelegatedFunction("DEGREES", degreesFunction));
            builtInFunctions.Ji("EXP", new DelegatedFunction("EXP", expFunction));
            // EXPR is the one name that FunctionInvocation.EvaluateCall treats specially. Whenever
            // it has values, all of them go in the extra-arguments array and the first-argument
            // array is null.
            builtInFunctions.Ji("EXPR", new DelegatedFunction("EXPR", exprFunction));
            builtInFunctions.Ji("FLOOR", new DelegatedFunction("FLOOR", floorFunction));
            builtInFunctions.Ji("LOG", new DelegatedFunction("LOG", logFunction));
            builtInFunctions.Ji("LOG10", new DelegatedFunction("LOG10", log10Function));
            builtInFunctions.Ji("PI", new DelegatedFunction("PI", piFunction));
            builtInFunctions.Ji("POWER", new DelegatedFunction("POWER", powerFunction));
            builtInFunctions.Ji("RADIANS", new DelegatedFunction("RADIANS", radiansFunction));
            builtInFunctions.Ji("RAND", new DelegatedFunction("RAND", randFunction));
            builtInFunctions.Ji("ROUND", new DelegatedFunction("ROUND", roundFunction));
            builtInFunctions.Ji("SIGN", new DelegatedFunction("SIGN", signFunction));
            builtInFunctions.Ji("SIN", new DelegatedFunction("SIN", sinFunction));
            builtInFunctions.Ji("SQRT", new DelegatedFunction("SQRT", sqrtFunction));
            builtInFunctions.Ji("SQUARE", new DelegatedFunction("SQUARE", squareFunction));
            builtInFunctions.Ji("TAN", new DelegatedFunction("TAN", tanFunction));

            builtInFunctions.Ji("CURRENT_DATE", new DelegatedFunction("CURRENT_DATE", currentDateFunction));

            // Aggregates named in ExtraSchemaNames become built-ins. Because GetFunction checks
            // builtInFunctions first, such an entry wins over the per-instance copy that
            // RegisterAggregates adds under the same key.
            if (ConnectorSetup.ExtraSchemaNames != null)
            {
                for (int index = 0; index < ConnectorSetup.ExtraSchemaNames.Length; index++)
                {
                    // Upper-casing makes the match case-insensitive. For example, "sum" and "Sum"
                    // both reach the SUM branch, and names with no branch are skipped silently.
                    string name = ConnectorSetup.ExtraSchemaNames[index].ToUpper();
                    if (name.Equals("SUM"))
                    {
                        builtInFunctions.Ji("SUM", new AggregateFunction("SUM", "double", 1, 1));
                    }
                    else if (name.Equals("AVG"))
                    {
                        builtInFunctions.Ji("AVG", new AggregateFunction("AVG", "double", 1, 1));
                    }
                    else if (name.Equals("MIN"))
                    {
                        builtInFunctions.Ji("MIN", new AggregateFunction("MIN", "double", 1, 1));
                    }
                    else if (name.Equals("MAX"))
                    {
                        builtInFunctions.Ji("MAX", new AggregateFunction("MAX", "double", 1, 1));
                    }
                    else if (name.Equals("COUNT"))
                    {
                        builtInFunctions.Ji("COUNT", new AggregateFunction("COUNT", "int", 1, 0));
                    }
                    else if (name.Equals("COUNT_DISTINCT"))
                    {
                        // COUNT_DISTINCT exists only through this list. Unlike COUNT, it is built
                        // with min 1, so it requires exactly one argument.
                        builtInFunctions.Ji("COUNT_DISTINCT",
                              new AggregateFunction("COUNT_DISTINCT", "int", 1, 1));
                    }
                }
            }
        }

        /// <summary>
        /// Registers a function.
        /// </summary>
        /// <param name="name">
        /// The function name.
        /// </param>
        /// <param name="function">
        /// The function object.
        /// </param>
        public void Register(string name, FunctionDefinition function)
        {
            // The name is upper-cased because GetFunction and LoadCustomFunction upper-case the
            // called name before looking it up. A name registered in any case is therefore found.
            // If the name matches a built-in, the built-in is still returned instead.
            this.customFunctions.Ji(name.ToUpper(), function);
        }

        /// <summary>
        /// Returns whether the called function is an aggregate.
        /// </summary>
        /// <param name="call">
        /// The function call.
        /// </param>
        public bool IsAggregateCall(SqlFunction2 call)
        {
            // The lookup may load a custom handler as a side effect, through LoadCustomFunction
            // inside GetFunction.
            FunctionDefinition definition = GetFunction(call);
            if (definition == null)
            {
                // An unknown name becomes an exception here, instead of a null result.
                throw CacheErrors.l("mirorel:function", "Unknown function: {0}", new object[] { call.l });
            }
            // Only AggregateFunction overrides IsAggregate to return true; every other definition
            // in this file inherits false.
            return definition.IsAggregate();
        }

        /// <summary>
        /// Returns the function definition that corresponds to the specified
        /// call expression.
        /// </summary>
        /// <param name="call">
        /// The function call expression to evaluate.
        /// </param>
        /// <returns>
        /// The function that corresponds to the specified call expression,
        /// or null if it is unknown.
        /// </returns>
        public FunctionDefinition GetFunction(SqlFunction2 call)
        {
            // CAST is matched in any case and bypasses both maps. A new CastFunction is built for
            // each call because its type, precision and scale come from that call's own tokens.
            if (call.l.ToUpper().Equals("CAST"))
            {

                // Argument 0 is the value being cast. Arguments 1 to 3 must be SqlToken instances
                // holding the type name, the precision and the scale, or the casts throw.
                CastFunction cast = new CastFunction();
                cast.DataType = ((SqlToken)call.Arguments.GetItem(1)).Text;
                // Int32.Parse throws a FormatException when the token text is not an integer, for
                // example an empty precision. These reads happen inside the call to GetFunction
                // that FunctionInvocation.Create makes, which comes before Validate checks the
                // argument count.
                cast.Precision = Int32.Parse(((SqlToken)(call.Arguments.GetItem(2))).Text);
                cast.Scale = Int32.Parse(((SqlToken)(call.Arguments.GetItem(3))).Text);

                // The type name is normalised to lower case and then reduced to one of eight
                // canonical names. The branch order matters: "timestamp" is caught by the date
                // branch before the exact "time" test is reached.
                string typeName = cast.DataType.ToLower();
                if (typeName.Equals("varchar") || typeName.Equals("string"))
                {
                    cast.DataType = "string";
                }
                else if (typeName.StartsWith("int"))
                {
                    // Any prefix of "int" matches here. For example, "INTEGER" lowers to
                    // "integer", starts with "int" and becomes "int"; "int32" and "int64" also
                    // become "int".
                    cast.DataType = "int";
                }
                else if (typeName.Equals("long"))
                {
                    cast.DataType = "long";
                }
                else if (typeName.Equals("double"))
                {
                    cast.DataType = "double";
                }
                else if (typeName.Equals("decimal"))
                {
                    cast.DataType = "decimal";
                }
                else if (typeName.Equals("bool") || typeName.Equals("boolean"))
                {
                    cast.DataType = "boolean";
                }
                else if (typeName.StartsWith("date") || typeName.Equals("timestamp"))
                {
                    // "date", "datetime" and "datetime2" all start with "date", so each of them
                    // maps to "datetime", as does the exact name "timestamp".
                    cast.DataType = "datetime";
                }
                else if (typeName.Equals("time"))
                {
                    cast.DataType = "time";
                }
                else
                {
                    // Any other type name is rejected while the function is being looked up, so
                    // the call never reaches evaluation.
                    throw CacheErrors.l("sql:function", "Unknown datatype: {0}.", new object[] { cast.DataType });
                }

                return cast;
            }
            // This must run before the lookup below, so that a handler resolved for the first time
            // is already in customFunctions when it is checked.
            LoadCustomFunction(call.l);

            // Built-ins are checked first, so a custom or aggregate entry with the same upper-case
            // key is never returned while a built-in exists.
            string key = call.l.ToUpper();
            if (builtInFunctions.ContainsKey(key))
            {
                return builtInFunctions.JY(key);
            }
            else if (this.customFunctions.ContainsKey(key))
            {
                return this.customFunctions.JY(key);
            }

            // A null result is what makes FunctionInvocation.Validate and IsAggregateCall raise
            // their "Unknown function" errors.
            return null;
        }

        /// <summary>
        /// Returns whether the called function is deterministic.
        /// </summary>
        /// <param name="call">
        /// The function call.
        /// </param>
        public bool IsDeterministic(SqlFunction2 call)
        {
            FunctionDefinition definition = GetFunction(call);
            // Every definition class in this file leaves Deterministic false. DelegatedFunction
            // and AggregateFunction never set it, and CastFunction uses the four-argument
            // constructor, which passes false.
            return definition.Deterministic;
        }

        /// <summary>
        /// Returns a string representation of the given function.
        /// </summary>
        /// <param name="call">
        /// The function call.
        /// </param>
        /// <returns>
        /// A string representation of the function call.
        /// </returns>
        public string Translate(SqlFunction2 call)
        {
            // Create validates the call and throws on an unknown name or a bad argument count, so
            // those failures surface from here as exceptions. The empty source name and null
            // column list mean no internal-name mapping of columns takes place.
            FunctionInvocation invocation = FunctionInvocation.Create(call, this, "", null);
            if (invocation != null)
            {
                // Passing no row means every column reference evaluates to null. Only literal
                // tokens and nested calls contribute real values to the rendered result.
                return invocation.Render(null);
            }
            return null;
        }

        /// <summary>
        /// Registers a custom function of the given name when custom functions
        /// are allowed and it is not yet known.
        /// </summary>
        /// <param name="name">
        /// The function name.
        /// </param>
        private void LoadCustomFunction(string name)
        {
            // The key is upper-cased for the map, but ResolveHandler below receives the name
            // exactly as it was written in the call.
            string key = name.ToUpper();
            IFunction function = null;
            if (builtInFunctions.ContainsKey(key))
            {
                // Built-in names are never resolved as custom handlers.
                return;
            }
            else if (allowCustomFunctions && !this.customFunctions.ContainsKey(key))
            {

                try
                {
                    // The context is created only on first need and is cached in the field, so
                    // later lookups on this registry reuse it.
                    if (requestContext == null)
                    {
                        requestContext = ((ScriptCaller)(new DataConnection((string)null, (string)null)).context).GetContext();
                    }
                    function = requestContext.ResolveHandler(name);
                    // When no handler is found, nothing is stored. A later call with the same name
                    // will therefore try to resolve it again.
                    if (function != null)
                    {
                        // The handler is wrapped like a built-in, so its argument bounds and
                        // return type come from DelegatedFunction.LoadMetadata.
                        this.customFunctions.Ji(key, new DelegatedFunction(key, function));
                    }
                }
                catch (Exception)
                {
                }
            }


        }

        #endregion Methods 
    }

    /// <summary>
    /// Base class of the SQL functions.
    /// </summary>
    internal abstract class FunctionDefinition
    {
        #region Fields

        /// <summary>
        /// Name is used by FunctionInvocation.EvaluateCall to detect "EXPR".
        /// </summary>
        public string Name;

        public string DataType;

        /// <summary>
        /// MaxArgs and MinArgs are the inclusive bounds FunctionInvocation.Validate enforces on the
        /// call's argument count. Both stay 0 unless a constructor or LoadMetadata sets them.
        /// </summary>
        public int MaxArgs;

        public int MinArgs;

        public bool Deterministic = false;

        #endregion Fields 

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="FunctionDefinition"/> class
        /// with the specified name.
        /// </summary>
        /// <param name="name">
        /// The function name.
        /// </param>
        protected internal FunctionDefinition(string name)
        {
            this.Name = name;
        }
        /// <summary>
        /// Shorthand that passes deterministic as false. AggregateFunction, ScopeIdentityFunction
        /// and CastFunction are all built through it.
        /// </summary>
        protected internal FunctionDefinition(string name, string dataType, int maxArgs, int minArgs)
          : this(name, dataType, maxArgs, minArgs, false) { }

        protected internal FunctionDefinition(string name, string dataType, int maxArgs, int minArgs, bool deterministic)
        {
            this.Name = name;
            this.DataType = dataType;
            // Only positive bounds are stored; zero or negative values leave the field at 0. For
            // example, COUNT's (1, 0) gives MaxArgs 1 and MinArgs 0, and SCOPE_IDENTITY's (0, 0)
            // leaves both at 0, so any argument makes it fail Validate.
            if (maxArgs > 0)
            {
                this.MaxArgs = maxArgs;
            }
            if (minArgs > 0)
            {
                this.MinArgs = minArgs;
            }
            this.Deterministic = deterministic;
        }

        #endregion Constructors 

        #region Methods

        /// <summary>
        /// arguments is null when EvaluateCall has no values or when the function is EXPR.
        /// Otherwise it holds the first value, and extraArguments holds the remaining values in
        /// order.
        /// </summary>
        public abstract string Evaluate(ColumnInfo2 row, SqlFunction2 call,
                                 string[] arguments, string[] extraArguments);

        public virtual bool IsAggregate()
        {
            return false;
        }

        public virtual bool IsGrouping()
        {
            return false;
        }

        #endregion Methods 
    }

    /// <summary>
    /// A function that delegates its evaluation to a function object.
    /// </summary>
    internal sealed class DelegatedFunction : FunctionDefinition
    {
        #region Fields

        /// <summary>
        /// The function object every evaluation is forwarded to. LoadMetadata also reads it to
        /// derive the type and the argument bounds.
        /// </summary>
        protected internal IFunction Target;

        #endregion Fields 

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="DelegatedFunction"/> class with
        /// the specified name.
        /// </summary>
        /// <param name="name">
        /// The function name.
        /// </param>
        /// <param name="target">
        /// The function object.
        /// </param>
        public DelegatedFunction(string name, IFunction target) : base(name)
        {
            this.Target = target;
            base.Name = name;
            // LoadMetadata reads Target, so Target has to be assigned before this call.
            this.LoadMetadata();
        }

        #endregion Constructors 

        #region Methods

        /// <summary>
        /// Evaluates the specified arguments using the current user defined
        /// function.
        /// </summary>
        /// <param name="row">
        /// </param>
        /// <param name="call">
        /// </param>
        /// <param name="arguments">
        /// The arguments to evaluate.
        /// </param>
        /// <param name="extraArguments">
        /// </param>
        /// <returns>
        /// The result of evaluating the specified arguments using the current
        /// user defined function.
        /// </returns>
        public override string Evaluate(ColumnInfo2 row, SqlFunction2 call,
                                 string[] arguments, string[] extraArguments)
        {
            // Both arrays are passed straight to the target unchanged, including a null first
            // array.
            return this.Target.p(arguments, extraArguments);
        }

        /// <summary>
        /// Reads the return type and the argument counts from the function's description.
        /// </summary>
        private void LoadMetadata()
        {
            // The descriptor is built from the target's type name and loaded with the description
            // the target supplies. Its inputs and outputs then drive the settings below.
            OperationDescriptor descriptor = new OperationDescriptor(CoreHelpers.GetTypeName(this.Target));
            descriptor.Load(Target.lb());
            // String is the fallback type. It is replaced only by a non-empty Domain on the first
            // output.
            this.DataType = "string";
            ObjectList outputs = descriptor.GetOutputs();
            if (outputs.ItemCount() > 0)
            {
                RequestOptions output = (RequestOptions)outputs.GetItem(0);
                if (output.Domain != null && output.Domain.Length > 0)
                {
                    this.DataType = output.Domain;
                }
            }
            ObjectList inputs = descriptor.GetInputs();
            // Every declared input counts toward MaxArgs, but only inputs with IncludeHeaders set
            // count toward MinArgs.
            this.MaxArgs = inputs.ItemCount();
            this.MinArgs = 0;
            bool variadic = false;
            for (int index = 0;
                 index < inputs.ItemCount();
                 index++)
            {
                RequestOptions input = (RequestOptions)inputs.GetItem(index);
                if (input.IncludeHeaders)
                {
                    this.MinArgs++;
                }
                // A single input with the "*" prefix makes the whole function variadic.
                if (input.Prefix.Equals("*"))
                {
                    variadic = true;
                }
            }
            // Formatter targets take one more argument than their declared inputs; the
            // single-value kind also requires it. For example, 2 inputs, one of them with
            // IncludeHeaders, on a SingleValueFormatterBase give MaxArgs 3 and MinArgs 2.
            if (this.Target is RequiredValueFormatterBase)
            {
                this.MaxArgs++;
            }
            else if (this.Target is SingleValueFormatterBase)
            {
                this.MaxArgs++;
                this.MinArgs++;
            }
            // This runs after the formatter adjustments, so a variadic function always ends up
            // with MaxArgs 255, whatever they added. MinArgs keeps its computed value.
            if (variadic)
            {
                this.MaxArgs = 255;
            }
        }

        #endregion Methods 
    }

    /// <summary>
    /// An aggregate function.
    /// </summary>
    internal sealed class AggregateFunction : FunctionDefinition
    {
        #region Constructors

        /// <summary>
        /// The bounds go through the base constructor, so a min of 0 is kept as 0, as COUNT relies
        /// on.
        /// </summary>
        public AggregateFunction(string name, string dataType, int maxArgs, int minArgs) : base(name, dataType, maxArgs, minArgs)
        {

        }

        #endregion Constructors 

        #region Methods

        public override string Evaluate(ColumnInfo2 row, SqlFunction2 call,
                                 string[] arguments, string[] extraArguments)
        {
            string value = "";
            // A value already present in the row under call.J is preferred. Failing that, the
            // first evaluated argument is used, and an empty string is returned when neither
            // source yields a value.
            if (call.J != null && row.lZ(call.J) != null)
            {
                value = row.lZ(call.J);
            }
            else if (arguments != null && arguments.Length > 0)
            {
                value = arguments[0];
            }
            return value;
        }

        /// <summary>
        /// IsAggregateCall relies on this override.
        /// </summary>
        public override bool IsAggregate()
        {
            return true;
        }

        public override bool IsGrouping()
        {
            return true;
        }

        #endregion Methods 
    }

    /// <summary>
    /// Returns the key value of the last result set.
    /// </summary>
    internal sealed class ScopeIdentityFunction : FunctionDefinition
    {
        #region Fields

        private CacheConnection connection;

        #endregion Fields 

        #region Constructors

        /// <summary>
        /// Bounds of (0, 0) leave MaxArgs and MinArgs at 0, so FunctionInvocation.Validate accepts
        /// this function only when it has no arguments. Row and arguments are ignored when it is
        /// evaluated.
        /// </summary>
        public ScopeIdentityFunction(CacheConnection connection) : base("SCOPE_IDENTITY", "String", 0, 0)
        {
            this.connection = connection;
        }

        #endregion Constructors 

        #region Methods

        public override string Evaluate(ColumnInfo2 row,
                                 SqlFunction2 call, string[] arguments,
                                 string[] extraArguments)
        {
            string queryName = this.connection.LastQueryName;
            // Without a name for the last query, there is no column metadata to search, so null is
            // returned.
            if (queryName == null || queryName.Length <= 0)
            {
                return null;
            }
            try
            {
                // The columns of the last query, requested with mode 0, are scanned for key
                // columns in their listed order.
                ItemList<ColumnInfo2> columns = this.connection.GetColumnsByMode(queryName, 0);

                EntryEnumerator<ColumnInfo2> enumerator = columns.JX();
                try
                {
                    while (enumerator.MoveNext())
                    {
                        ColumnInfo2 column = enumerator.get_Current();
                        // Only the IsKey property of each column is consulted.
                        bool isKey = BoolParser.@in(column.lZ("IsKey"));
                        if (isKey)
                        {
                            string keyName = column.lZ("ColumnName");

                            ItemList<ColumnInfo2> results = this.connection.GetLastResultSet();
                            // The first key column with a non-empty last result set decides the
                            // result: the value under that column's name in the first row. If the
                            // result set is null or empty, scanning moves on to the next key
                            // column.
                            if (results != null && results.Jn() > 0)
                            {
                                return results.JY(0).lZ(keyName);
                            }
                        }
                    }
                }
                finally
                {
                    // Runs on every exit, including the early return above, so the enumerator is
                    // always disposed.
                    if (enumerator != null) ((IDisposable)enumerator).Dispose();
                }
            }
            catch (Exception)
            {
                // The rethrow keeps the original exception and stack trace, so failures from the
                // connection reach the caller unchanged.
                throw;
            }
            // Reached when no key column exists or no result row is available.
            return null;
        }

        #endregion Methods 
    }

    /// <summary>
    /// The CAST function.
    /// </summary>
    internal sealed class CastFunction : FunctionDefinition
    {
        /// <summary>
        /// Precision and Scale are filled by GetFunction from argument tokens 2 and 3.
        /// </summary>
        public int Precision;

        public int Scale;

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="CastFunction"/> class.
        /// </summary>
        public CastFunction() : base("CAST", "string", 255, 3)
        {
        }

        #endregion Constructors 

        #region Methods

        /// <summary>
        /// Return the first argument as is.
        /// </summary>
        /// <param name="row">
        /// </param>
        /// <param name="call">
        /// </param>
        /// <param name="arguments">
        /// The arguments.
        /// </param>
        /// <param name="extraArguments">
        /// </param>
        /// <returns>
        /// The first argument.
        /// </returns>
        public override string Evaluate(ColumnInfo2 row, SqlFunction2 call,
                                 string[] arguments, string[] extraArguments)
        {
            // With arguments 0 to 3 present, EvaluateCall puts only the value of argument 0 into
            // this array. The tokens for type, precision and scale arrive in extraArguments, and
            // the value is returned as it is.
            if (arguments == null || arguments.Length < 1)
            {
                return null;
            }
            return arguments[0];
        }

        #endregion Methods 
    }

    /// <summary>
    /// Checks the conditions of a query.
    /// </summary>
    internal abstract class ConditionValidator
    {
        #region Constructors

        protected internal ConditionValidator()
        {
        }

        #endregion Constructors 

        #region Methods

        /// <summary>
        /// Implemented by subclasses; ValidateCondition does not call either abstract member.
        /// </summary>
        public abstract ItemList<string> GetColumnNames();

        public abstract string FormatValue(string name, QueryState state);

        /// <summary>
        /// Checks that the operators used in the condition suit the data
        /// types of the compared columns.
        /// </summary>
        /// <param name="condition">
        /// </param>
        /// <param name="state">
        /// </param>
        public virtual void ValidateCondition(SqlCondition condition, QueryState state)
        {
            // A null subtree is accepted silently, which also ends the recursion on a logical node
            // whose side is missing.
            if (condition == null)
            {
                return;
            }

            if (condition is LogicalCondition)
            {
                LogicalCondition logical = (LogicalCondition)condition;
                // Both sides are always checked, left before right, so the first offending
                // comparison found in that order raises the error.
                this.ValidateCondition(logical.Left, state);
                this.ValidateCondition(logical.Right, state);
            }
            else if (condition is ComparisonCondition)
            {
                ItemList<ColumnInfo2> columns = state.matchedRows;
                // When there is no column metadata, there is nothing to compare against and the
                // comparison passes.
                if (columns == null)
                {
                    return;
                }
                ComparisonCondition comparison = (ComparisonCondition)condition;
                // Only the left token is treated as the column name; the right side is not
                // examined.
                string columnName = comparison.LeftToken.Text;
                string op = comparison.Operator;
                // This default is kept when no column name matches, and it is the value the first
                // Jc test compares against.
                string dataType = "string";

                EntryEnumerator<ColumnInfo2> enumerator = columns.JX();
                try
                {
                    while (enumerator.MoveNext())
                    {
                        ColumnInfo2 column = enumerator.get_Current();
                        // Columns are matched by name without regard to case, and the first match
                        // wins. Its SystemDataType is lower-cased before being compared.
                        if (column.lZ("ColumnName") != null &&
                                  ConversionHelper.EqualsIgnoreCase(column.lZ("ColumnName"), columnName))
                        {
                            dataType = column.lZ("SystemDataType").ToLower();
                            break;
                        }
                    }
                }
                finally
                {
                    if (enumerator != null) ((IDisposable)enumerator).Dispose();
                }
                // String-typed comparisons may only use "=" or "LIKE". Any other operator, such as
                // ">", throws.
                if (StringUtil.Jc(dataType, "string"))
                {
                    if (!StringUtil.Jc(op, "=") && !StringUtil.Jc(op, "LIKE"))
                    {
                        throw CacheErrors.l("mirorel:query",
                              "The operator '{0}' cannot be used on string columns. Column: [{1}].",
                              new object[] { op, columnName });
                    }
                }
                else
                {
                    // Numeric, date and time types, with or without the "xs:" prefix, may use only
                    // the six ordering and equality operators. LIKE on an int column throws, for
                    // example, and a type in neither list, such as boolean, passes with any
                    // operator.
                    if (StringUtil.Jc(dataType, "int") || StringUtil.Jc(dataType, "xs:int")
                          ||
                          StringUtil.Jc(dataType, "integer") || StringUtil.Jc(dataType, "xs:integer")
                          ||
                          StringUtil.Jc(dataType, "int32")
                          ||
                          StringUtil.Jc(dataType, "long") || StringUtil.Jc(dataType, "xs:long")
                          ||
                          StringUtil.Jc(dataType, "decimal") || StringUtil.Jc(dataType, "xs:decimal")
                          ||
                          StringUtil.Jc(dataType, "double") || StringUtil.Jc(dataType, "xs:double")
                          ||
                          StringUtil.Jc(dataType, "time") || StringUtil.Jc(dataType, "xs:time")
                          ||
                          StringUtil.Jc(dataType, "datetime") || StringUtil.Jc(dataType, "xs:datetime")
                          ||
                          StringUtil.Jc(dataType, "date") || StringUtil.Jc(dataType, "xs:date"))
                    {
                        if (!StringUtil.Jc(op, "=") && !StringUtil.Jc(op, ">")
                              && !StringUtil.Jc(op, "<") && !StringUtil.Jc(op, ">=")
                              && !StringUtil.Jc(op, "<=") && !StringUtil.Jc(op, "!="))
                        {
                            throw CacheErrors.l("mirorel:query",
                                  "The operator '{0}' cannot be used on string columns. Column: [{1}].",
                                  new object[] { op, columnName });
                        }
                    }
                }
            }
        }

        #endregion Methods 
    }
}
