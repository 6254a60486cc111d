/*
 * Holds a database type, an optional name and a value that the constructor tries to convert to
 * that type. Conversion parses the value's string form for each listed type; a null value stays
 * null, and a value that fails to parse is kept as given.
 */
namespace SqlFunctions
{
	using System.Data;
	/// <summary>
	/// Holds a type and a value converted to that type.
	/// </summary>
	internal class QueryParameter
	{
		private System.Data.DbType dbType;
		private object value;
		private string name;

		/// <summary>
		/// Creates a parameter and converts the value to the given type.
		/// </summary>
		public QueryParameter(System.Data.DbType type,object l)
		{
			this.dbType=type;
			// Conversion runs once here; dbType is stored as passed, even when the value could not
			// be converted.
			this.value=this.ConvertValue(type, l);
		}

		private object ConvertValue(System.Data.DbType type, object l)
		{
			object f;
			if(l == null)
				f=null;
			else
			{
				try
				{
					System.Data.DbType by = type;
					switch (by)
					{
						// UInt16 also parses as UInt32, so "7" becomes the UInt32 7.
						case DbType.UInt16:
						case DbType.UInt32:
							l = System.UInt32.Parse(l.ToString());
							break;
						case DbType.UInt64:
							l = System.UInt64.Parse(l.ToString());
							break;
						case DbType.Boolean:
							// bool.Parse ignores case, so "true" or "True" becomes 1 and "false"
							// becomes 0.
							l = (bool.Parse(l.ToString()) == true) ? (int)1 : (int)0;
							break;
						case DbType.Byte:
						case DbType.Int16:
						case DbType.Int32:
						case DbType.SByte:
							// For these small integer types a bool becomes 1 or 0; other values
							// parse as Int32, so a Byte of "300" yields 300.
							if (l is bool)
								l = ((bool)l == true) ? (int)1 : (int)0;
							else
								l = System.Int32.Parse(l.ToString());
							break;
						case DbType.Int64:
							l = System.Int64.Parse(l.ToString());
							break;
						case DbType.Single:
							l = System.Single.Parse(l.ToString());
							break;
						case DbType.Double:
							l = System.Double.Parse(l.ToString());
							break;
						case DbType.Decimal:
							l = System.Decimal.Parse(l.ToString());
							break;
						case DbType.DateTime:
							l = System.DateTime.Parse(l.ToString());
							break;
						case DbType.Time:
							l = System.TimeSpan.Parse(l.ToString());
							break;
					}
				}
				catch (System.Exception){}
				
				// After a failed parse, l still holds the input, so the unconverted value is
				// stored.
				f=l;
			}
			return f;
		}

		/// <summary>
		/// Gets the type.
		/// </summary>
		/// <returns>Type.</returns>
		public DbType GetDbType()
		{
			DbType result = this.dbType;
			return result;
		}

		/// <summary>
		/// Gets the value.
		/// </summary>
		/// <returns>Value.</returns>
		public object GetValue()
		{
			object result = value;
			return result;
		}

		public string GetName()
		{
			string r = name;
			return r;
		}

		public void SetName(string parameterName)
		{
			name=parameterName;
		}

		public bool HasName()
		{
			// A null or empty name counts as unnamed.
			bool r = (name!=null) && (name.Length>0);
			return r;
		}
	}
}
