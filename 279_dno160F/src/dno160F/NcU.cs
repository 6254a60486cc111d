/*
 * Executes statements against a SOAP web service. It prepares the shared request context, sends
 * operations with cookie handling and a session-timeout retry, and converts between relational
 * rows and record XML. E must run first, because it stores the context (R), its parameters (bda)
 * and the connection (bdb) that the later calls read. Outbound, v (with HB, t, l and
 * BuildElementXml) or the column-driven O turns record values into platformMsgs:record fragments,
 * and S sends them in batches and writes per-record outcomes into the LastResultInfo or Info cache
 * tables. Inbound, the aggregate-driven O parses aggregate XML with eBt and spreads it into column
 * values or model-shaped XML, guided by model elements resolved through M and h. The list C is
 * cleared before each send and read back afterwards by S, T and g.
 */
using System;
using System.Data.Common;
using EvdeFen.Sql;
using System.Collections.Generic;

namespace dno160F
{
	/// <summary>
	/// Provides the logic for executing statements.
	/// </summary>
	internal class NcU
	{

  #region Constructors

		public NcU()
		{
		}

  #endregion

  #region Fields

		/// <summary>
		/// Static, so one instance serves every NcU. SendWithRetry asks it for the cookies of each
		/// attempt through s.v, passes those cookies to s.W when a session times out, and hands
		/// them to s.t when the attempt ends.
		/// </summary>
		protected internal static Npy s = new Npy();
		/// <summary>
		/// S and g read its entries after a send, and S, T and g clear it. Its contents therefore
		/// only live between one send and the code that consumes that send's output.
		/// </summary>
		protected internal NDL<NhS> C = new NDL<NhS>();
		/// <summary>
		/// Context stored by E. It is passed to every send and to gh.j for column lookups, and
		/// R.me() creates the rows written to cache tables.
		/// </summary>
		protected internal NNv R = null;
		/// <summary>
		/// Parameters taken from the context in E. They carry per-call entries that the sends read,
		/// such as "record" (written by S), "query:table" (set by T) and "pusherrors".
		/// </summary>
		protected internal NhS bda = null;
		/// <summary>
		/// Connection read from the context's "connection" entry in E. Connection properties such
		/// as the API version, retry count, batch size and async mode come from it, and so does the
		/// cache returned by bdb.b(), so every method that touches bdb requires E to have run.
		/// </summary>
		protected internal DX bdb = null;
		/// <summary>
		/// Query parser cast from the context's "query" entry in E.
		/// </summary>
		protected internal EvdeFen.Sql.SqlParser F = null;
		/// <summary>
		/// Retry limit for session timeouts. The default of 2 stays unless E replaces it from the
		/// connection, and with a limit of 2 a timed-out request is sent at most three times
		/// (attempts 0, 1 and 2).
		/// </summary>
		protected internal int A = 2;
		/// <summary>
		/// Cached result of E(). Null means the suffix has not been computed yet, and once set it
		/// is not recomputed for this instance.
		/// </summary>
		protected internal string B = null;

  #endregion

  #region Execute

		/// <summary>
		/// Must be called before the other instance methods. It stores the context, its parameters
		/// and the connection in fields and passes the parameters through hy.a and hy.C. It then
		/// lets NcA.s see all three, reads the retry limit, and finally calls b with the same
		/// context.
		/// </summary>
		protected internal void E(NNv context)
		{
			R = context;
			bda = context.me();
			hy.a(context.mi(), bda, false);
			hy.C(bda, Nvw.R, Nvw.F);

			// Get the extended query information from the context
			bdb = (DX)context.me("connection");
			this.F = (EvdeFen.Sql.SqlParser)context.me("query");

			NcA.s(context, bda, bdb);

			// Number of retries after a session timeout
			bool retriesNotSet = hy.ua(bdb.GetConnectionProperty(Nvw.m));

			// A keeps its default unless hy.ua returns false for the Nvw.m property. In that case
			// bdb.E(Nvw.m, A) supplies the value, receiving the current A as its second argument.
			if (!(retriesNotSet))
			{
				this.A = bdb.E(Nvw.m, this.A);
			}

			b(context);
		}

		/// <summary>
		/// Static, so it can run with nothing but a context. It reads the connection from the
		/// context and, only when NvL.E returns null for that connection's API version and Nvw.kF
		/// option, sends an Nvc operation through the context's eO call. Nvc is the type f returns
		/// for its ListSimpleTypeValues entry, and the parameters carry type SearchDate for that
		/// call.
		/// </summary>
		protected internal static void b(NNv context)
		{
			DX connection = (DX)context.me("connection");

			// Only do this when the schema has not been loaded yet
			if (NvL.E(I(connection), connection.r(Nvw.kF, false)) == null) {

				NhS parameters = context.me();
				// The parameters get the same hy.C and NcA.s treatment as in E before anything is
				// sent.
				hy.C(parameters, Nvw.R, Nvw.F);
				NcA.s(context, parameters, connection);

				// The "type" entry exists only around the eO call; mL("type") is called on the
				// same parameters object straight after it.
				parameters.cF("type", "SearchDate");
				((NNw)(object)context).eO(new Nvc(), parameters);
				parameters.mL("type");
			}
		}
		/// <summary>
		/// Passes message, together with the value 2, to eg.b(logName).j, and does nothing when
		/// hy.ua(logName) is true.
		/// </summary>
		public void HV(NNv context, string message, string logName)
		{
			bool noLog = hy.ua(logName);

			if (!(noLog))
			{
				eg.b(logName).j(2, message);
			}
		}

		/// <summary>
		/// Entry point for a send with retry; the first attempt is numbered 0, and that number is
		/// what gets compared against the limit A.
		/// </summary>
		protected internal void Q(t operation, NNv context, NhS parameters, Ae output)
		{
			SendWithRetry(operation, context, parameters, output, 0);
		}
		/// <summary>
		/// Sends the operation once and, on a session timeout, calls itself with attempt + 1. Each
		/// attempt fetches its own cookies, stores them under "cookies" in the parameters, and
		/// calls S on the context with the context's own parameters as the last argument.
		/// Exceptions that are not eS pass straight out after the finally block.
		/// </summary>
		private void SendWithRetry(t operation, NNv context, NhS parameters, Ae output, int attempt)
		{

			// Get the cookies to use for this query
			string cookies = "";
			// cookies starts as "" so that the catch and finally blocks have a value even when s.v
			// itself throws.
			try
			{

				cookies = s.v(context, parameters);
				parameters.cF("cookies", cookies);

				((NNw)(object)context).S(operation, parameters, output, context.me());
			}
			catch (eS ex)
			{

				string error = hy.Fu(ex);
				// The error is rethrown when the string hy.Fu returns lacks SESSION_TIMED_OUT,
				// when the retries are used up, or when hy.ua(cookies) holds. Example with A = 2:
				// attempt 0 times out and retries as 1, and attempt 1 retries as 2. When attempt 2
				// also times out, 2 >= A holds and the error is rethrown, so the request went out
				// three times.
				bool rethrow = !error.Contains("SESSION_TIMED_OUT") || attempt >= this.A || hy.ua(cookies);
				if (!rethrow)
				{

					// If a session times out, retry the request
					s.W(cookies);
					// The timed-out cookies go to s.W first, and the nested attempt calls s.v
					// again instead of reusing this value.
					SendWithRetry(operation, context, parameters, output, attempt + 1);

				}
				else
				{

					throw ex;
				}
			}
			finally
			{
				// Runs after every attempt, including one that retried or rethrew. With nested
				// retries, s.t therefore receives the cookies of each attempt, innermost first.
				s.t(cookies);
			}

			// Reached only when no exception escaped. After a successful retry, the nested call
			// has already run this, and it runs again here for the outer attempt.
			parameters.mL("cookies");
		}
		/// <summary>
		/// Resolves a table against the schema for the connection's API version and Nvw.kF option,
		/// limited to record types. It requires E to have set bdb.
		/// </summary>
		protected internal NwB h(string tableName)
		{
			NwB table = M(tableName, I(bdb), bdb.r(Nvw.kF, false), true);
			return table;
		}
		/// <summary>
		/// Scans the schema entries from NvL.E in the order given by schema.u() and returns the
		/// first candidate whose name l matches tableName under NgU.M. With recordTypesOnly, a
		/// candidate qualifies only when it is an NwA whose C is named "Record"; any other
		/// candidate is skipped. If nothing qualifies, the "table is not defined" error is thrown,
		/// so a caller never receives null.
		/// </summary>
		public static NwB M(string tableName, string version, bool option, bool recordTypesOnly)
		{
			// We need the metadata for this table, so retrieve the appropriate version from the schema.
			Lt<string, NwB> schema = NvL.E(version, option);

			NwB table = null;

			NDt keys = schema.u();
			while (keys.mZ())
			{
				string key = (string)keys.ma();

				NwB candidate = schema.E(key);
				if (recordTypesOnly && !(candidate.C == null) && candidate.C.l.Equals("Record"))
				{
					if (candidate is NwA)
					{
						if (NgU.M(tableName, candidate.l))
						{
							table = candidate;
							break;
						}
					}
				}
				else if (!(recordTypesOnly) && NgU.M(tableName, candidate.l))
				{
					table = candidate;
					break;
				}
			}

			if (table == null)
			{
				throw Nvo.v("Core", "The {0} table is not defined.", tableName);
			}

			var result = table;
			return result;
		}

		// Builds the element tree of a record from the values of its columns
		protected internal NwB HB(NhS record, Lt<string, EvdeFen.Sql.ColumnInfo> columns, NwB model)
		{

			// The result starts as an empty NwA passed to model.M, and t then adds elements to it
			// by walking each column's path through the model.
			NwB result = new NwA();
			model.M(result);

			// Get the paths to iterate
			string[] names = record.mB();

			// Re-order the paths to go from the shortest to the longest.
			// This is required so that the path to '?' is found before checking columns with '?'-paths (i.e. CF)
			LX<NcI> sorted = new LX<NcI>();
			// Every record name becomes a PathKey, whose VG returns the name unchanged. The
			// lookups below therefore use the record's own names as keys into columns.
			foreach (string name in names)
			{
				NpF.o(sorted, new PathKey(name), false, false);
			}

			for (int index = 0; index < sorted.X(); index++)
			{
				// Names that are not keys of columns are skipped, so only the standard columns
				// handed over by v produce elements here.
				if (columns.ContainsKey(sorted.cV(index).VG()))
				{
					EvdeFen.Sql.ColumnInfo column = columns.E(sorted.cV(index).VG());
					string columnName = column.GetColumnName();

					// valueKey, derived from the column name through hy.uZ, is the key whose
					// occurrences are read from the record. Q, HS and O derive their keys the same
					// way, so they address the same values.
					string valueKey = hy.uZ(columnName);
					string internalName = column.GetExtraInfo("other:internalcolumnname");

					// Only columns with an 'internalcolumnname' are mapped.
					if (!(hy.ua(internalName)))
					{
						// Grows a prefix of the comma-separated internal name one segment at a
						// time and stops at the first prefix for which r returns true. For
						// "a,b,c", r is asked about "a", then "a,b", then "a,b,c". If "a,b" is the
						// first hit, path becomes "a,b" and remainder is taken from internalName
						// at offset 3, the length of that prefix.
						string[] segments = NgU.o(internalName, ",");
						string path = internalName;
						string remainder = "";
						string current = "";
						bool found = false;

						for (int segment = 0; segment < segments.Length; ++segment)
						{
							if (current.Length > 0)
							{
								current += ",";
							}
							current += segments[segment];

							if (this.r(current, model))
							{
								found = true;
								path = current;
								if (path.Length < internalName.Length)
								{
									remainder = NgU.E(internalName, path.Length);
								}
								break;
							}
						}

						// With such a prefix, every occurrence of the value gets its own element,
						// numbered from 1 after the prefix. In the "a,b" case, occurrence 0 goes
						// to "a,b#1" followed by remainder, occurrence 1 to "a,b#2", and so on.
						if (found)
						{
							for (int occurrence = 0; occurrence < record.mS(valueKey); occurrence++)
							{
								// We need to keep track of the connection between each column and the field names that should be
								// appended. Otherwise, only the last one can be returned.
								string repeatedPath = path + "#" + (occurrence + 1) + remainder;
								// The '#n' marker makes each occurrence a distinct child in t,
								// because t matches existing children by the untrimmed segment. o
								// later strips the marker from the finished tree.
								this.t(result, model, NgU.o(repeatedPath, ","), record.cB(valueKey, occurrence), column.GetExtraInfo("other:internaltype"));
							}
						}
						else
						{
							// Without a matching prefix, only occurrence 0 is written, so further
							// occurrences of this column are not placed in the tree.
							this.t(result, model, NgU.o(internalName, ","), record.cB(valueKey, 0), column.GetExtraInfo("other:internaltype"));
						}
					}
				}
			}

			NwB built = result;
			return built;
		}

