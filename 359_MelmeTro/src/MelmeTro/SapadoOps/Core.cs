using System;
namespace MelmeTro.SapadoOps {
	public class Core {
		/// <summary>
		/// Matched by position with ISO3691_LANGUAGE_CODES, for example 'E' at index 10 pairs with
		/// "EN". Both arrays hold 41 entries and must be kept in the same order.
		/// </summary>
		public static char[] SAP_LANGUAGE_CODES = {
'a', 'A', 'W', 'c', '1', 'M', '6', 'C', 'K', 'N', 'E', '9', 'U', 'F', 'D', 'G', 'B', 'H', 'b', 'i', 'I', 'J', '3', 'Y', 'X', '7', 'O', 'L', 'P', 'Z', '4', 'R', '0', 'd', 'Q', '5', 'S', 'V', '2', 'T', '8' 		};


		public static string[] ISO3691_LANGUAGE_CODES = { "AF", "AR", "BG", "CA", "ZH", "ZF", "HR", "CS", "DA", "NL", "EN", "ET", "FI", "FR", "DE", "EL", "HE", "HU", "IS", "ID", "IT", "JA", "KO", "LV", "LT", "MS", "NO", "PL", "PT", "Z1", "RO", "RU", "SR", "SH", "SK", "SL", "ES", "SV", "TH", "TR", "UK" };
		/// <summary>Given a string, this function will create a safe name for the string.
		///
		/// This function will remove any character from the string that isn't a letter, number, or underscore.</summary>
		/// <param name="name">The name, such as an entity name.</param>
		/// <returns>Returns the modified sanitized name that is safe to transmit. Or null if the name is null.</returns>
		public static string ValidName(string name) {
			if (System.Object.ReferenceEquals(name, null))
				return null;
			char[] carray = name.ToCharArray();
			string returnValue = "";
			for (int i = 0; i < carray.Length; i++) {
				// Only ASCII letters, digits and underscore are kept, so accented letters are
				// dropped. For example, "Näme-1" becomes "Nme1", and an input with none of these
				// characters gives "".
				if (carray[i] >= 'A' && carray[i] <= 'Z' || carray[i] >= 'a' && carray[i] <= 'z' || carray[i] >= '0' && carray[i] <= '9' || carray[i] == '_')
					returnValue = returnValue + carray[i];
			}
			return returnValue;
		}


		/// <summary>Given a string, this function will create a safe description for the string. This is useful for validation of user data.
		///
		/// This function will remove any character from the string that isn't a letter, a space, or one of the characters from '(' to '.'. The string is also trimmed.
		/// Once completed a '.' is added.</summary>
		/// <param name="name">The name, such as an entity name.</param>
		/// <returns>Returns the modified sanitized name that is safe to transmit. Or null if the name is null.</returns>
		public static string ValidDesc(string name) {
			string returnValue = "";
			if (System.Object.ReferenceEquals(name, null))
				return null;
			name = name.Trim();

			char[] carray = name.ToCharArray();
			for (int i = 0; i < carray.Length; i++) {
				// The range '(' through '.' covers ( ) * + , - . only. Digits are dropped, so
				// "Order 42 (open)" becomes "Order  (open)." with the two spaces kept.
				if (carray[i] >= 'A' && carray[i] <= 'Z' || carray[i] >= 'a' && carray[i] <= 'z' || carray[i] >= '(' && carray[i] <= '.' || carray[i] == ' ')
					returnValue = returnValue + carray[i];
			}
			// The period is always added, even to an empty result, so "" becomes ".".
			return returnValue + ".";
		}


		/// <summary>For use as a column in a QueryTable</summary>
		public class ColumnInfo {
			public string parameter;
			public string fieldname;
			public string sapTableName;
			public string funcTableName;
			public string abapType;
			public string sapType;
			public string desc;
			public string orginalDecimals;
			// This is the length of the field, as set by SAP.
			public int leng;
			public int outputlen;
			public int size;
			public bool iskey;
			public int _scale;
			public string _type = "";

			public ColumnInfo() {
			}

			/// <summary>Copys the column data from this ColumnInfo into the input ColumnInfo.</summary>
			/// <param name="input">The input to copy this data into.</param>
			public void CopyTo(ColumnInfo input) {
				// outputlen and iskey are not copied.
				input.parameter = parameter;
				input.fieldname = fieldname;
				input.sapTableName = sapTableName;
				input.funcTableName = funcTableName;
				input.abapType = abapType;
				input.sapType = sapType;
				input.desc = desc;
				input.orginalDecimals = orginalDecimals;
				input.leng = leng;
				input.size = size;
				input._type = _type;
				input._scale = _scale;
			}

			public string GetType() {
				// An empty _type means not yet resolved. Resolution runs once and can change size,
				// so a later call to CopyTo passes on the adjusted size.
				if ("".Equals(this._type)) {
					ResolveType();
				}
				return this._type;

			}


			public int GetScale() {
				if ("".Equals(this._type)) {
					ResolveType();
				}
				return this._scale;

			}

			void ResolveType() {
				int dec = Lookups.Conversions.Dm(orginalDecimals);
				if ("C".Equals(abapType))
					this._type = "string";
				else if ("N".Equals(abapType))
					this._type = "string";
				else if ("D".Equals(abapType))
					this._type = "date";
				else if ("T".Equals(abapType))
					this._type = "time";
				else if ("X".Equals(abapType))
					this._type = "string";
				else if ("I".Equals(abapType)) {
					this._type = "int";
					this._scale = 0;
					this.size = 10;
				} else if ("P".Equals(abapType)) {
					this._type = "double";
					this._scale = dec;
					// A packed field of size 5 becomes 9 here. Because resolution runs only once,
					// the doubling is not repeated on later calls.
					this.size = this.size * 2 - 1;
					if (sapType.Equals("QUAN") || sapType.Equals("DEC"))
						this._type = "decimal";
				} else if ("F".Equals(abapType)) {
					this._type = "double";
					this._scale = 16;
					this.size = 16;
				} else if ("b".Equals(abapType)) {
					this._type = "int";
					this.size = 3;
				} else if ("s".Equals(abapType)) {
					this._type = "int";
					this.size = 6;
				} else if ("g".Equals(abapType) || "y".Equals(abapType) || "u".Equals(abapType) || "v".Equals(abapType) || "h".Equals(abapType) || "l".Equals(abapType))
					this._type = "string";
			}
		}
	}
}