		/// <summary>
		/// Builds one platformMsgs:record XML fragment per record. Columns are first split into
		/// standard columns keyed by lowercase name, custom columns, and custom columns that belong
		/// to a custom field list. Each record then goes through HS and HF for list values, HB for
		/// the standard-field tree, l for the custom field list and o for the '#n' names. A second
		/// loop turns each tree into XML, and the trees, custom field strings and result entries
		/// stay index-aligned with records.
		/// </summary>
		protected internal NDL<string> v(NDL<EvdeFen.Sql.ColumnInfo> columns, NwB model, NDL<NhS> records, string namespaceUri, string internalId, string emptyElement)
		{

			NDL<string> result = new NDL<string>();
			NDL<NwB> trees = new NDL<NwB>();
			NDL<string> customLists = new NDL<string>();

			NDL<EvdeFen.Sql.ColumnInfo> customColumns = new NDL<EvdeFen.Sql.ColumnInfo>();
			NDL<EvdeFen.Sql.ColumnInfo> listColumns = new NDL<EvdeFen.Sql.ColumnInfo>();

			Lt<string, EvdeFen.Sql.ColumnInfo> standardColumns = new Lt<string, EvdeFen.Sql.ColumnInfo>();
			// Created once for the whole call and filled while every record is processed. The
			// second loop therefore writes the names collected across all records into each
			// record's null field list.
			NDL<string> nullFields = new NDL<string>();

			// Split the columns into standard and custom fields
			foreach (EvdeFen.Sql.ColumnInfo column in columns)
			{

				// A column counts as custom when hy.r returns true for its other:iscustom value,
				// with false passed as the fallback.
				if (hy.r(column.GetExtraInfo("other:iscustom"), false))
				{
					if (!(hy.ua(column.GetExtraInfo("other:customfieldlistname"))))
					{
						listColumns.Add(column);
					}
					else
					{
						customColumns.Add(column);
					}
				}
				else
				{
					standardColumns.E(column.GetColumnName().ToLower(), column);
				}
			}

			for (int index = 0; index < records.k(); ++index)
			{
				NhS record = records.g(index);

				NDL<string> listValues = HS(record, listColumns, model.o);
				// HF writes the list values back into the record under the list name, before HB
				// and l read the record.
				HF(record, listValues, listColumns);

				NwB tree = HB(record, standardColumns, model);
				// The custom field XML uses the tree's prefix o, so it shares the namespace prefix
				// of the standard fields.
				string customFields = l(record, customColumns, tree.o, nullFields);

				// Runs only once the tree is complete, because HB relies on the '#n' names to keep
				// occurrences apart while values are placed.
				this.o(tree);

				trees.Add(tree);
				customLists.Add(customFields);
			}


			// The namespaces map is shared by all records of this call. The three platform
			// prefixes are added up front, with the API version from I(bdb) formatted into each
			// URN.
			Lt<string, string> namespaces = new Lt<string, string>();
			// platformMsgs, etc. so that they can be used from the Insert element besides where they are imported
			namespaces.E("platformMsgs", string.Format("urn:messages_{0}.platform.webservices.netsuite.com", I(bdb)));
			namespaces.E("platformCore", string.Format("urn:core_{0}.platform.webservices.netsuite.com", I(bdb)));
			namespaces.E("platformCommon", string.Format("urn:common_{0}.platform.webservices.netsuite.com", I(bdb)));

			// Produce a XML structure from the above-configurated subobjects
			for (int index = 0; index < trees.k(); ++index)
			{

				NgF fields = new NgF();
				NwB tree = trees.g(index);
				string customFields = customLists.g(index);

				// Import the objects uri that should be imported
				namespaces.E(tree.o, tree.y);

				// Collect the attributes of the record element
				string attributes = "";

				// Only an NwA tree contributes child elements and platformCore attributes. For any
				// other tree the body stays empty, and emptyElement may then replace it.
				if (tree is NwA)
				{

					NwA aggregate = (NwA)(object)tree;
					for (int child = 0; child < aggregate.G.k(); ++child)
					{
						// Children are written with an eight-space indent and with nullFields, so
						// empty typed children add their names to the null list.
						fields.VH(this.BuildElementXml(aggregate.G.g(child), "        ", namespaces, true, nullFields));
					}

					for (int child = 0; child < aggregate.H.k(); ++child)
					{
						NwB attribute = aggregate.H.g(child);
						// An attribute is emitted only when hy.ua returns false for its value k.
						// Each one becomes platformCore:name="value", with the value passed
						// through hy.Op.
						if (!hy.ua(attribute.k))
						{

							// Add it as a 'platformCore:<name>="<value>"' attribute
							string previous = attributes;
							string[] parts = new string[6];
							parts[0] = previous;
							parts[1] = " platformCore:";
							parts[2] = attribute.l;
							parts[3] = "=\"";
							parts[4] = hy.Op(attribute.k);
							parts[5] = "\"";
							attributes = string.Concat(parts);
						}
					}
				}

				string idAttribute = "";
				// internalId is the same for every record of the call, and the attribute is
				// written only when it is supplied.
				if (!hy.ua(internalId))
				{
					idAttribute = "internalId=\"" + hy.Op(internalId) + "\"";
				}

				string nullFieldList = this.BuildNullFieldList(nullFields);
				string recordXml = "";
				string body = fields.ToString();
				// Example: with emptyElement "x", tree prefix "p", no fields and no custom fields,
				// the body becomes eight spaces, "<p:x/>" and CRLF. This way the record element
				// still has content.
				if (!hy.ua(emptyElement) && fields.j() == 0 && customFields.Length == 0)
				{
					body = "        <" + tree.o + ":" + emptyElement + "/>\r\n";
				}

				// The placeholders, in order, are the internalId attribute, and the xsi:type built
				// from the tree prefix and the model name. Then come the xmlns declaration of that
				// prefix with namespaceUri, the platformCore attributes, the body, the custom
				// fields and finally the null field list.
				recordXml = string.Format("      <platformMsgs:record {0} xsi:type=\"{1}:{2}\" xmlns:{3}=\"{4}\"{5}>\r\n{6}{7}{8}      </platformMsgs:record>\r\n", idAttribute, tree.o, model.l, tree.o, namespaceUri, attributes, body, customFields.ToString(), nullFieldList);

				result.Add(recordXml);
			}

			return result;

		}

		// Build the list of fields to set to null
		private string BuildNullFieldList(NDL<string> fieldNames)
		{

			// Returns "" for an empty list. Otherwise it wraps one platformCore:name per entry, in
			// list order, inside a single nullFieldList element opened on the first entry.
			NgF xml = new NgF();
			foreach (string fieldName in fieldNames)
			{
				if (xml.j() == 0)
				{
					xml.VH("        <platformCore:nullFieldList>\r\n");
				}
				xml.VH("          <platformCore:name>" + hy.Op(fieldName) + "</platformCore:name>\r\n");
			}
			if (xml.j() > 0)
			{
				xml.VH("        </platformCore:nullFieldList>\r\n");
			}

			string result = xml.ToString();
			return result;

		}

		/// <summary>
		/// Uses the list name of the first list column only, so every list value is written under
		/// that one name, value i at occurrence i. Nothing happens when there are no values or no
		/// list columns.
		/// </summary>
		protected internal void HF(NhS record, NDL<string> values, NDL<EvdeFen.Sql.ColumnInfo> listColumns)
		{
			// Write the custom fields in the recordcache
			if (values.k() > 0 && listColumns.k() > 0)
			{
				EvdeFen.Sql.ColumnInfo column = listColumns.g(0);

				string listName = column.GetExtraInfo("other:customfieldlistname");
				for (int index = 0; index < values.k(); ++index)
				{
					record.Hc(listName, values.g(index), index);
				}
			}
		}

		/// <summary>
		/// Builds one XML block per occurrence of the list columns. The count is the largest
		/// occurrence count among the columns, and columns with fewer values simply contribute
		/// nothing to the later blocks. Example: columns with 2 and 3 values give 3 blocks, and the
		/// third block holds only the second column's value. Each block starts with CRLF, uses a
		/// twelve-space indent, has no customFieldList wrapper and collects no null fields.
		/// </summary>
		protected internal NDL<string> HS(NhS record, NDL<EvdeFen.Sql.ColumnInfo> columns, string prefix)
		{

			// Create the array
			NDL<string> result = new NDL<string>();

			// Determine the number of data records available
			int count = 0;
			for (int index = 0; index < columns.k(); ++index)
			{
				string key = hy.uZ(columns.g(index).GetColumnName());

				if (record.mS(key) > count)
				{
					count = record.mS(key);
				}
			}

			// Process each data record
			for (int occurrence = 0; occurrence < count; ++occurrence)
			{
				result.Add("\r\n" + Q(record, columns, prefix, occurrence, "            ", false, null));
			}

			NDL<string> lists = result;
			return lists;
		}

		/// <summary>
		/// Writes the custom fields of occurrence 0 only, wrapped in a customFieldList with the
		/// given prefix and an eight-space indent. Empty values are added to nullFields instead of
		/// being written.
		/// </summary>
		protected internal string l(NhS record, NDL<EvdeFen.Sql.ColumnInfo> columns, string prefix, NDL<string> nullFields)
		{
			string xml = Q(record, columns, prefix, 0, "        ", true, nullFields);
			return xml;
		}
		/// <summary>
		/// Writes the custom fields of one occurrence, and a column with no value at this
		/// occurrence is skipped. An empty value adds its field id to nullFields. Select and
		/// multi-select types are gathered into references and written at the end by
		/// AppendCustomFieldRefs. Every other type becomes a single customField element whose
		/// xsi:type follows other:internaltype. With wrap, the list element opens on the first
		/// written value and closes only if something was opened, so a record without custom values
		/// yields "".
		/// </summary>
		protected internal string Q(NhS record, NDL<EvdeFen.Sql.ColumnInfo> columns, string prefix, int occurrence, string indent, bool wrap, NDL<string> nullFields)
		{

			// Keyed by the field name SetFieldReference derives, so several columns that describe
			// the same select field, such as its name and its internal id, merge into one
			// reference.
			Lt<string, Ncy> references = new Lt<string, Ncy>();
			NgF xml = new NgF();
			for (int index = 0; index < columns.k(); ++index)
			{

				EvdeFen.Sql.ColumnInfo column = columns.g(index);
				string columnName = column.GetColumnName();
				string key = hy.uZ(columnName);
				if (record.mS(key) > occurrence)
				{
					string internalName = column.GetExtraInfo("other:internalcolumnname");
					int dataType = column.GetDataType();
					string value = record.cB(key, occurrence);
					if (hy.ua(value))
					{

						// Empty values are set to null through the null field list
						string fieldId = column.GetExtraInfo("other:scriptid");
						// The null list prefers other:scriptid. When hy.ua holds for it,
						// other:internalid is used instead and is passed to NgU.E with the
						// position of its first '.', provided that dot is not the first character.
						if (hy.ua(fieldId))
						{
							fieldId = column.GetExtraInfo("other:internalid");
							if (fieldId.IndexOf('.') > 0)
							{
								fieldId = NgU.E(fieldId, fieldId.IndexOf('.'));
							}
						}

						// A null nullFields, as passed from HS, turns collection off. A field id
						// already in the list is not added twice.
						if (nullFields != null && !nullFields.Contains(fieldId))
						{
							nullFields.Add(fieldId);
						}

					}
					else
					{
						// Format the value
						value = X(value, dataType);

						// Open the custom field list if needed
						if (xml.j() == 0 && wrap)
						{
							// The opening tag is written before the type is examined, so a column
							// that ends up as a reference still opens the list.
							xml.VH(indent + "<" + prefix + ":customFieldList>\r\n");
						}

						string refType = "";
						string internalType = column.GetExtraInfo("other:internaltype");

						// The types _listRecord, _document and _image, and separately
						// _multipleSelect, become references merged by field name. Their XML
						// appears only after all direct values.
						if (internalType.Equals("_listRecord") || internalType.Equals("_document") || internalType.Equals("_image"))
						{
							// Load the value as an internalid
							refType = "SelectCustomFieldRef";
							// A bare internal name gets ",name" appended, so "f" becomes "f,name"
							// and SetFieldReference stores the value in the reference's name part.
							if (internalName.IndexOf(',') == -1 && internalName.IndexOf('.') == -1)
							{
								internalName += ",name";
							}

							if (!hy.ua(value))
							{
								SetFieldReference(internalName, references, value, column.GetExtraInfo("other:internalid"), refType);
							}

						}
						else if (internalType.Equals("_multipleSelect"))
						{

							// Load the value as an internalid
							refType = "MultiSelectCustomFieldRef";
							if (internalName.IndexOf(',') == -1 && internalName.IndexOf('.') == -1)
							{
								internalName += ",name";
							}

							if (!hy.ua(value))
							{
								SetFieldReference(internalName, references, value, column.GetExtraInfo("other:internalid"), refType);
							}

						} else
						{

							if (internalType.Equals("_datetime") || internalType.Equals("_date") || internalType.Equals("_timeOfDay"))
							{
								refType = "DateCustomFieldRef";
							}
							else if (internalType.Equals("_currency") || internalType.Equals("_decimalNumber") || internalType.Equals("_percent"))
							{
								refType = "DoubleCustomFieldRef";
							}
							else if (internalType.Equals("_checkBox"))
							{
								refType = "BooleanCustomFieldRef";
							}
							else if (internalType.Equals("_integerNumber"))
							{
								refType = "LongCustomFieldRef";
							}
							else
							{
								refType = "StringCustomFieldRef";
							}

							if (!(refType.Equals("StringCustomFieldRef")) && hy.ua(value))
							{
								continue;
							}
							// Direct values carry the column's other:internalid and the chosen
							// reference type, with the value passed through hy.Op.
							xml.VH(string.Format(indent + "  <platformCore:customField platformCore:internalId=\"{0}\" xsi:type=\"platformCore:{1}\"><platformCore:value>{2}</platformCore:value></platformCore:customField>\r\n", column.GetExtraInfo("other:internalid"), refType, hy.Op(value)));

						}

					}
				}
			}

			// References are appended after every direct value, two spaces deeper than indent, and
			// still inside the open list.
			AppendCustomFieldRefs(references, xml, indent + "  ");

			// Add the closing field in the insert if needed
			if (xml.j() > 0 && wrap)
			{
				xml.VH(indent + "</" + prefix + ":customFieldList>\r\n");
			}

			string result = xml.ToString();
			return result;
		}
		/// <summary>
		/// Writes one customField element per reference, in the order of references.u(), taking its
		/// internalId from r and its xsi:type from o. A multi-select reference writes one value per
		/// sub-reference in i; any other reference writes a single value from its own parts.
		/// </summary>
		private void AppendCustomFieldRefs(Lt<string, Ncy> references, NgF xml, string indent)
		{
			NDt keys = references.u();
			while (keys.mZ())
			{
				Ncy reference = (Ncy)references.E((string)keys.ma());

				xml.VH(string.Format(indent + "<platformCore:customField platformCore:internalId=\"{0}\" xsi:type=\"platformCore:{1}\">\r\n", reference.r, reference.o));
				if (reference.o.Equals("MultiSelectCustomFieldRef"))
				{
					for (int index = 0; index < reference.i.k(); index++)
					{
						AppendCustomFieldValue(xml, reference.i.g(index), indent);
					}
				}
				else
				{
					AppendCustomFieldValue(xml, reference, indent);
				}

				xml.VH(indent + "</platformCore:customField>\r\n");
			}
		}
		private void AppendCustomFieldValue(NgF xml, Ncy reference, string indent)
		{
			// internalId (d), externalId (m) and typeId (l) each become an attribute only when
			// they differ from "". The name h becomes a platformCore:name child under the same
			// condition.
			string idPart = !reference.d.Equals("") ? "platformCore:internalId=\"" + hy.Op(reference.d) + "\" " : "";
			string externalPart = !reference.m.Equals("") ? "platformCore:externalId=\"" + hy.Op(reference.m) + "\" " : "";
			string typePart = !reference.l.Equals("") ? "platformCore:typeId=\"" + hy.Op(reference.l) + "\" " : "";
			string namePart = !reference.h.Equals("") ? "<platformCore:name>" + hy.Op(reference.h) + "</platformCore:name>" : "";

			xml.VH(string.Format(indent + "  <platformCore:value {0}{1}{2}>{3}</platformCore:value>\r\n", idPart, externalPart, typePart, namePart));
		}

		// Write an element and its children as XML
		private string BuildElementXml(NwB element, string indent, Lt<string, string> namespaces, bool writeTag, NDL<string> nullFields)
		{

			// Writes one tree element and its descendants. An element whose type v is double, int,
			// boolean, long or dateTime and whose text k is empty is added to nullFields, when
			// given, and loses its own tag, though its children are still written. Children of the
			// element and of its NwA parent C are written two spaces deeper and without null
			// collection. Prefixes first declared here are passed to namespaces.Q at the end.
			NDL<string> declared = new NDL<string>();
			NgF xml = new NgF();

			string prefix = element.o;

			// Empty values of non-string types are set to null through the null field list
			if (!(!element.v.Equals("double") && !element.v.Equals("int") && !element.v.Equals("boolean") && !element.v.Equals("long") && !element.v.Equals("dateTime")) && element.k.Length == 0)
			{
				if (nullFields != null)
				{
					nullFields.Add(element.l);
				}
				writeTag = false;
			}

			if (writeTag)
			{
				string declaration = GetNamespaceDeclaration(element, namespaces);
				if (declaration.Length > 0)
				{
					declared.Add(prefix);
				}

				string typeAttribute = "";
				// xsi:type is written only when both the type v and its namespace u pass hy.ua and
				// u is not "xsd". For example, u "p" and v "T" give xsi:type="p:T".
				if (!hy.ua(element.v) && !hy.ua(element.u) && !element.u.Equals("xsd")) {
					typeAttribute = typeAttribute + " xsi:type=\"" + element.u + ":" + element.v + "\"";
				}

				xml.VH(indent + "<" + prefix + ":" + element.l + declaration + typeAttribute);
				// Attributes of the element and of all its ancestors follow the tag name, and only
				// then is the opening tag closed.
				xml.VH(BuildInheritedAttributes(element, namespaces, declared));

				xml.VH(">");
			}

			if (element.k.Length > 0)
			{
				// Plain text passes through hy.Op. Text that t flagged with bgc is written raw,
				// followed by the indent.
				if (!(element.bgc))
				{
					xml.VH(hy.Op(element.k));
				}
				else
				{
					// Aggregate values are XML already and are written as they are
					xml.VH(element.k + indent);
				}
			}
			else
			{
				bool hasChildren = false;
				if (element is NwA)
				{
					NwA aggregate = (NwA)(object)element;
					for (int child = 0; child < aggregate.G.k(); ++child)
					{
						// If the first element is encountered, need to add a spacer
						if (child == 0)
						{
							xml.VH("\r\n");
						}

						xml.VH(this.BuildElementXml(aggregate.G.g(child), "  " + indent, namespaces, true, null));
						hasChildren = true;
					}
				}

				// The children of the NwA parent C are written inside this element too, after its
				// own children.
				if (element.C != null && element.C is NwA)
				{
					NwA parent = (NwA)(object)element.C;
					for (int child = 0; child < parent.G.k(); ++child)
					{
						// If the first element is encountered, need to add a spacer
						if (child == 0)
						{
							xml.VH("\r\n");
						}

						xml.VH(this.BuildElementXml(parent.G.g(child), "  " + indent, namespaces, true, null));
						hasChildren = true;
					}
				}

				// The indent before the closing tag is added only when children were written, so a
				// text element closes on the same line.
				if (writeTag && hasChildren)
				{
					xml.VH(indent);
				}
			}

			if (writeTag)
			{
				xml.VH("</" + prefix + ":" + element.l + ">\r\n");
			}

			for (int index = 0; index < declared.k(); ++index)
			{
				namespaces.Q(declared.g(index));
			}

			string result = xml.ToString();
			return result;

		}

		// Get the attributes of this element and of its parents
		private string BuildInheritedAttributes(NwB element, Lt<string, string> namespaces, NDL<string> declared)
		{

			// Collects attribute text for the element and all its ancestors, ancestors first
			// through the recursion on C, so the outermost parent's attributes come leftmost. Only
			// attributes for which hy.ua returns false on the value are written, as
			// prefix:name="value" with the value passed through hy.Op.
			NgF xml = new NgF();

			// Append all additional namespaces and types used by the parents of this object
			if (!(element.C == null))
			{
				xml.VH(BuildInheritedAttributes(element.C, namespaces, declared));
			}

			if (element is NwA)
			{
				NwA aggregate = (NwA)(object)element;
				for (int index = 0; index < aggregate.H.k(); ++index)
				{
					NwB attribute = aggregate.H.g(index);

					if (!hy.ua(attribute.k))
					{
						if (namespaces.ContainsKey(element.o))
						{
							xml.VH(GetNamespaceDeclaration(attribute, namespaces));
							declared.Add(element.o);
						}
						xml.VH(" " + attribute.o + ":" + attribute.l + "=\"" + hy.Op(attribute.k) + "\"");
					}

				}
			}

			string result = xml.ToString();
			return result;
		}

		// Returns the namespace declaration for the prefix of the element, or an empty string if
		// the prefix has already been declared.
		private string GetNamespaceDeclaration(NwB element, Lt<string, string> namespaces)
		{

			string uri = element.y;
			string prefix = element.o;
			string declaration = "";

			// A prefix counts as declared as soon as it is a key of namespaces. The three platform
			// prefixes that v and the aggregate O add up front are therefore never declared
			// inline.
			if (!namespaces.ContainsKey(prefix))
			{
				namespaces.E(prefix, uri);
				declaration = " xmlns:" + prefix + "=\"" + uri + "\"";
			}

			string result = declaration;
			return result;
		}

		/// <summary>
		/// Walks the whole tree, through the attributes H, the children G and the parent C of each
		/// element. Each name is cut at its first '#' whenever that '#' is not the first character.
		/// </summary>
		protected internal void o(NwB element)
		{

			// Replicated elements carry a '#<number>' suffix, which needs to be removed before sending into SOAP.
			if (element.l.IndexOf('#') > 0)
			{
				string name = element.l;
				element.l = NgU.k(name, 0, name.IndexOf('#'));
			}

			if (element is NwA)
			{
				NwA aggregate = (NwA)(object)element;
				for (int index = 0; index < aggregate.H.k(); ++index)
				{
					this.o(aggregate.H.g(index));
				}

				for (int index = 0; index < aggregate.G.k(); ++index)
				{
					this.o(aggregate.G.g(index));
				}
			}

			if (!(element.C == null))
			{
				this.o(element.C);
			}

		}

		// Returns the record XML for each of the given records
		protected internal NDL<string> O(NDL<EvdeFen.Sql.ColumnInfo> columns, string recordType, string namespaceUri, string recordTypeName, string recordTypeId, NhS[] records)
		{
			// Produces one fragment per record, in array order. Each record gets fresh maps for
			// its standard and custom references, so references are never shared between records.
			NDL<string> result = new NDL<string>();

			for (int index = 0; index < records.Length; ++index)
			{
				// Field references of the standard and of the custom fields
				Lt<string, Ncy> fieldRefs = new Lt<string, Ncy>();
				Lt<string, Ncy> customRefs = new Lt<string, Ncy>();

				NgF fields = new NgF();
				NgF customFields = new NgF();

				NhS record = records[index];

				// Check if this record has an internal ID
				string idAttribute = !hy.ua(record.mF("internalid")) ? "internalId=\"" + hy.Op(record.mF("internalid")) + "\"" : "";

				foreach (EvdeFen.Sql.ColumnInfo column in columns)
				{
					string columnName = column.GetColumnName();

					// Columns whose value is null are skipped entirely, while any other value,
					// empty ones included, is formatted by X and used.
					if (!(record.mF(hy.uZ(columnName)) == null))
					{

						string value = record.mF(hy.uZ(columnName));
						int dataType = column.GetDataType();

						string internalName = column.GetExtraInfo("other:internalcolumnname");

						// Convert to the required value type
						value = X(value, dataType);

						// Check if this is a custom field
						if (!hy.r(column.GetExtraInfo("other:iscustom"), false))
						{
							// normal value, just add it in its InternalColumnName position, in the first layer of the xml
							// First, check for awkward layers, such as <custbody_0.name>. The name should be inside a internalID=""...
							if (internalName.IndexOf('_') != -1 || internalName.IndexOf('.') != -1 || internalName.IndexOf(',') != -1)
							{
								// A standard name containing '_', '.' or ',' is treated as a
								// reference path and merged into fieldRefs. As a result,
								// "f.internalid" and "f.name" end up as one f element with an
								// internalId attribute and a name child.
								SetFieldReference(internalName, fieldRefs, value, "", "");
							}
							else
							{
								// A plain name becomes an element of that name in the
								// platformInsert prefix, at an eight-space indent, with the value
								// passed through hy.Op.
								fields.VH(string.Format("        <platformInsert:{0}>{1}</platformInsert:{0}>\r\n", internalName, hy.Op(value)));
							}

						}
						else
						{

							// Custom field list insert block
							if (customFields.j() == 0)
							{
								// The list opens on the first custom column with a value, even if
								// that column is skipped further down. The closing tag follows
								// whenever the list was opened.
								customFields.VH("        <platformInsert:customFieldList>\r\n");
							}

							string refType = "";
							string internalType = column.GetExtraInfo("other:internaltype");

							if (internalType.Equals("_listRecord") || internalType.Equals("_document") || internalType.Equals("_image"))
							{
								// Load the value as an internalid
								refType = "SelectCustomFieldRef";
								if (internalName.IndexOf(',') == -1 && internalName.IndexOf('.') == -1)
								{
									internalName = internalName + ",name";
								}

								if (!hy.ua(value))
								{
									SetFieldReference(internalName, customRefs, value, column.GetExtraInfo("other:internalid"), refType);
								}
							}
							else if (internalType.Equals("_multipleSelect"))
							{
								// Load the value as an internalid
								refType = "MultiSelectCustomFieldRef";
								if (internalName.IndexOf(',') == -1 && internalName.IndexOf('.') == -1)
								{
									internalName = internalName + ",name";
								}

								if (!hy.ua(value))
								{
									SetFieldReference(internalName, customRefs, value, column.GetExtraInfo("other:internalid"), refType);
								}
							}
							else 
							{
								// The 'custom' element has different types depending on the format of the value
								if (internalType.Equals("_datetime") || internalType.Equals("_date") || internalType.Equals("_timeOfDay"))
								{
									refType = "DateCustomFieldRef";
								}
								else if (internalType.Equals("_currency") || internalType.Equals("_decimalNumber") || internalType.Equals("_percent"))
								{
									refType = "DoubleCustomFieldRef";
								}
								else if (internalType.Equals("_checkBox"))
								{
									refType = "BooleanCustomFieldRef";
								}
								else if (internalType.Equals("_integerNumber"))
								{
									refType = "LongCustomFieldRef";
								}
								else
								{
									refType = "StringCustomFieldRef";
								}

								if (!(refType.Equals("StringCustomFieldRef")) && hy.ua(value))
								{
									continue;
								}

								// Same element shape as in Q, at a fixed ten-space indent.
								customFields.VH(string.Format("          <platformCore:customField platformCore:internalId=\"{0}\" xsi:type=\"platformCore:{1}\"><platformCore:value>{2}</platformCore:value></platformCore:customField>\r\n", column.GetExtraInfo("other:internalid"), refType, hy.Op(value)));
							}
						}
					}
				}

				// Select references go after the direct custom values, inside the list that is
				// still open.
				AppendCustomFieldRefs(customRefs, customFields, "          ");

				if (customFields.j() > 0)
				{
					// After the values for this record have be written, close this custom field list
					customFields.VH("        </platformInsert:customFieldList>\r\n");
				}

				// Standard references are written after all plain fields. Here the type part is
				// platformCore:type, while AppendCustomFieldValue writes platformCore:typeId.
				NDt keys = fieldRefs.u();
				while (keys.mZ())
				{
					Ncy reference = (Ncy)fieldRefs.E((string)keys.ma());

					string idPart = !reference.d.Equals("") ? "platformCore:internalId=\"" + hy.Op(reference.d) + "\" " : "";
					string externalPart = !reference.m.Equals("") ? "platformCore:externalId=\"" + hy.Op(reference.m) + "\" " : "";
					string typePart = !reference.l.Equals("") ? "platformCore:type=\"" + hy.Op(reference.l) + "\" " : "";
					string namePart = !reference.h.Equals("") ? "<platformCore:name>" + hy.Op(reference.h) + "</platformCore:name>" : "";

					fields.VH(string.Format("        <platformInsert:{0} {1}{2}{3}>{4}</platformInsert:{0}>\r\n", reference.W, idPart, externalPart, typePart, namePart));
				}

				// Custom records also need the record type.
				string recordXml = "";
				// Only CustomRecord adds a recType element, carrying recordTypeId as internalId
				// and recordTypeName as its name. For other record types those two arguments go
				// unused.
				if(!recordType.Equals("CustomRecord")) {
					recordXml = string.Format("      <platformMsgs:record {0} xsi:type=\"platformInsert:{1}\" xmlns:platformInsert=\"{2}\">\r\n{3}{4}      </platformMsgs:record>\r\n", idAttribute, recordType, namespaceUri, fields.ToString(), customFields.ToString());
				} else {
					recordXml = string.Format("      <platformMsgs:record {0} xsi:type=\"platformInsert:{1}\" xmlns:platformInsert=\"{2}\">\r\n        <platformInsert:recType internalId=\"{3}\"><platformCore:name>{4}</platformCore:name></platformInsert:recType>\r\n{5}{6}      </platformMsgs:record>\r\n", idAttribute, recordType, namespaceUri, hy.Op(recordTypeId), hy.Op(recordTypeName), fields.ToString(), customFields.ToString());
				}
				
				result.Add(recordXml);

			}

			return result;
		}

		/// <summary>
		/// Merges one column value into the reference for its field. The path may hold at most one
		/// '.' and at most one ',', not both; that character is the split point, and the text after
		/// it names the part being set: name, type or typeid, externalid, or internalid. The
		/// reference is created on first use with the field name, fieldId and refType. Later calls
		/// for the same field fill other parts of the same object.
		/// </summary>
		private void SetFieldReference(string path, Lt<string, Ncy> references, string value, string fieldId, string refType)
		{

			// These paths are supported:
			// custfieldlist.internalid or custfieldlist, internalid
			if (path.IndexOf('.') != -1 && path.IndexOf('.') != path.LastIndexOf('.'))
			{
				throw Nvo.v("Core", "Error when reading information about the columns.");
			}
			if (path.IndexOf(',') != -1 && path.IndexOf(',') != path.LastIndexOf(','))
			{
				throw Nvo.v("Core", "Error when reading information about the columns.");
			}
			if (path.IndexOf(',') > -1 && path.IndexOf('.') > -1)
			{
				throw Nvo.v("Core", "Error when reading information about the columns.");
			}

			string fieldName = path;

			// Example: "f.internalid" splits at the dot into field "f" and part "internalid", and
			// "f,name" splits at the last comma into "f" and "name".
			if (path.IndexOf('.') > -1)
			{
				fieldName = NgU.k(path, 0, path.IndexOf('.'));
				path = NgU.E(path, path.IndexOf('.') + 1); // skip the period
			}
			else
			{
				fieldName = NgU.k(fieldName, 0, fieldName.LastIndexOf(','));
				path = NgU.E(path, path.LastIndexOf(',') + 1); // skip the comma
			}

			Ncy reference = null;
			// fieldId and refType come only from the column that creates the reference; later
			// columns for the same field do not change them.
			if (references.ContainsKey(fieldName))
			{
				reference = (Ncy)references.E(fieldName);
			}
			else
			{
				Ncy created = new Ncy();
				created.W = fieldName;

				// Store the values to help identify the correct field
				created.r = fieldId;
				created.o = refType;

				references.E(fieldName, created);

				reference = created;
			}

			bool isName = NgU.M(path, "name");
			bool isType = NgU.M(path, "type") || NgU.M(path, "typeid");
			bool isExternalId = NgU.M(path, "externalid");
			bool isInternalId = NgU.M(path, "internalid");

			// A multi-select value is passed to Nk with "," and "\r\n", and the items of the first
			// row from parser.C() fill the same part of each sub-reference in i. Example: a first
			// column with three items creates three sub-references, and a later column with two
			// items fills only the first two, because count is the smaller of both sizes. Unlike
			// the single-value branch, this one ignores a part that matches none of the names.
			if (reference.o.Equals("MultiSelectCustomFieldRef"))
			{
				// The name, type, and ids must be split
				Nk parser = new Nk(value, ",", "\r\n", false);
				NDS rows = parser.C();

				// If some field is returned, go through and set them all
				if (rows.W() > 0)
				{

					rows = (NDS)rows.o(0);
					if (reference.i.k() == 0)
					{
						// Create the objects, if they haven't been created yet. This will be the case the first time we run through
						for (int index = 0; index < rows.W(); ++index)
						{
							reference.i.Add(new Ncy());
						}
					}

					int count = reference.i.k() < rows.W() ? reference.i.k() : rows.W();
					for (int index = 0; index < count; ++index)
					{

						if (isName)
						{
							reference.i.g(index).W = (string)rows.o(index);
						}
						else if (isType)
						{
							reference.i.g(index).l = (string)rows.o(index);
						}
						else if (isExternalId)
						{
							reference.i.g(index).m = (string)rows.o(index);
						}
						else if (isInternalId)
						{
							reference.i.g(index).d = (string)rows.o(index);
						}
					}
				}
			}
			else
			{
				if (isName)
				{
					reference.h = value;
				}
				else if (isType)
				{
					reference.l = value;
				}
				else if (isExternalId)
				{
					reference.m = value;
				}
				else if (isInternalId)
				{
					reference.d = value;
				}
				else
				{
					// A single-value reference rejects an unknown part name with the column error.
					throw Nvo.v("Core", "Error when reading information about the columns.");
				}
			}
		}

		/// <summary>
		/// Places one value into target by walking path through model and creating matching
		/// elements in target along the way. A first segment of internalid or externalid starts the
		/// search among the model's attributes H; otherwise the children G are searched. A segment
		/// missing at the current level moves to the NwA parent C, creating or reusing the matching
		/// container on target, and the same segment is retried there. A dotted segment "A.B"
		/// places A, then overwrites that entry of the caller's array with "B" and re-runs it.
		/// </summary>
		protected internal void t(NwB target, NwB model, string[] path, string value, string internalType)
		{
			NwB element = new NwB();

			bool inAttributes = false;
			// ToLower makes this attribute shortcut case-insensitive, while the name comparisons
			// below use exact Equals.
			if (path[0].ToLower().Equals("internalid") || path[0].ToLower().Equals("externalid"))
			{
				 inAttributes = true;
			}

			// Save the state, so that it can be restored if the path is not found among the attributes
			NwB rootTarget = target;
			// rootTarget and rootModel let a failed attribute search restart from the starting
			// level instead of from wherever the climb through parents ended.
			NwB rootModel = model;

			for (int index = 0; index < path.Length; ++index)
			{

				string name = path[index];

				// If a '#' exists, the path should be trimmed. The '#' is used to repeat named columns such as InternalId#1 and InternalId#2
				if (name.IndexOf('#') > 0)
				{
					// Only the model lookup uses the trimmed name. The target element keeps the
					// full segment, '#n' included, so occurrences stay separate.
					name = NgU.k(name, 0, name.IndexOf('#'));
				}

				// Check if we should still search with a SearchValue aggregate or not.
				bool found = false;

				// Attribute mode looks only at H of the current model. found is reset for each
				// segment, so each segment decides its own branch.
				if (model is NwA && inAttributes)
				{
					NwA aggregate = (NwA)(object)model;

					// Check all fields in the SV aggregate and see if this path exists.
					for (int attribute = 0; attribute < aggregate.H.k(); ++attribute)
					{

						NwB candidate = aggregate.H.g(attribute);
						if (candidate.l.Equals(name))
						{
							model = candidate;
							found = true;
							break;
						}
					}

					// Try the parent
					if (!(found))
					{
						if (aggregate.C != null && aggregate.C is NwA)
						{
							model = aggregate.C;

							// Create a container for the fields used
							if (!(target.C == null))
							{
								target = target.C;
							}
							else
							{
								target.C = new NwA();
								aggregate.C.M(target.C);
								target = target.C;
							}
							// index-- together with continue repeats the same segment one level
							// up, against the parent model and the parent container on target.
							index--;

							continue;
						}
					}
				}

				// If the path was not found in the SV aggregate, go back to the elements from the start
				if (!found && inAttributes)
				{
					// Attribute mode stays off for the rest of the path unless a later dotted
					// segment turns it back on.
					inAttributes = false;
					target = rootTarget;
					model = rootModel;
				}

				// aggregates can have the suffix at the name of this element (like SearchValue)
				// platformCore:internalId - the 'platformCore' part is being discarded with NgU.M
				if (model is NwA && !(found))
				{

					// Divided paths are also possible, such as 'CustomFieldList.CustomField'
					if (name.IndexOf('.') > 0)
					{
						// Only the part before the first '.' is matched against the children here.
						// The part after it is handled when the segment is rewritten further down.
						name = NgU.k(name, 0, name.IndexOf('.'));
					}

					NwA aggregate = (NwA)(object)model;
					for (int child = 0; child < aggregate.G.k(); ++child)
					{

						NwB candidate = aggregate.G.g(child);
						if (candidate.l.Equals(name))
						{
							model = candidate;
							found = true;
							break;
						}
					}

					if (!(found))
					{
						// Go the parent
						if (aggregate.C != null && aggregate.C is NwA)
						{
							model = aggregate.C;

							// Create a container for the fields used
							if (!(target.C == null))
							{
								target = target.C;
							}
							else
							{
								target.C = new NwA();
								aggregate.C.M(target.C);
								target = target.C;
							}
							index--;

							continue;
						}

						// Reached when the name exists neither in the current model nor in any NwA
						// ancestor. Nothing catches this error on its way out of HB and v.
						throw Nvo.v("500", "Error when reading the table metadata.");
					}
				}

				// Search the element, if it exists
				NwA container = null;
				// Elements are added to target when it is an NwA, or else to its NwA parent C.
				// When neither exists, nothing is created and element stays the placeholder.
				if (target is NwA)
				{
					container = (NwA)(object)target;
				}
				else if (target.C != null && target.C is NwA)
				{
					container = (NwA)(object)target.C;
				}

				if (!(container == null))
				{

					// Trim this part of the path
					element = new NwB();

					// The existing child is looked up under the raw segment, which still carries
					// any '#n' marker, so "Field#1" and "Field#2" become two children.
					string elementName = path[index];

					// Remove everything after a period.
					if (elementName.IndexOf('.') > 0)
					{
						elementName = NgU.k(elementName, 0, elementName.IndexOf('.'));

						if (path[index].IndexOf('#') > 0)
						{
							elementName = elementName + path[index].IndexOf('#');
						}
					}

					// Search if the element exists. If it doesn't, it should be added
					for (int child = 0; child < container.G.k(); ++child)
					{
						if (elementName.Equals(container.G.g(child).l))
						{
							element = container.G.g(child);
							break;
						}
					}

					// When no child matched, a new element of the same kind as model (NwA, NwU or
					// NwB) is created, passed to model.M and named after the segment.
					if (hy.ua(element.l))
					{
						if (model is NwA)
						{
							element = new NwA();
						}
						else if (model is NwU)
						{
							element = new NwU();
						}
						else
						{
							element = new NwB();
						}

						model.M(element);
						if (path[index].IndexOf('.') == -1)
						{
							element.l = path[index];
						}
						else
						{
							element.l = name;
						}

						// In attribute mode the new element joins the container's attributes H,
						// otherwise its children G. The XML writers read H as attributes and G as
						// child elements.
						if (inAttributes)
						{
							container.H.Add(element);
						}
						else
						{
							container.G.Add(element);
						}
					}

				}

				// A plain element that has an NwA parent C sends both walks into that parent, so
				// the next segment is searched among the parent's members.
				if (!(element is NwA) && element.C != null && element.C is NwA)
				{
					model = model.C;
					target = element.C;
				}
				else
				{
					target = element;
				}

				if (path[index].IndexOf('.') > 0)
				{

					// Everything else will be added to child parents
					inAttributes = true;

					// Example: segment "A.B" first places A, then becomes "B" and is processed
					// again at the same index in attribute mode.
					path[index] = path[index].Substring(path[index].IndexOf('.') + 1);

					// Re-run this level
					index--;
					continue;
				}
			}

			// The value is formatted for the type of the final target through o, which maps
			// target.v to a data type and applies X.
			value = o(value, target.v);

			// Aggregate values are flagged so that they are written as they are.
			if (internalType.Equals("aggregate"))
			{
				// bgc marks the text as ready-made XML, which BuildElementXml writes without
				// hy.Op.
				element.bgc = true;
			}

			// The value goes to element, the last element found or created, even when target moved
			// into a parent container on the final step.
			element.k = value;
		}

		// Check if adding a subelement will include the otherwise default-hidden elements
		protected internal bool r(string path, NwB model)
		{
			// Returns whether the last segment of a comma-separated path reaches an element whose
			// g is neither empty under hy.ua nor "1". hidden is reset for every segment, so
			// earlier segments do not count. Example: for "a,b", the result is true when b's g is
			// "2" and false when it is "1", whatever a holds. HB uses the result to decide whether
			// to number occurrences.
			string[] segments = NgU.o(path, ",");
			bool hidden = false;

			for (int index = 0; index < segments.Length; ++index)
			{
				hidden = false;
				string segment = segments[index];
				bool nested = false;

				// A dot after the first character marks a parent.child segment, whose child part
				// is looked up among the attributes.
				if (segments[index].IndexOf('.') > 0)
				{
					nested = true;
				}

				if (model is NwA)
				{
					NwA aggregate = (NwA)(object)model;
					if (!(nested))
					{
						for (int child = 0; child < aggregate.G.k(); ++child)
						{
							NwB candidate = aggregate.G.g(child);
							if (candidate.l.Equals(segment))
							{

								if (!hy.ua(candidate.g) && !(candidate.g.Equals("1")))
								{
									hidden = true;
								}

								// After a match, the walk continues inside the candidate, or
								// inside its NwA parent C when the candidate itself is a plain
								// element.
								if (candidate is NwA)
								{
									model = candidate;
								}
								else if (candidate.C != null && candidate.C is NwA)
								{
									model = candidate.C;
								}
								else
								{
									model = candidate;
								}
								break;
							}
						}
					}
					else
					{

						// Whether or not the element is the parent, if the child is available it will be checked
						string parentName = NgU.k(segment, 0, segment.IndexOf('.'));
						// The parent part is skipped when the current model already bears that
						// name. Otherwise it is searched among the children, and aggregate
						// switches to the match or to the match's NwA parent C. This loop has no
						// break, so the last matching child wins.
						if (!(model.l.Equals(parentName)))
						{
							for (int child = 0; child < aggregate.G.k(); ++child)
							{
								NwB candidate = aggregate.G.g(child);
								if (candidate.l.Equals(parentName))
								{
									model = candidate;
									if (model is NwA)
									{
										aggregate = (NwA)(object)model;
									}
									else if (model.C != null && model.C is NwA)
									{
										aggregate = (NwA)(object)model.C;
									}

									if (!hy.ua(candidate.g) && !(candidate.g.Equals("1")))
									{
										hidden = true;
									}
								}
							}
						}

						// The text from just past the '.' to the end, as passed to NgU.k, is
						// matched against the attributes H of the chosen aggregate.
						string childName = NgU.k(segment, segment.IndexOf('.') + 1, segment.Length);
						for (int child = 0; child < aggregate.H.k(); ++child)
						{
							NwB candidate = aggregate.H.g(child);
							if (candidate.l.Equals(childName))
							{
								model = candidate;
								break;
							}
						}
					}
				}
				else
				{
					// A plain element can only end the path: its name must equal the segment and
					// the segment must be the last, otherwise the error is thrown.
					if (!model.l.Equals(segment) || !(index == segments.Length - 1))
					{
						throw Nvo.v("Core", "A valid path could not be determined given the table model.");
					}
				}
			}

			bool result = hidden;
			return result;
		}

		// Check if adding a column will include the otherwise default-hidden elements
		protected internal bool k(EvdeFen.Sql.ColumnInfo column, NwB model)
		{
			// Follows the same walk as r, with two differences. It stops as soon as a hidden
			// element is met, and it starts out hidden when the column is a custom field that
			// belongs to a custom field list. e uses the result to decide which columns go into
			// the selected set.
			bool hidden = false;
			bool isCustom = hy.r(column.GetExtraInfo("other:iscustom"), false);

			if (isCustom && !(hy.ua(column.GetExtraInfo("other:customfieldlistname"))))
			{
				hidden = true;
			}

			string internalName = column.GetExtraInfo("other:internalcolumnname");
			string[] segments = NgU.o(internalName, ",");
			for (int index = 0; index < segments.Length && !(hidden); ++index)
			{
				string segment = segments[index];
				bool nested = false;

				if (segments[index].IndexOf('.') > 0)
				{
					nested = true;
				}

				if (model is NwA)
				{
					NwA aggregate = (NwA)(object)model;
					if (!(nested))
					{
						for (int child = 0; child < aggregate.G.k() && !(hidden); ++child)
						{
							NwB candidate = aggregate.G.g(child);
							if (candidate.l.Equals(segment))
							{
								if (!hy.ua(candidate.g) && !(candidate.g.Equals("1")))
								{
									hidden = true;
									break;
								}

								if (candidate is NwA)
								{
									model = candidate;
								}
								else if (candidate.C != null && candidate.C is NwA)
								{
									model = candidate.C;
								}
								else
								{
									model = candidate;
								}
								break;
							}
						}
					}
					else
					{

						segment = NgU.k(segment, segment.IndexOf('.'), segment.Length);
						for (int child = 0; child < aggregate.H.k(); ++child)
						{
							NwB candidate = aggregate.H.g(child);
							if (candidate.l.Equals(segment))
							{
								model = candidate;
								break;
							}
						}
					}
				}
				else
				{
					// Same rule as in r: a plain element must match the segment and be the last
					// one, or the call throws.
					if (!model.l.Equals(segment) || !(index == segments.Length - 1))
					{
						throw Nvo.v("Core", "A valid path could not be determined given the table model.");
					}
				}
			}

			bool result = hidden;
			return result;
		}

		//
		// + Parameters:
		// - aggregateColumns: Dictionary of key-value pairs to append
		// - records: criteria command to process
		// - model: The root ComplexTypeInfo to process
		// - tableName: The table name
		//
		protected internal NDL<NhS> O(Lt<string, string> aggregateColumns, NhS[] records, NwB model, string tableName)
		{

			// Rewrites aggregate values in place on the given records and returns them in the same
			// order. For every record and aggregate key, each occurrence's XML is parsed with eBt.
			// Keys starting with tableName, compared case-insensitively, are mapped whole onto the
			// model element named by their mapping. Other keys are treated as a column or a set of
			// rows and spread into separate keys. Keys that produced nothing are set to null.
			NDL<NhS> result = new NDL<NhS>();

			Lt<string, string> namespaces = new Lt<string, string>();

			// The same three platform prefixes as in v are added, so the XML from M declares only
			// prefixes outside these.
			namespaces.E("platformMsgs", string.Format("urn:messages_{0}.platform.webservices.netsuite.com", I(bdb)));
			namespaces.E("platformCore", string.Format("urn:core_{0}.platform.webservices.netsuite.com", I(bdb)));
			namespaces.E("platformCommon", string.Format("urn:common_{0}.platform.webservices.netsuite.com", I(bdb)));

			NDt keys = aggregateColumns.u();
			for (int index = 0; index < records.Length; ++index)
			{
				NhS record = records[index];

				keys = aggregateColumns.u();
				while (keys.mZ())
				{

					bool unprocessed = true;
					string key = (string)keys.ma();

					// Occurrences are handled independently, but unprocessed is shared across
					// them, so a single successful occurrence keeps the key.
					for (int occurrence = 0; occurrence < record.mS(key); ++occurrence)
					{
						// A fresh parser is made for every occurrence and given
						// ResolveXPathOnSet=false through parser.h before parser.z receives the
						// XML.
						eBt parser = new eBt();

						parser.h("ResolveXPathOnSet=false");
						try
						{

							// An occurrence for which hy.ua holds is skipped and leaves
							// unprocessed as it was.
							string xml = record.cB(key, occurrence);
							if (!hy.ua(xml))
							{

								// Check if this is an aggregate
								if (!hy.ua(tableName) && key.ToLower().StartsWith(tableName.ToLower())) {

									// If so, just append it and process it
									parser.z(xml);

									parser.P("/[1]"); // Ignore the command element '<Aggregate>' (also known as the root element).

									string mapping = aggregateColumns.E(key);
									string remaining = mapping;
									// Walks the mapping one '_'-separated segment at a time. For
									// mapping "A_B_C", h is applied with "A" to the model, then
									// with "B" to that result, then with "C".
									NwB element = model;

									// Get the parent node
									while (remaining.IndexOf('_') > -1)
									{
										string segment = NgU.k(remaining, 0, remaining.IndexOf('_'));
										element = h(element, segment);
										remaining = NgU.E(remaining, remaining.IndexOf('_') + 1);
									}

									element = h(element, remaining);
									// A null element leaves the key unprocessed, so the key is set
									// to null once all occurrences are done.
									if (element != null)
									{

										// Produce the corresponding XML
										string elementXml = M(element, "            ", parser, false, namespaces, true);
										// M runs with writeTag false and escape true, so only the
										// content of the mapped element is produced. That content
										// replaces the same occurrence.
										record.Hc(key, elementXml, occurrence);

										unprocessed = false;
									}
								} else {

									// Otherwise, guess what it is, whether it is a row or a column, and then process it.
									if (xml.StartsWith("<Row>"))
									{
										// A value that begins with a Row element is wrapped in a
										// Top root, so the rows become children of a single root.
										xml = "<Top>\r\n" + xml + "\r\n</Top>";
									}
									parser.z(xml);
									parser.P("/[1]"); // Ignore the command element '<Column>', '</Column>'

									// Remove whatever was appended (i.e. 'RecordRef_internalId:::' - there is a '_' in that string).
									string columnName = "";

									// The column is named by the text after the first '_' of
									// parser.M(), or by all of that text when there is no '_'.
									if (parser.M().IndexOf('_') > -1)
									{
										columnName = parser.M().Substring(parser.M().IndexOf('_') + 1);
									}
									else
									{
										columnName = parser.M();
									}

									// A null element, or a root without Row children, falls
									// through to the custom field list case below.
									NwB element = this.h(model, columnName);

									// Column XML header with record header...
									if (parser.E() > 0 && "row".Equals(parser.D(0).ToLower()) && element != null)
									{

										// An aggregate with exactly one child, held directly or
										// through its NwA parent C, is replaced by that child. Row
										// fields are then looked up inside that child.
										if (element is NwA && ((NwA)(object)element).G.k() == 1)
										{
											element = ((NwA)(object)element).G.g(0);
										}
										else if (element.C != null && element.C is NwA && ((NwA)(object)element.C).G.k() == 1)
										{
											element = ((NwA)(object)element.C).G.g(0);
										}

										// Row r of the parsed value is written into occurrence r
										// of the record, so each row becomes one occurrence of
										// every field key.
										for (int row = 0; row < parser.E(); ++row)
										{

											parser.P("/[1]/[" + (row + 1) + "]");

											for (int field = 0; field < parser.E(); ++field)
											{

												string fieldName = parser.D(field);
												parser.P("/[1]/[" + (row + 1) + "]/" + fieldName);

												// A field without children is a plain value. It is
												// stored under columnName, extended with "_" and the
												// text after the field name's first '_' when the
												// name has one.
												if (parser.E() == 0)
												{
													string fieldKey = columnName;
													if (fieldName.IndexOf('_') > 0)
													{
														fieldKey = columnName + "_" + NgU.E(fieldName, fieldName.IndexOf('_') + 1);
													}

													string fieldValue = parser.Q();
													// Each plain value is passed through hy.Og before it
													// is stored at the row's occurrence.
													record.Hc(fieldKey, hy.Og(fieldValue), row);

													// key comes lower-cased from aggregateColumns, as N
													// builds it, so the built key is lower-cased before
													// the comparison.
													if (fieldKey.ToLower().Equals(key))
													{
														unprocessed = false;
													}
												}
												else
												{

													// The suffix from E() is removed before the model
													// lookup and appended again for the stored column
													// name. Example: with suffix "Aggregate" and field
													// "ItemAggregate", the length passed to NgU.k is 13
													// - 9 = 4. The XML is then stored under columnName,
													// "_", the shortened name and "Aggregate".
													if (!hy.ua(E()) && fieldName.EndsWith(E()))
													{
														fieldName = NgU.k(fieldName, 0, fieldName.Length - E().Length);
													}

													// The nested field is written as content only
													// (writeTag false), and its custom field values are
													// not passed through hy.Op.
													string elementXml = M(this.h(element, fieldName), "            ", parser, false, namespaces, false);
													record.Hc(columnName + "_" + fieldName + E(), elementXml, row);

													if ((columnName + "_" + fieldName + E()).ToLower().Equals(key))
													{
														unprocessed = false;
													}
												}

												// parser.P is given the row path again after every
												// field, because the field handling passes other
												// paths to it.
												parser.P("/[1]/[" + (row + 1) + "]");
											}

											parser.P("/[1]");
										}
									}
									else
									{

										// This branch is for bulk operations only.
										if (key.Equals("customfieldlistaggregate"))
										{
											// The custom field list case fills only occurrence 0,
											// from the model's CustomFieldList element.
											element = this.h(model, "CustomFieldList");
											if (!(element == null))
											{
												string elementXml = M(element, "            ", parser, false, namespaces, false);
												record.Hc(key, elementXml, 0);
												unprocessed = false;
											}
										}
									}
								}
							}
						}
						catch (System.Exception)
						{
							// Any exception while handling an occurrence, including one from a
							// model lookup, is reported as invalid aggregate XML and ends the
							// whole call.
							throw Nvo.v("Core", "The aggregate is not valid XML.");
						}
					}

					if (unprocessed)
					{
						// Keys that produced output at no occurrence are set to null on the
						// record.
						record.cF(key, null);
					}
				}

				// It's important to make sure the "1+ entries" in the search value
				// had been properly configured (and thus, removed)
				if (record.mS("internalid") > 0)
				{
					record.cF("internalid", record.cB("internalid", 0));
				}

				result.Add(record);
			}

			return result;
		}

		// Produce the XML of an element from the parsed aggregate value
		protected internal string M(NwB element, string indent, eBt parser, bool writeTag, Lt<string, string> namespaces, bool escape)
		{

			// Writes one model element from the parser's current node. With writeTag, the tag
			// takes its xsi:type from a parsed "type" attribute, or else from the model unless the
			// model's type namespace is "xsd", and mapped attributes follow. For an NwA, each
			// parsed child is matched to a model member through h and written recursively. An
			// unmatched child named "value" becomes a platformCore:value, and other unmatched
			// children are dropped. The content of the NwA parent C follows without a tag of its
			// own.
			NgF xml = new NgF();
			NDL<string> declared = new NDL<string>();
			bool hasChildren = false;
			string attributes = "";

			if (writeTag)
			{

				// Get the elements attributes
				for (int index = 0; index < parser.v(); ++index)
				{
					string attributeName = parser.g(index).ToLower();
					if (attributeName.Equals("type"))
					{
						attributes = attributes + " xsi:type=\"" + parser.N(index) + "\"";
					}
				}

				if (attributes.Equals("") && !hy.ua(element.v) && !hy.ua(element.u) && !element.u.Equals("xsd"))
				{
					attributes = attributes + " xsi:type=\"" + element.u + ":" + element.v + "\"";
				}

				string declaration = GetNamespaceDeclaration(element, namespaces);
				if (declaration.Length > 0)
				{
					declared.Add(element.o);
				}

				xml.VH(indent + "<" + element.o + ":" + element.l + attributes);
				AppendAttributes(element, parser, xml, namespaces, declared);
			}

			if (element is NwA)
			{

				if (writeTag)
				{
					xml.VH(">\r\n");
				}

				for (int index = 0; index < parser.E(); ++index)
				{
					hasChildren = true;
					NwB child = h(element, parser.D(index));
					// The recursive call passes child paths to parser.P, so the saved path is
					// passed back after each child. The next index is then read under the same
					// parent.
					string currentPath = parser.f();

					if (child != null)
					{
						parser.P(currentPath + "/[" + (index + 1) + "]");
						xml.VH(M(child, "  " + indent, parser, true, namespaces, escape) + "\r\n");
						parser.P(currentPath);
					}
					else if (parser.D(index).ToLower().Equals("value"))
					{
						// this case is for custom field lists
						// The structure so far has been:
						// <platformCore:customField>
						//  <platformCore:value>
						parser.P(parser.f() + "/[" + (index + 1) + "]");

						// Re-configure the attributes
						attributes = "";
						// Only type, internalid, typeid, scriptid and externalid, compared in
						// lower case, are carried over, each with its xsi or platformCore prefix.
						// Any other attribute of the value is dropped.
						for (int attribute = 0; attribute < parser.v(); ++attribute)
						{
							string attributeName = parser.g(attribute).ToLower();
							if (attributeName.Equals("type"))
							{
								attributes = attributes + " xsi:type=\"" + parser.N(attribute) + "\"";
							}
							else if (attributeName.Equals("internalid"))
							{
								attributes = attributes + " platformCore:internalId=\"" + parser.N(attribute) + "\"";
							}
							else if (attributeName.Equals("typeid"))
							{
								attributes = attributes + " platformCore:typeId=\"" + parser.N(attribute) + "\"";
							}
							else if (attributeName.Equals("scriptid"))
							{
								attributes = attributes + " platformCore:scriptId=\"" + parser.N(attribute) + "\"";
							}
							else if (attributeName.Equals("externalid"))
							{
								attributes = attributes + " platformCore:externalId=\"" + parser.N(attribute) + "\"";
							}
						}

						// escape decides whether the value text goes through hy.Op. The aggregate
						// O passes true for whole aggregates and false for rows and custom field
						// lists.
						string content = escape ? hy.Op(parser.Q()) : parser.Q();
						xml.VH(indent + "  <platformCore:value" + attributes + ">" + content + "</platformCore:value>\r\n");
						parser.P(currentPath);
					}
				}
			}
			else
			{

				if (writeTag)
				{
					xml.VH(">");

					// Format the value
					string formatted = o(parser.Q(), element.v);
					xml.VH(formatted);
				}
			}

			if (!(element.C == null))
			{
				// The parent's content is written at the same indent. It adds a line break and
				// counts as children only when it is non-empty.
				string parentXml = M(element.C, indent, parser, false, namespaces, escape);
				if (parentXml.Length > 0)
				{
					xml.VH("\r\n" + parentXml);
					hasChildren = true;
				}
			}

			if (writeTag)
			{
				// The closing tag is indented only when children were written, so a leaf closes on
				// the same line as its value.
				if (hasChildren)
				{
					xml.VH(indent);
				}
				xml.VH("</" + element.o + ":" + element.l + ">");
			}

			// Prefixes that this element declared are passed to namespaces.Q once the element is
			// complete, as BuildElementXml also does.
			for (int index = 0; index < declared.k(); ++index)
			{
				namespaces.Q(declared.g(index));
			}

			string result = xml.ToString();
			return result;

		}

		/// <summary>
		/// For an NwA, each parsed attribute whose name h resolves in the model is written with the
		/// model member's prefix and name and the parsed value. Its namespace declaration follows
		/// when GetNamespaceDeclaration returns one, and that prefix is recorded in declared. The
		/// parent C is then processed the same way.
		/// </summary>
		private void AppendAttributes(NwB element, eBt parser, NgF xml, Lt<string, string> namespaces, NDL<string> declared)
		{
			if (element is NwA)
			{
				for (int index = 0; index < parser.v(); ++index)
				{
					NwB attribute = h(element, parser.g(index));
					if (!(attribute == null))
					{
						xml.VH(" " + attribute.o + ":" + attribute.l + "=\"" + parser.N(index) + "\"");

						string declaration = GetNamespaceDeclaration(attribute, namespaces);
						if (declaration.Length > 0)
						{
							xml.VH(declaration);
							declared.Add(attribute.o);
						}
					}
				}
			}

			if (!(element.C == null))
			{
				AppendAttributes(element.C, parser, xml, namespaces, declared);
			}
		}

		/// <summary>
		/// Extends columns with the columns of aggregate tables that the results actually use.
		/// Nothing happens when the Nvw.k property equals "ignore" in any case. Otherwise each
		/// top-level mapping is checked against records and otherRecords. When a record has a value
		/// matching mapping + "_*", the columns of tableName + "_" + mapping are loaded through
		/// gh.j, and those not already in columnNames are appended to both lists.
		/// </summary>
		protected internal void T(Lt<string, string> aggregateColumns, string tableName, Ae output, NDL<string> columnNames, NDL<EvdeFen.Sql.ColumnInfo> columns, NDL<NhS> records, NDL<NhS> otherRecords)
		{

			String mode = bdb.GetConnectionProperty(Nvw.k);

			if (hy.ua(mode) || !mode.ToLower().Equals("ignore"))
			{

				NDt keys = aggregateColumns.u();
				while (keys.mZ())
				{
					string key = (string)keys.ma();

					// Skip nested aggregates and the custom field list aggregate
					if (key.IndexOf('_') > 0 || key.ToLower().EndsWith("customfieldlistaggregate"))
					{
						continue;
					}

					string aggregate = aggregateColumns.E(key);
					// Example: mapping "Addr" gives the pattern "Addr_*". For tableName "Customer"
					// it gives the table name "Customer_Addr" below.
					string pattern = aggregate + "_*";

					// Check if the aggregate appears in the results
					bool found = false;
					// Either list may be null, and found stops both scans at the first hit.
					if (!(records == null))
					{
						for (int index = 0; index < records.k() && !(found); ++index)
						{
							NhS record = records.g(index);
							if (record.mp(pattern).Length > 0)
							{
								found = true;
							}
						}
					}

					if (!(otherRecords == null))
					{
						for (int index = 0; index < otherRecords.k() && !(found); ++index)
						{
							NhS record = otherRecords.g(index);
							if (record.mp(pattern).Length > 0)
							{
								found = true;
							}
						}
					}

					if (!found)
					{
						continue;
					}

					// Process it - only the columns that do not exist in the table (like
					// MemberSubsidiariesAggregate) are added.
					string aggregateTable = tableName + "_" + aggregate;

					// Only the internal columns count, since the aliases might clash with another table's, which would
					// cause exceptions in ResultSetMetaData.GetColumns
					bda.cF("query:table", aggregateTable);

					C.Clear();

					try
					{
						EvdeFen.Sql.ColumnInfo[] aggregateColumnInfos = gh.j(R, aggregateTable);
						foreach (EvdeFen.Sql.ColumnInfo column in aggregateColumnInfos)
						{
							// columnNames prevents duplicates, so a column already in the table,
							// or one added by an earlier aggregate, is not added again.
							if (!(columnNames.Contains(column.GetColumnName())))
							{
								columns.Add(column);
								columnNames.Add(column.GetColumnName());
							}
						}
					} catch (System.Exception) {
						/* If the combined aggregate table is missing, the aggregate is silently skipped. */
					}
				}
			}
		}

		/// <summary>
		/// Appends every column of tableName to columns and columnNames. For each column of
		/// internal type "aggregate", it also maps hy.uZ of the column name, lower-cased, to hy.uZ
		/// of the internal column name. T and the aggregate O read that map.
		/// </summary>
		protected internal void N(NDL<EvdeFen.Sql.ColumnInfo> columns, NDL<string> columnNames, Lt<string, string> aggregateColumns, NNv context, string tableName)
		{

			EvdeFen.Sql.ColumnInfo[] tableColumns = gh.j(context, tableName);
			foreach (EvdeFen.Sql.ColumnInfo column in tableColumns)
			{
				columns.Add(column);
				columnNames.Add(column.GetColumnName());

				// Within Get and GetList methods, the Aggregate columns can only be formatted if the original
				// table is also selected. If the original table is not selected, the original column name
				// should be mapped for writing within the TableData object.
				if (column.GetExtraInfo("other:internaltype").Equals("aggregate"))
				{
					aggregateColumns.E(hy.uZ(column.GetColumnName()).ToLower(), hy.uZ(column.GetExtraInfo("other:internalcolumnname")));
				}
			}

		}

		/// <summary>
		/// Fetches records by internal id through a search and groups the returned rows. A row
		/// value is copied only when its name is in wanted and, lower-cased, in selected. In custom
		/// list mode the fixed value columns are used and every row feeds one entry keyed
		/// "customList". Otherwise, rows are grouped by their internalid. Each copied value is
		/// stored with cF under its name plus "#".
		/// </summary>
		protected internal Lt<string, NhS> e(NDL<EvdeFen.Sql.ColumnInfo> columns, NwB model, EvdeFen.Sql.TableInfo table, NDL<string> ids, NDL<string> selected, Ae output, string prefix, bool customList)
		{

			LX<string> wanted = new LX<string>();
			Lt<string, NhS> results = new Lt<string, NhS>();

			if (customList)
			{
				wanted.Add("valueid");
				wanted.Add("value");
				wanted.Add("isinactive");

				// Not required for this special case
				selected.Add("valueid");
				selected.Add("value");
				selected.Add("isinactive");
				selected.Add("abbreviation");
			}
			else
			{

				wanted.Add("internalid");
				foreach (EvdeFen.Sql.ColumnInfo column in columns)
				{
					if (!column.GetIsHidden())
					{

						// Columns for which k returns true are selected, and also wanted when
						// their lowercase name starts with prefix. Other custom columns are only
						// wanted, so they are copied only if the caller's selected list already
						// contains them.
						if (this.k(column, model))
						{

							// Lowercase the name
							string name = hy.uZ(column.GetColumnName()).ToLower();
							selected.Add(name);

							if (name.StartsWith(prefix.ToLower()))
							{
								wanted.Add(name);
							}

						}
						else
						{

							// Custom fields are requested as well
							if (hy.r(column.GetExtraInfo("other:iscustom"), false))
							{
								wanted.Add(hy.uZ(column.GetColumnName().ToLower()));
							}
						}
					}
				}
			}

			NhS result = null;

			NgF criteria = new NgF();

			string searchName = table.GetExtraInfo("other:searchname");
			string searchType = table.GetExtraInfo("other:searchtype");
			bool memorized = bdb.r(Nvw.G, false);

			foreach (string id in ids)
			{
				// The first id opens the criteria, the basic element and the internalId anyOf
				// condition. Each later id adds one more searchValue to that condition, and with
				// no ids the criteria stay empty.
				if (criteria.j() > 0)
				{
					criteria.VH(string.Format("            <platformCore:searchValue platformCore:internalId=\"{0}\" ></platformCore:searchValue>\r\n", hy.Op(id)));
				}
				else
				{

					// Create the criteria object
					criteria.VH("    <platformSearch:criteria>\r\n");
					criteria.VH("      <platformSearch:basic>\r\n");

					// The memorized condition is written only for search names ending in
					// TransactionSearchAdvanced. Its value comes from bdb.r(Nvw.G, false).
					if (searchName.EndsWith("TransactionSearchAdvanced"))
					{
						// Set the Memorized flag
						criteria.VH("        <platformCommon:memorized>\r\n          <platformCore:searchValue>" + (memorized ? "true" : "false") + "</platformCore:searchValue>\r\n        </platformCommon:memorized>\r\n");
					}

					criteria.VH("        <platformCommon:internalId platformCommon:operator=\"anyOf\">\r\n");
					criteria.VH("            <platformCore:searchValue platformCore:internalId=\"" + hy.Op(id) + "\"></platformCore:searchValue>\r\n");
				}
			}

			if (criteria.j() > 0)
			{
				criteria.VH("        </platformCommon:internalId>\r\n");
				// The type condition is added for TransactionSearchAdvanced searches whose
				// searchType passes hy.ua, and for every ItemSearchAdvanced search.
				if ((!(hy.ua(searchType)) && searchName.EndsWith("TransactionSearchAdvanced")) || searchName.EndsWith("ItemSearchAdvanced"))
				{
					// Limit by type to avoid crashes caused by unsupported CustomField error
					criteria.VH("        <platformCommon:type platformCommon:operator=\"anyOf\">\r\n");
					criteria.VH("          <platformCore:searchValue>" + hy.Op(searchType) + "</platformCore:searchValue>\r\n");
					criteria.VH("        </platformCommon:type>\r\n");
				}
				criteria.VH("      </platformSearch:basic>\r\n");
				criteria.VH("    </platformSearch:criteria>\r\n");
			}

			// Append aggregates
			bda.cF("pushexactnetsuiteaggregates", "true");

			var search = new NpA();
			var options = new NpD();

			options.E(criteria.ToString());
			options.g(true); // Exclude inactive records

			search.s(R, table.GetTableName(), -1, false, options, 1, table.GetTableName());

			LX<NhS> rows = search.W();

			Nge<NhS> rowEnumerator = rows.h();
			try
			{
				while (rowEnumerator.MoveNext())
				{
					NhS row = rowEnumerator.get_Current();
					if (customList)
					{
						// In custom list mode, one record created on the first row collects the
						// values of every row.
						if (results.b() == 0)
						{
							// Create the node and add it
							result = R.me();
							results.E("customList", result);
						}
						result.cF("valueid#", row.mF("valueid"));
						result.cF("value#", row.mF("value"));
						result.cF("isinactive#", row.mF("isinactive"));
						result.cF("abbreviation#", row.mF("abbreviation"));
					} else {
						// Rows that share an internal id merge into the same record, which is
						// created with R.me() the first time that id appears.
						if (results.ContainsKey(row.mF("internalid")))
						{
							result = results.E(row.mF("internalid"));
						}
						else
						{
							// Create the node and add it
							result = R.me();
							results.E(row.mF("internalid"), result);
						}

						// Go ahead and add it
						string[] names = row.mp("*");
						for (int index = 0; index < names.Length; ++index)
						{
							if (wanted.Contains(names[index]))
							{
								if (selected.Contains(names[index].ToLower()))
								{
									result.cF(names[index] + "#", row.mF(names[index]));
								}
							}
						}
					}
				}
			}
			finally
			{
				// The enumerator is disposed even when handling a row throws.
				if (rowEnumerator != null)
				{
					((System.IDisposable)rowEnumerator).Dispose();
				}
			}

			return results;
		}

  #endregion

  #region SOAP

		/// <summary>
		/// Rejects an empty table name first. It then reads the rows of that cache table from the
		/// connection's cache, wrapping any cache error in he, and calls b(true) on each row
		/// through NhL before returning them.
		/// </summary>
		public NhS[] X(string tableName)
		{
			if (hy.ua(tableName))
			{
				throw Nvo.v("NetSuiteProviderQueryValidation", "The name of the temporary table used to perform the bulk operation could not be determined.");
			}

			gg cache = bdb.b();

			NhS[] rows = null;

			try
			{
				rows = cache.E(tableName);
			}
			catch (System.Exception ex)
			{
				throw new he(ex);
			}

			for (int index = 0; index < rows.Length; ++index)
			{
				((NhL)(object)rows[index]).b(true);
			}

			NhS[] result = rows;
			return result;
		}

		/// <summary>
		/// Maps an operation name to a new operation object by exact, case-sensitive comparison. An
		/// unknown name yields null, so callers must check the result.
		/// </summary>
		public t f(string operationName)
		{
			t operation = null;

			if (operationName.Equals("netsuiteAddList"))
			{
				operation = new Npv();
			}
			else if (operationName.Equals("netsuiteAddListAsync"))
			{
				operation = new Npw();
			}
			else if (operationName.Equals("netsuiteAttach"))
			{
				operation = new Npo();
			}
			else if (operationName.Equals("netsuiteCheckAsyncStatus"))
			{
				operation = new NpS();
			}
			else if (operationName.Equals("netsuiteDeleteList"))
			{
				operation = new NpJ();
			}
			else if (operationName.Equals("netsuiteDeleteListAsync"))
			{
				operation = new Npk();
			}
			else if (operationName.Equals("netsuiteDescribeNativeLists"))
			{
				operation = new Npt();
			}
			else if (operationName.Equals("netsuiteExecuteSoapRequest"))
			{
				operation = new NvN();
			}
			else if (operationName.Equals("netsuiteGetAll"))
			{
				operation = new Nvh();
			}
			else if (operationName.Equals("netsuiteGetAllCustomizations"))
			{
				operation = new NvX();
			}
			else if (operationName.Equals("netsuiteGetAsyncResults"))
			{
				operation = new NvD();
			}
			else if (operationName.Equals("netsuiteGetCustomizationBasicInformation"))
			{
				operation = new NvA();
			}
			else if (operationName.Equals("netsuiteGetDataCenterUrls"))
			{
				operation = new NvU();
			}
			else if (operationName.Equals("netsuiteSearchDeleted"))
			{
				operation = new Nvt();
			}
			else if (operationName.Equals("netsuiteGetList"))
			{
				operation = new NvI();
			}
			else if (operationName.Equals("netsuiteGetRoles"))
			{
				operation = new Nvm();
			}
			else if (operationName.Equals("netsuiteGetSavedSearch"))
			{
				operation = new NvF();
			}
			else if (operationName.Equals("netsuiteGetServerTime"))
			{
				operation = new Nvr();
			}
			else if (operationName.Equals("netsuiteListSimpleTypeValues"))
			{
				operation = new Nvc();
			}
			else if (operationName.Equals("netsuiteLogin"))
			{
				operation = new Nvp();
			}
			else if (operationName.Equals("netsuiteLogout"))
			{
				operation = new Nvv();
			}
			else if (operationName.Equals("netsuiteSearch"))
			{
				operation = new Nvk();
			}
			else if (operationName.Equals("netsuiteSearchMoreWithId"))
			{
				operation = new NvZ();
			}
			else if (operationName.Equals("netsuiteUpdateList"))
			{
				operation = new NwN();
			}
			else if (operationName.Equals("netsuiteUpdateListAsync"))
			{
				operation = new Nwe();
			}
			else if (operationName.Equals("netsuiteUpsertList"))
			{
				operation = new NwX();
			}
			else if (operationName.Equals("netsuiteUpsertListAsync"))
			{
				operation = new NwD();
			}
			else if (operationName.Equals("netsuiteUploadFile"))
			{
				operation = new Nwh();
			}
			else if (operationName.Equals("netsuiteDownloadFile"))
			{
				operation = new Nvq();
			}

			t result = operation;
			return result;
		}

		/// <summary>
		/// Sends record XML fragments in batches and records the outcome. Each fragment goes into
		/// the "record" entry of bda at positions 0, 1 and so on within its batch. A full batch is
		/// sent through Q, with the session retry, and the final partial batch through the
		/// context's Hi call; C is copied into responses after each send. Async mode then records
		/// job info through g, and otherwise LastResultInfo gets one row per success or per error.
		/// </summary>
		protected internal void S(string tableName, t operation, NDL<string> records, Ae output, bool resetInfo, bool excludeListId, string tempTable)
		{

			bool useAsync = bdb.r(Nvw.kB, false);
			int maxBatch = useAsync ? 200 : 100;
			// Example: synchronous mode with bdb.E returning 250 gives 100. A value below 1 falls
			// back to the record count, so 30 records with a setting of 0 go out as one batch of
			// 30.
			int batchSize = bdb.E(Nvw.bes, maxBatch);

			// Some checks to ensure the batch size is fine, in case it is incorrectly configured.
			if (batchSize < 1)
			{
				batchSize = records.k();
			}

			if (batchSize > maxBatch)
			{
				batchSize = maxBatch;
			}

			// In async mode, Npv, NpJ, NwN and NwX are swapped for Npw, Npk, Nwe and NwD. These
			// are the types f returns for the matching Async names.
			if (useAsync)
			{

				if (operation is Npv)
				{
					operation = new Npw();
				}
				else if (operation is NpJ)
				{
					operation = new Npk();
				}
				else if (operation is NwN)
				{
					operation = new Nwe();
				}
				else if (operation is NwX)
				{
					operation = new NwD();
				}
			}

			NDL<NhS> responses = new NDL<NhS>();

			int pending = 0;
			// pusherrors is set on the shared parameters before any batch, and nothing here
			// removes it afterwards.
			bda.cF("pusherrors", "true");

			int position = 0;

			// The "record" entry is passed to mL before the first batch and after every full
			// batch, and position restarts at 0 each time.
			bda.mL("record");

			// Send the records in batches
			for (int index = 0; index < records.k(); ++index)
			{

				bda.Hc("record", records.g(index), position++);
				pending++;

				// Example: 250 records with a batch size of 100 send 100 and 100 through Q, and
				// the last 50 through Hi.
				if (pending == batchSize)
				{

					// Process the current batch
					C.Clear();

					Q(operation, R, bda, output);
					for (int item = 0; item < C.k(); ++item)
					{
						responses.Add(C.g(item));
					}

					pending = 0;
					position = 0;
					bda.mL("record");
				}
			}

			if (pending != 0)
			{
				C.Clear();
				((NNw)(object)R).Hi(operation, bda, output);
				for (int item = 0; item < C.k(); ++item)
				{
					responses.Add(C.g(item));
				}
			}

			gg cache = bdb.b();

			// The async path records job information through g and leaves LastResultInfo alone.
			// resetInfo decides whether cache.s("Info") runs first.
			if (useAsync)
			{
				// Use Info table
				g(tableName, resetInfo);
			}
			else
			{

				try
				{
					cache.s("LastResultInfo");
				}
				catch (System.Exception ex)
				{
					throw new he(ex);
				}

				// The result table has InternalId and ExternalId columns, plus ListId unless
				// excludeListId is set.
				EvdeFen.Sql.ColumnInfo[] resultColumns = excludeListId ? new EvdeFen.Sql.ColumnInfo[2] : new EvdeFen.Sql.ColumnInfo[3];
				resultColumns[0] = new EvdeFen.Sql.ColumnInfo("InternalId", 16, 255);
				resultColumns[1] = new EvdeFen.Sql.ColumnInfo("ExternalId", 16, 255);
				if (!(excludeListId))
				{
					resultColumns[2] = new EvdeFen.Sql.ColumnInfo("ListId", 16, 255);
				}

				try
				{
					cache.Q(resultColumns);
				}
				catch (System.Exception ex)
				{
					throw new he(ex);
				}

				for (int index = 0; index < responses.k(); ++index)
				{
					NhS response = responses.g(index);

					string internalId = response.mF("baseref_internalid");
					string externalId = response.mF("baseref_externalid");

					// Each error message of a response becomes its own row with Success False, its
					// errorcode occurrence and the response's ids. One record can therefore
					// produce several rows.
					if (response.mS("errormessage") > 0)
					{
						// It's possible to have multiple errors per record pushed to the errors column
						for (int error = 0; error < response.mS("errormessage"); ++error)
						{
							NhS row = R.me();
							string message = response.cB("errormessage", error);
							string code = response.mS("errormessage") > error ? response.cB("errorcode", error) : "";

							row.cF("ErrorMessage", message);
							row.cF("ErrorStatusCode", code);
							row.cF("Success", "False");
							row.cF("InternalId", internalId);
							row.cF("ExternalId", externalId);
							row.cF("ListId", "1");

							try
							{
								cache.E("LastResultInfo", row);
							}
							catch (System.Exception ex)
							{
								throw new he(ex);
							}
						}

					} else {

						// A response without error messages yields one row with Success True.
						NhS row = R.me();
						row.cF("Success", "True");
						row.cF("InternalId", internalId);
						row.cF("ExternalId", externalId);
						row.cF("ListId", "1");

						try
						{
							cache.E("LastResultInfo", row);
						}
						catch (System.Exception ex)
						{
							throw new he(ex);
						}
					}
				}
			}

			try
			{
				// cache.s runs for tempTable after the results are written, in both modes.
				cache.s(tempTable);
			}
			catch (System.Exception ex)
			{
				throw new he(ex);
			}

			// Clean results to avoid memory problems
			C.Clear();
		}

		/// <summary>
		/// Finds a member named name, compared with NgU.M, by searching the parent chain first,
		/// then the attributes H, then the children G. Because parents are searched first, a name
		/// present at both levels resolves to the parent's member. Null means no match anywhere.
		/// </summary>
		protected internal NwB h(NwB element, string name)
		{
			NwB found = null;

			// Check the parent element first.
			if (element.C != null)
			{
				found = this.h(element.C, name);
			}

			// Then check the attributes and the children of this element
			if (found == null && element is NwA)
			{
				NwA aggregate = (NwA)(object)element;
				for (int index = 0; index < aggregate.H.k(); ++index)
				{
					NwB candidate = aggregate.H.g(index);
					if (NgU.M(name, candidate.l))
					{
						found = candidate;
						break;
					}
				}

				if (found == null)
				{
					for (int index = 0; index < aggregate.G.k(); ++index)
					{
						NwB candidate = aggregate.G.g(index);
						if (NgU.M(name, candidate.l))
						{
							found = candidate;
							break;
						}
					}
				}
			}

			NwB result = found;
			return result;
		}

		/// <summary>
		/// Writes async job information into the Info cache table. When resetInfo is true,
		/// cache.s("Info") runs first. Nothing more is written when C is empty; otherwise one row
		/// is stored and C is cleared.
		/// </summary>
		protected internal void g(string tableName, bool resetInfo)
		{

			gg cache = bdb.b();
			if (resetInfo)
			{
				try
				{
					cache.s("Info");
				}
				catch (System.Exception ex)
				{
					throw new he(ex);
				}
			}

			if (C.k() > 0)
			{

				// Insert the JobId, Status, and TableName.
				EvdeFen.Sql.ColumnInfo[] infoColumns = new EvdeFen.Sql.ColumnInfo[3];
				infoColumns[0] = new EvdeFen.Sql.ColumnInfo("JobId", 16, 30);
				infoColumns[1] = new EvdeFen.Sql.ColumnInfo("Status", 16, 30);
				infoColumns[2] = new EvdeFen.Sql.ColumnInfo("TableName", 16, 255);

				try
				{
					cache.Q("Info", infoColumns);
				}
				catch (System.Exception ex)
				{
					throw new he(ex);
				}

				// S clears C before every send, so C holds only the last batch's responses here,
				// and of those only the first one's jobid and status are stored with tableName.
				NhS response = C.g(0);
				NhS row = R.me();
				row.cF("jobid", response.mF("netsuite:jobid"));
				row.cF("status", response.mF("netsuite:status"));
				row.cF("tablename", tableName);
				try
				{
					cache.E("Info", row);
				}
				catch (System.Exception ex)
				{
					throw new he(ex);
				}

				C.Clear();
			}
		}

		/// <summary>
		/// Returns the suffix that aggregate field names carry: "Aggregate" when bdb.r(Nvw.j, true)
		/// returns false, and "" otherwise. The value is cached in B, so the property is read at
		/// most once per instance.
		/// </summary>
		protected internal string E()
		{
			if (this.B == null)
			{
				bool omitSuffix = bdb.r(Nvw.j, true);
				if (!(omitSuffix))
				{
					this.B = "Aggregate";
				}
				else
				{
					this.B = "";
				}
			}

			string suffix = this.B;
			return suffix;
		}




  #endregion

  #region Helpers

		/// <summary>
		/// Turns the API version into a number, using "2016_1" when there is no connection or no
		/// version. A version longer than five characters with '_' at index 4 has the underscore
		/// replaced by '.', so "2016_1" reaches hy.O as "2016.1", read with the invariant culture.
		/// Other forms are passed as they are, with -1 as the fallback argument.
		/// </summary>
		public double Q()
		{
			// Get the API version being used
			string version = "2016_1";
			if (!(bdb == null) && !hy.ua(I(bdb)))
			{
				version = I(bdb);
			}

			double number = -1;

			if (version.Length > 5 && version.IndexOf('_') == 4)
			{
				number = hy.O(version.Replace('_', '.'), number, System.Globalization.CultureInfo.InvariantCulture);
			}
			else
			{
				number = hy.O(version, number, System.Globalization.CultureInfo.InvariantCulture);
			}

			double result = number;
			return result;
		}

		// Retrieve the API version from the connection
		public static string I(DX connection)
		{
			// Get the API version being used
			string version = "2016_1";
			// The Nvw.kU property replaces the "2016_1" default unless hy.ua returns true for it.
			if (!(hy.ua(connection.GetConnectionProperty(Nvw.kU))))
			{
				version = connection.GetConnectionProperty(Nvw.kU);
			}

			string result = version;
			return result;
		}

		// Convert the date to the given UTC offset and return it as yyyy-MM-dd
		public string I(string offset, string date)
		{
			// A date for which hy.ua holds is returned as given.
			string result = date;
			if (!(hy.ua(result)))
			{
				hq value = hq.A(date, "").g();

				if (!(hy.ua(offset)))
				{

					// The parts before and after the colon, taken with NgU.k and NgU.E, are
					// joined, so "+05:30" reaches hy.k as "+0530". -7 is passed to hy.k as its
					// fallback.
					if (offset.IndexOf(':') > 0)
					{
						offset = NgU.k(offset, 0, offset.IndexOf(':')) + NgU.E(offset, offset.IndexOf(':') + 1);
					}

					int parsed = hy.k(offset, -7);
					int hours = parsed;
					int minutes = 0;

					// Numbers of three or more digits are split into hours and minutes. 530 gives
					// 5 and 30, and -530 gives -5 and -30, because C# division and remainder keep
					// the sign. Smaller values such as 5 or -8 are taken as whole hours.
					if (parsed >= 100 || parsed <= -100)
					{
						hours = parsed / 100;
						minutes = parsed % 100;
					}

					value.k(hours);
					value.f(minutes);

					if (value.z() > 12)
					{
						value.P(1);
					}

					result = value.D("yyyy-MM-dd");

				} else {

					// Without an offset, use UTC-8
					value.k(-8);

					if (value.z() > 4 || (value.z() == 4 && value.Vi() > 0))
					{
						value.P(1);
					}

					result = value.D("yyyy-MM-dd");
				}
			}

			string converted = result;
			return converted;
		}

		/// <summary>
		/// Maps a type name to a data type through Uk.g and formats value with X.
		/// </summary>
		public static string o(string value, string typeName)
		{
			string result = X(value, Uk.g(typeName));
			return result;
		}
		/// <summary>
		/// Formats a value by data type. Code 3 becomes "true" or "false" through hy.r, with false
		/// as the fallback. Code 6 is written as yyyy-MM-ddTHH:mm:ss with a literal Z, and code 5
		/// as yyyy-MM-dd with a literal midnight time. Values for which hy.ua holds, and all other
		/// codes, are returned unchanged.
		/// </summary>
		public static string X(string value, int dataType)
		{
			if (!(hy.ua(value)))
			{

				// Convert booleans and timestamps into the right format.
				if (dataType == 3)
				{
					value = hy.r(value, false) ? "true" : "false";
				}
				else if (dataType == 6)
				{
					// This format is more or less standardized for NetSuite use
					string format = "yyyy-MM-dd'T'HH:mm:ss'Z'";
					hq timestamp = hq.C(value, false, true).g();
					value = timestamp.D(format);
				}
				else if (dataType == 5)
				{
					// This format is more or less standardized for NetSuite use
					string format = "yyyy-MM-dd'T00:00:00'";
					hq timestamp = hq.C(value, false, true);
					value = timestamp.D(format);
				}
			}
			return value;
		}


		// Returns the records sorted by their keys.
		protected internal NDL<NhS> Y(Lt<string, NhS> records)
		{

			// Each entry is wrapped with its key in an Ncm and inserted into sorted through NpF.o.
			// The records are then read back in the list's order from each item's g.
			LX<NcI> sorted = new LX<NcI>();

			NDt keys = records.u();
			while (keys.mZ())
			{
				string key = (string)keys.ma();
				NpF.o(sorted, new Ncm(key, records.E(key)), true, false);
			}

			NDL<NhS> result = new NDL<NhS>();

			Nge<NcI> itemEnumerator = sorted.h();
			try
			{
				while (itemEnumerator.MoveNext())
				{
					NcI item = itemEnumerator.get_Current();
					result.Add(((Ncm)(object)item).g);
				}
			}
			finally
			{
				if (itemEnumerator != null)
				{
					((System.IDisposable)itemEnumerator).Dispose();
				}
			}

			NDL<NhS> list = result;
			return list;
		}

  #endregion

		// Sort key holding a path of a record
		internal sealed class PathKey : NcI
		{
			/// <summary>
			/// The path is stored as given. VT replaces it and VG returns it, and HB uses that
			/// value as the key for its column lookups.
			/// </summary>
			public PathKey(string path)
			{
				value = path;
			}

			public void VT(string path)
			{
				value = path;
			}
			public string VG()
			{
				string result = value;
				return result;
			}

			private string value = "";
		}

	}

}
