/*
 * Prepares calls to the RSAQ remote query functions on top of QueryBase and reads their table
 * parameters into lists kept on the instance. The caller sets the query name, user group, variant,
 * workspace and DB access first. LoadFieldList then fills fields and selectionFields and sets
 * hasQueryInfo. ExecuteQuery requires that flag, writes the selection parameters into
 * SELECTION_TABLE, rebuilds fields from LISTDESC and splits LDATA into resultSet rows. LoadCatalog
 * fills catalogEntries on its own, and the selection and row getters work through indexes that
 * start at -1 and are range-checked against the current lists.
 */
using System;
using System.Reflection;
using System.Security.Cryptography;


namespace App.SapSchemaGenerator
{
	/// <summary>
	/// Runs SAP queries through the RSAQ remote query functions.
	/// </summary>
	sealed class RemoteQueryClient : QueryBase
	{
		/// <summary>
		/// Host that receives progress, status and data notifications, if any.
		/// </summary>
		private QueryHost host = null;

		/// <summary>
		/// Represents the query name to be specified.
		/// </summary>
		private TextValue queryName = new TextValue();

		/// <summary>
		/// Represents the query's field list.
		/// </summary>
		private RowList fields = new RowList();

		/// <summary>
		/// Represents the catalog entries.
		/// </summary>
		private RowList catalogEntries = new RowList();

		/// <summary>
		/// Represents the query's extended selection table.
		/// </summary>
		private RowList selectionFields = new RowList();

		/// <summary>
		/// Represents the query result entries.
		/// </summary>
		private ResultSet resultSet = new ResultSet();

		/// <summary>
		/// Additional text value, cleared on reset.
		/// </summary>
		private TextValue auxiliaryValue = new TextValue();

		/// <summary>
		/// Represents the query user group.
		/// </summary>
		private TextValue userGroup = new TextValue();

		/// <summary>
		/// Represents the query variant.
		/// </summary>
		private TextValue variant = new TextValue();

		/// <summary>
		/// Represents the database access value.
		/// </summary>
		private int dbAccess;

		/// <summary>
		/// Represents the current context workspace type.
		/// </summary>
		private int workSpace;

		/// <summary>
		/// Represents the selected parameter index starting from zero.
		/// </summary>
		private int selectedIndex;

		/// <summary>
		/// Represents the selected result entry.
		/// </summary>
		private int rowIndex = -1;

		/// <summary>
		/// Whether the query information has been loaded.
		/// </summary>
		private bool hasQueryInfo = false;

		/// <summary>
		/// Initializes a new instance.
		/// </summary>
		public RemoteQueryClient( object owner, object options ) 
			: base( owner, options )
		{
			// The host is captured only when the owner is a QueryHost; any other owner leaves it
			// null, and the four overridden setters below then drop their values.
			bool notHost = ! ( owner is QueryHost );
			if ( !notHost )
			{
				this.host = (QueryHost) owner;
			}
			// ResetState runs after the base constructor, so every list starts empty and both
			// indexes start at -1, which makes the index-based getters throw until an index is
			// chosen.
			this.ResetState();
		}

		#region Virtual Methods

		/// <summary>
		/// Forwards the value to the host, if any.
		/// </summary>
		public override void SetIndexedValue( int index, string value )
		{
			// Without a QueryHost owner the index and value are discarded; nothing is stored on
			// this instance.
			bool noHost = this.host == null;
			if ( !noHost )
			{
				this.host.Kg( index, value );
			}
		}

		/// <summary>
		/// Forwards the text to the host, if any.
		/// </summary>
		public override void SetFieldListName( string value )
		{
			// Same host check as SetIndexedValue: without a QueryHost owner the text is dropped.
			bool noHost = this.host == null;
			if ( !noHost )
			{
				this.host.hX( value );
			}
		}

		/// <summary>
		/// Forwards the text to the host, if any.
		/// </summary>
		public override void SetDescription( string value )
		{
			bool noHost = this.host == null;
			if ( !noHost )
			{
				this.host.ho( value );
			}
		}

		/// <summary>
		/// Forwards the data to the host, if any.
		/// </summary>
		public override void SetBinaryData( byte[] data, string first, string second, string third, bool[] flags )
		{
			// Same host check: the data, the three strings and the flags go to the host unchanged,
			// or nowhere.
			bool noHost = this.host == null;
			if ( !noHost )
			{
				this.host.L( data, first, second, third, flags );
			}
		}
		#endregion
		#region Instant Methods

		/// <summary>
		/// Represents further initialization of internal variables.
		/// </summary>
		private void ResetState()
		{
			this.dbAccess = 0;
			// -1 for both indexes means nothing is selected; ValidateSelection and ValidateRow
			// reject negative values, so the row and selection getters throw until SelectItem or
			// SetRowIndex succeeds.
			this.selectedIndex = -1;
			this.rowIndex = -1;
			this.workSpace = 0;
			// Clearing this flag makes ExecuteQuery refuse to run until LoadFieldList completes
			// again.
			this.hasQueryInfo = false;
			this.queryName.s();
			this.fields.Clear();
			this.catalogEntries.Clear();
			this.resultSet.H();
			this.resultSet.c( false );
			this.auxiliaryValue.s();
			this.userGroup.s();
			this.variant.s();
			this.selectionFields.Clear();
		}

		/// <summary>
		/// Represents the database access value.
		/// </summary>
		public void SetDbAccess( int value )
		{
			// Stored as given; ExecuteQuery sends it as text under DBACC, and it is zero after any
			// reset.
			this.dbAccess = value;
		}

		/// <summary>
		/// Represents the query name to be used.
		/// </summary>
		public void SetQueryName( string value )
		{
			// A new name invalidates the field and selection data loaded for the old one, so
			// ExecuteQuery throws until LoadFieldList runs again, even when the same name is set
			// twice.
			this.hasQueryInfo = false;
			this.queryName.H( value );
		}

		/// <summary>
		/// Represents the query user group.
		/// </summary>
		public void SetUserGroup( string value )
		{
			// Sent as USERGROUP by LoadFieldList and ExecuteQuery; LoadCatalog sends the wildcard
			// "*" instead when c() of this value is zero.
			this.userGroup.H( value );
		}

		/// <summary>
		/// Represents the query variant.
		/// </summary>
		public void SetVariant( string value )
		{
			// Only ExecuteQuery sends the variant; LoadFieldList and LoadCatalog do not use it.
			this.variant.H( value );
		}

		/// <summary>
		/// Represents the workspace type where RFC call is called (0=current_mode,1=flagged_mode).
		/// </summary>
		public void SetWorkSpace( int value )
		{
			// Only 0 and 1 are accepted; with 1 each of the three remote calls adds WORKSPACE =
			// "X", with 0 that parameter is left out. Any other value, e.g. 2, throws RfcException
			// 804 and keeps the previous setting.
			bool invalid = value != 0 && value != 1;
			if ( !invalid )
			{
				this.workSpace = value;
			}
			else
			{
				throw new RfcException( 804, "Invalid WorkSpace." );
			}
		}

		/// <summary>
		/// Represents the selected index value of the parameter.
		/// </summary>
		public void SelectItem( int index )
		{
			// Validation runs first, so an out-of-range index throws RfcException 432 and
			// selectedIndex keeps its old value.
			this.ValidateSelection( index );
			this.selectedIndex = index;
		}

		/// <summary>
		/// Returns the selected index value of the parameter.
		/// </summary>
		public int GetSelectedIndex()
		{
			int index = this.selectedIndex;
			return index;
		}

		/// <summary>
		/// Validates the selected parameter index.
		/// </summary>
		public int GetSelectionFlag()
		{
			// Returns only zero: an invalid selectedIndex, including the -1 left by a reset,
			// throws RfcException 432 instead.
			int result = this.ValidateSelection( this.selectedIndex );
			return result;
		}

		/// <summary>
		/// Validates a selection parameter index and returns zero.
		/// </summary>
		public int ValidateSelection( int index )
		{
			int result;
			// The upper bound is the current selection field count, so an index that passed
			// earlier can fail after LoadFieldList rebuilds the list.
			bool valid = index >= 0 && index < this.selectionFields.R();
			if ( !valid )
			{
				throw new RfcException( 432, "Invalid Selection Parameter Index (out of bounds)." );
			}
			result = 0;
			return result;
		}

		/// <summary>
		/// Validates the selected result entry.
		/// </summary>
		public int GetRowFlag()
		{
			// Throws RfcException 432 while rowIndex is -1 or not below the current result count;
			// otherwise returns zero.
			int result = this.ValidateRow( this.rowIndex );
			return result;
		}

		/// <summary>
		/// Validates a query result row index and returns zero.
		/// </summary>
		public int ValidateRow( int index )
		{
			int result;
			// Bounded by resultSet.V(), the same value GetResultCount returns; e.g. with 3 result
			// rows, indexes 0 to 2 pass and 3 throws.
			bool valid = index >= 0 && index < this.resultSet.V();
			if ( !valid )
			{
				throw new RfcException( 432, "Invalid Query Result Row Index (out of bounds)." );
			}
			result = 0;
			return result;
		}

		/// <summary>
		/// Returns the query field list.
		/// </summary>
		public RowList GetFields()
		{
			// The field's own list object is returned; LoadFieldList and ExecuteQuery clear and
			// refill this same object, so a caller holding it sees those changes.
			RowList list = this.fields;
			return list;
		}

		/// <summary>
		/// Returns the catalog entries.
		/// </summary>
		public RowList GetCatalogEntries()
		{
			// The same object that LoadCatalog clears and refills on each call.
			RowList list = this.catalogEntries;
			return list;
		}

		/// <summary>
		/// Returns the values of the selected result row.
		/// </summary>
		public RowList GetCurrentRow()
		{
			// The flag check throws for an unset or out-of-range row index before jG is reached.
			this.GetRowFlag();
			RowList list = this.resultSet.jG( this.rowIndex ).O();
			return list;
		}

		/// <summary>
		/// Returns the extended selection table.
		/// </summary>
		public RowList GetSelectionFields()
		{
			SelectionField field;
			RowList list;
			// Unlike the other selection getters, this one checks the range itself and returns an
			// empty list instead of throwing when nothing is selected.
			bool inRange = this.selectedIndex >= 0 && this.selectedIndex < this.selectionFields.R();
			if ( !inRange )
			{
				list = new RowList();
			}
			else
			{
				field = this.GetSelectedField();
				inRange = field == null;
				if ( !inRange )
				{
					list = field.s();
				}
				else
				{
					list = new RowList();
				}
			}
			return list;
		}

		/// <summary>
		/// Returns the result row count.
		/// </summary>
		public int GetResultCount()
		{
			int count = this.resultSet.V();
			return count;
		}

		/// <summary>
		/// Sets selected query result entry.
		/// </summary>
		public void SetRowIndex( int index )
		{
			this.ValidateRow( index );
			this.rowIndex = index;
		}

		/// <summary>
		/// Returns the selection parameter row count.
		/// </summary>
		public int GetSelectionCount()
		{
			int count = this.selectionFields.R();
			return count;
		}

		/// <summary>
		/// Returns the selection screen row parameter.
		/// </summary>
		private SelectionField GetSelectedField()
		{
			SelectionField field;
			// GetSelectionFlag throws on a bad index rather than returning nonzero, so callers of
			// this method receive RfcException 432 when no selection field is chosen.
			bool invalid = ! ( this.GetSelectionFlag() == 0 );
			if ( !invalid )
			{
				field = (SelectionField) this.selectionFields.t( this.selectedIndex );
			}
			else
			{
				field = null;
			}
			return field;
		}

		/// <summary>
		/// Returns the selection screen row parameter SPNAME field.
		/// </summary>
		public string GetSelectionName()
		{
			// Throws RfcException 432 through GetSelectedField when no valid selection is set; the
			// empty-string fallback covers only a null field.
			SelectionField field = this.GetSelectedField();
			string text;
			bool found = field != null;
			if ( !found )
			{
				text = "";
			}
			else
			{
				text = field.Y();
			}
			return text;
		}

		/// <summary>
		/// Returns the selection screen row parameter FNAME field.
		/// </summary>
		public string GetSelectionLabel()
		{
			SelectionField field = this.GetSelectedField();
			string text;
			bool found = field != null;
			if ( !found )
			{
				text = "";
			}
			else
			{
				text = field.m();
			}
			return text;
		}

		/// <summary>
		/// Returns the selection screen row parameter FTEXT field.
		/// </summary>
		public string GetSelectionTitle()
		{
			SelectionField field = this.GetSelectedField();
			string text;
			bool found = field != null;
			if ( !found )
			{
				text = "";
			}
			else
			{
				text = field.R();
			}
			return text;
		}

		/// <summary>
		/// Returns the selection screen length parameter.
		/// </summary>
		public int GetSelectionLength()
		{
			// Same selection rule as GetSelectionName, with 0 as the fallback for a null field.
			SelectionField field = this.GetSelectedField();
			int value;
			bool found = field != null;
			if ( !found )
			{
				value = 0;
			}
			else
			{
				value = field.V();
			}
			return value;
		}

		/// <summary>
		/// Returns the selection screen start parameter.
		/// </summary>
		public int GetSelectionOffset()
		{
			SelectionField field = this.GetSelectedField();
			int value;
			bool found = field != null;
			if ( !found )
			{
				value = 0;
			}
			else
			{
				value = field.i();
			}
			return value;
		}

		/// <summary>
		/// Resets the query state and reinitializes the base.
		/// </summary>
		public override int Reinitialize()
		{
			// Local state is reset before the base, so lists and indexes are already cleared when
			// base.Reinitialize runs; its result is returned unchanged.
			this.ResetState();
			int result = base.Reinitialize();
			return result;
		}

		/// <summary>
		/// Represents the necessary condition to call the Sap query function and execute a query.
		/// </summary>
		public void ExecuteQuery()
		{
			// Two preconditions: a query name whose c() is nonzero, and hasQueryInfo set by a
			// completed LoadFieldList since the last SetQueryName or reset. Both failures throw
			// RfcException with code -1.
			bool flag = this.queryName.c() == 0;
			if ( flag )
			{
				throw new RfcException( -1, "QueryName not specified." );
			}
			flag = !this.hasQueryInfo;
			if ( flag )
			{
				throw new RfcException( -1, "Missing query information. Call GetQueryInfo before attempting this operation." );
			}
			// dbAccess is placed in a TextValue so that its l() text can be sent as DBACC.
			TextValue dbAccessValue = new TextValue();
			dbAccessValue.A( this.dbAccess );
			this.Y( "RSAQ_REMOTE_QUERY_CALL" );
			base.H();
			this.Y( "QUERY", this.queryName.l() );
			this.Y( "USERGROUP", this.userGroup.l() );
			this.Y( "VARIANT", this.variant.l() );
			// These two are always sent as "X"; WORKSPACE is added only when workSpace is 1.
			this.Y( "SKIP_SELSCREEN", "X" );
			this.Y( "DATA_TO_MEMORY", "X" );
			this.Y( "DBACC", dbAccessValue.l() );
			flag = this.workSpace == 1;
			if ( flag )
			{
				this.Y( "WORKSPACE", "X" );
			}
			int index;
			// The search stops at the SELECTION_TABLE table parameter; when no name matches, no
			// error is raised here, unlike LISTDESC and LDATA below, and the loop ends after the
			// last index tried.
			for ( index = 0; index < base.Q(); index++ )
			{
				this.c( index );
				flag = this.l( this.l(), "SELECTION_TABLE" ) == 0;
				if ( flag )
				{
					break;
				}
			}
			// Each selection field contributes one row per entry in its s() list, so a field with
			// an empty list adds no row.
			for ( index = 0; index < this.selectionFields.R(); index++ )
			{
				SelectionField selectionField = (SelectionField) this.selectionFields.t( index );
				TextValue selName = new TextValue();
				TextValue kind = new TextValue();
				selName.H( selectionField.Y() );
				// The kind text comes from W(), which LoadFieldList sets to 0 for KIND "S" and to
				// 1 otherwise.
				SelectionField.Q( selectionField.W(), kind );
				int paramIndex;
				for ( paramIndex = 0; paramIndex < selectionField.s().R(); paramIndex++ )
				{
					ParameterRow parameter = (ParameterRow) selectionField.s().t( paramIndex );
					TextValue sign = new TextValue();
					TextValue option = new TextValue();
					TextValue high = new TextValue();
					TextValue low = new TextValue();
					high.H( parameter.F() );
					low.H( parameter.A() );
					ParameterRow.i( parameter.J(), sign );
					ParameterRow.Y( parameter.H(), option );
					// rowNumber is read from P() before m is called with rowNumber + 1, and W then
					// uses that same value; e.g. P() of 2 gives m(3) and W(2).
					int rowNumber = base.P();
					this.m( rowNumber + 1 );
					base.W( rowNumber );
					int columnIndex;
					// Columns are matched by name; columns other than SELNAME, KIND, SIGN, OPTION,
					// LOW and HIGH are not written.
					for ( columnIndex = 0; columnIndex < this.oU().R(); columnIndex++ )
					{
						TextValue columnName = new TextValue();
						RowValues column = (RowValues) this.oU().t( columnIndex );
						columnName.H( column.x() );
						flag = this.l( columnName.l(), "SELNAME" ) == 0;
						if ( flag )
						{
							this.SetParameterValue( columnIndex, selName.l(), selName.c() );
						}
						else
						{
							flag = this.l( columnName.l(), "KIND" ) == 0;
							if ( flag )
							{
								this.SetParameterValue( columnIndex, kind.l(), kind.c() );
							}
							else
							{
								flag = this.l( columnName.l(), "SIGN" ) == 0;
								if ( flag )
								{
									this.SetParameterValue( columnIndex, sign.l(), sign.c() );
								}
								else
								{
									flag = this.l( columnName.l(), "OPTION" ) == 0;
									if ( flag )
									{
										this.SetParameterValue( columnIndex, option.l(), option.c() );
									}
									else
									{
										flag = this.l( columnName.l(), "LOW" ) == 0;
										if ( flag )
										{
											this.SetParameterValue( columnIndex, low.l(), low.c() );
										}
										else
										{
											flag = this.l( columnName.l(), "HIGH" ) == 0;
											if ( flag )
											{
												this.SetParameterValue( columnIndex, high.l(), high.c() );
											}
										}
									}
								}
							}
						}
					}
				}
			}
			// Encoding modes 2, 0 and 4 give characterMode 1, mode 3 gives 2, and any other mode
			// leaves 0. Only characterMode 1 counts as wide; characterMode 2 changes only the
			// length walk in the LDATA loop.
			int encodingMode = ConnectionContext.Qn();
			int characterMode = 0;
			flag = encodingMode == 2 || encodingMode == 0 || encodingMode == 4;
			if ( flag )
			{
				characterMode = 1;
			}
			else
			{
				flag = encodingMode == 3;
				if ( flag )
				{
					characterMode = 2;
				}
			}
			bool isWide = characterMode == 1;
			flag = !isWide;
			if ( !flag )
			{
				// H(true) and H(false) bracket the single E call and are made only in wide mode,
				// so that setting applies to this call alone.
				this.H( true );
			}
			this.E();
			flag = !isWide;
			if ( !flag )
			{
				this.H( false );
			}
			// Unlike SELECTION_TABLE, an absent LISTDESC is an error: after the search the current
			// name is compared once more and RfcException 833 is thrown when it still does not
			// match.
			for ( index = 0; index < base.Q(); index++ )
			{
				this.c( index );
				flag = this.l( this.l(), "LISTDESC" ) == 0;
				if ( flag )
				{
					break;
				}
			}
			flag = this.l( this.l(), "LISTDESC" ) != 0;
			if ( flag )
			{
				throw new RfcException( 833, "Execute Query error, can't get LISTDESC table parameter." );
			}
			// The field list and result set are rebuilt from this call's LISTDESC, replacing what
			// LoadFieldList stored; selectionFields keeps its entries.
			this.fields.Clear();
			this.resultSet.H();
			// One FieldDefinition per LISTDESC row; columns not named below are ignored, and a
			// column that does not appear leaves its TextValue at its default.
			for ( index = 0; index < base.P(); index++ )
			{
				base.W( index );
				FieldDefinition definition = new FieldDefinition();
				TextValue internalName = new TextValue();
				TextValue newName = new TextValue();
				TextValue fieldType = new TextValue();
				TextValue fieldLength = new TextValue();
				TextValue decimals = new TextValue();
				TextValue description = new TextValue();
				int columnIndex;
				for ( columnIndex = 0; columnIndex < this.oU().R(); columnIndex++ )
				{
					TextValue columnName = new TextValue();
					TextCursor cursor = new TextCursor();
					RowValues column = (RowValues) this.oU().t( columnIndex );
					columnName.H( column.x() );
					cursor.J( column.t() );
					flag = this.l( columnName.l(), "FNAMEINT" ) == 0;
					if ( flag )
					{
						internalName.H( cursor.U() );
					}
					else
					{
						flag = this.l( columnName.l(), "FNAMENEW" ) == 0;
						if ( flag )
						{
							newName.H( cursor.U() );
						}
						else
						{
							flag = this.l( columnName.l(), "FTYP" ) == 0;
							if ( flag )
							{
								fieldType.H( cursor.U() );
							}
							else
							{
								flag = this.l( columnName.l(), "FLEN" ) == 0;
								if ( flag )
								{
									fieldLength.H( cursor.U() );
								}
								else
								{
									flag = this.l( columnName.l(), "FDEC" ) == 0;
									if ( flag )
									{
										decimals.H( cursor.U() );
									}
									else
									{
										flag = this.l( columnName.l(), "FDESC" ) == 0;
										if ( flag )
										{
											description.H( cursor.U() );
										}
									}
								}
							}
						}
					}
				}
				definition.G( internalName.l() );
				definition.i( decimals.x() );
				definition.Y( fieldLength.x() );
				definition.N( description.l() );
				definition.s( newName.l() );
				// The type code is ResultSet.Q applied to eL(0) of the FTYP text; TrimLeadingZeros
				// later tests this code against 6.
				definition.F( ResultSet.Q( fieldType.eL( 0 ) ) );
				this.fields.Add( definition );
				// Called once per field in the same order as fields.Add, which keeps the field
				// index used when filling rows aligned with this list.
				this.resultSet.L( definition.H(), 0, definition.i(), definition.O(), definition.k(), "" );
			}
			for ( index = 0; index < base.Q(); index++ )
			{
				this.c( index );
				flag = this.l( this.l(), "LDATA" ) == 0;
				if ( flag )
				{
					break;
				}
			}
			// An absent LDATA throws RfcException 833, checked the same way as LISTDESC.
			flag = this.l( this.l(), "LDATA" ) != 0;
			if ( flag )
			{
				throw new RfcException( 833, "Execute Query Error (Table parameter LDATA not found)." );
			}
			// fieldIndex and currentRow live outside the row loop, so one result row can take
			// values from several LDATA rows and one LDATA row can hold several result rows.
			int fieldCount = this.fields.R();
			int fieldIndex = 0;
			ResultRow currentRow = null;
			for ( index = 0; index < base.P(); index++ )
			{
				base.W( index );
				TextValue buffer = new TextValue();
				RowValues dataColumn = (RowValues) this.oU().t( 0 );
				// In wide mode the buffer is reloaded from the column's m() text through
				// TextHelper.A, and every offset below is doubled.
				buffer.W( dataColumn.t() );
				flag = !isWide;
				if ( !flag )
				{
					string text = dataColumn.m();
					buffer.W( TextHelper.A( text, true ) );
				}
				// Entries are read while more than 4 units remain, or 8 in wide mode; each starts
				// with a header of 3 units (6 wide) that yields the value length, followed by a
				// value starting at offset 4 (8 wide).
				while ( buffer.c() > ( isWide ? 8 : 4 ) )
				{
					TextValue header = new TextValue();
					TextCursor valueCursor = new TextCursor();
					header.eb( buffer );
					valueCursor.B( buffer );
					header.G( 0, isWide ? 6 : 3 );
					flag = !isWide;
					if ( !flag )
					{
						header.H( TextHelper.f( header.B(), 0, header.c(), true ) );
					}
					header.eD( ' ' );
					// A header with c() of zero after trimming spaces, or one for which U("/") is
					// true, ends the current LDATA row early.
					flag = header.c() == 0 || header.U( "/" );
					if ( flag )
					{
						break;
					}
					int length = header.x();
					flag = !isWide;
					if ( !flag )
					{
						// Wide case: the value runs from unit 8 to (4 + length) * 2; e.g. length 5
						// gives 8 to 18.
						valueCursor.Y( 8, ( 4 + length ) * 2 );
						string text = TextHelper.f( valueCursor.G(), 0, valueCursor.m(), true );
						valueCursor.J( TextCodec.OV( text ) );
					}
					else
					{
						flag = characterMode == 2;
						if ( flag )
						{
							int position;
							// In characterMode 2 each character width from ResultSet.jr above 1
							// extends length by width - 1; e.g. header length 3 with widths 2, 1,
							// 1 ends with length 4 and position 4, so the value spans 4 to 8.
							for ( position = 0; position < length; )
							{
								int charWidth = ResultSet.jr( valueCursor.ae( 4 + position ) );
								position += charWidth;
								flag = charWidth > 1;
								if ( flag )
								{
									length += charWidth - 1;
								}
							}
							valueCursor.Y( 4, 4 + length );
						}
						else
						{
							// Other narrow modes take the value directly from 4 to 4 + length.
							valueCursor.Y( 4, 4 + length );
						}
					}
					this.TrimLeadingZeros( fieldIndex, valueCursor );
					// Each entry uses 4 header units, length value units and 1 more, doubled in
					// wide mode; e.g. narrow length 5 uses 10 units and wide length 5 uses 20. If
					// that reaches the buffer's c(), the buffer is cleared, which ends the while
					// loop.
					int consumed = ( 4 + length + 1 ) * ( isWide ? 2 : 1 );
					flag = consumed >= buffer.c();
					if ( flag )
					{
						buffer.s();
					}
					else
					{
						buffer.O( consumed );
					}
					// A new result row is added each time the field index wraps to 0, and
					// currentRow becomes the last row in the set.
					flag = fieldIndex == 0;
					if ( flag )
					{
						this.resultSet.Q();
						currentRow = this.resultSet.jG( this.resultSet.V() - 1 );
					}
					currentRow.l( fieldIndex, valueCursor.G(), base.A() );
					fieldIndex += 1;
					// Wraps by the field count; with 3 fields, values 0, 1 and 2 fill one row and
					// the fourth value starts the next.
					fieldIndex %= fieldCount;
				}
			}
		}

		/// <summary>
		/// Removes leading zeros from the value of a field of type 6.
		/// </summary>
		private int TrimLeadingZeros( int fieldIndex, TextCursor value )
		{
			int none = 0;
			FieldDefinition definition = (FieldDefinition) this.fields.t( fieldIndex );
			int result;
			// Only fields whose type code k() is 6 enter the loop; both branches return zero, so
			// the return value does not tell whether anything changed.
			bool other = ! ( definition.k() == 6 );
			if ( !other )
			{
				while ( value.Q( "0" ) && value.m() > 1 )
				{
					value.s( 1 );
				}
				result = none;
			}
			else
			{
				result = 0;
			}
			return result;
		}

		/// <summary>
		/// Writes a value into a column of the current parameter row.
		/// </summary>
		private int SetParameterValue( int columnIndex, string value, int length )
		{
			RowValues column = (RowValues) this.oU().t( columnIndex );
			int result;
			// P(value) is called only when base.A() is true; R(value, length) runs in every case
			// and its result is returned.
			bool skip = ! base.A();
			if ( !skip )
			{
				column.P( value );
			}
			result = column.R( value, length );
			return result;
		}

		/// <summary>
		/// Represents the necessary condition to call the Sap query function and get the selection screen.
		/// </summary>
		public void LoadFieldList()
		{
			int tableIndex;
			// Only the query name is required; a user group whose c() is zero is still sent as
			// USERGROUP.
			bool flag = this.queryName.c() == 0;
			if ( flag )
			{
				throw new RfcException( -1, "QueryName not specified." );
			}
			this.Y( "RSAQ_REMOTE_QUERY_FIELDLIST" );
			base.H();
			// fields, resultSet and selectionFields are cleared before the call, so if a later
			// step throws, the lists stay empty and hasQueryInfo keeps its previous value.
			this.fields.Clear();
			this.resultSet.H();
			this.selectionFields.Clear();
			this.Y( "QUERY", this.queryName.l() );
			this.Y( "USERGROUP", this.userGroup.l() );
			flag = this.workSpace == 1;
			if ( flag )
			{
				this.Y( "WORKSPACE", "X" );
			}
			this.E();
			// Every table parameter is scanned: FIELDS rows become FieldDefinition entries,
			// SEL_FIELDS rows become SelectionField entries, and other tables are skipped.
			for ( tableIndex = 0; tableIndex < base.Q(); tableIndex++ )
			{
				this.c( tableIndex );
				flag = this.l( this.l(), "FIELDS" ) == 0;
				if ( flag )
				{
					int rowNumber;
					for ( rowNumber = 0; rowNumber < base.P(); rowNumber++ )
					{
						base.W( rowNumber );
						FieldDefinition definition = new FieldDefinition();
						TextValue lid = new TextValue();
						TextValue line = new TextValue();
						TextValue pos = new TextValue();
						TextValue name = new TextValue();
						TextValue outputLength = new TextValue();
						TextValue decimals = new TextValue();
						TextValue currency = new TextValue();
						TextValue fieldType = new TextValue();
						int columnIndex;
						for ( columnIndex = 0; columnIndex < this.oU().R(); columnIndex++ )
						{
							TextValue columnName = new TextValue();
							TextCursor cursor = new TextCursor();
							RowValues column = (RowValues) this.oU().t( columnIndex );
							columnName.H( column.x() );
							cursor.J( column.t() );
							flag = this.l( columnName.l(), "LID" ) == 0;
							if ( flag )
							{
								lid.H( cursor.U() );
							}
							else
							{
								flag = this.l( columnName.l(), "LINE" ) == 0;
								if ( flag )
								{
									line.H( cursor.U() );
								}
								else
								{
									flag = this.l( columnName.l(), "POS" ) == 0;
									if ( flag )
									{
										pos.H( cursor.U() );
									}
									else
									{
										flag = this.l( columnName.l(), "NAME" ) == 0;
										if ( flag )
										{
											name.H( cursor.U() );
										}
										else
										{
											flag = this.l( columnName.l(), "OLENG" ) == 0;
											if ( flag )
											{
												outputLength.H( cursor.U() );
											}
											else
											{
												flag = this.l( columnName.l(), "DECIMALS" ) == 0;
												if ( flag )
												{
													decimals.H( cursor.U() );
												}
												else
												{
													flag = this.l( columnName.l(), "CURRY" ) == 0;
													if ( flag )
													{
														currency.H( cursor.U() );
													}
													else
													{
														flag = this.l( columnName.l(), "TYPE" ) == 0;
														if ( flag )
														{
															fieldType.H( cursor.U() );
														}
													}
												}
											}
										}
									}
								}
							}
						}
						// The definition takes NAME, OLENG, DECIMALS and TYPE; ExecuteQuery later
						// replaces these definitions with ones built from LISTDESC.
						definition.G( name.l() );
						definition.Y( outputLength.x() );
						definition.i( decimals.x() );
						definition.F( ResultSet.Q( fieldType.eL( 0 ) ) );
						this.fields.Add( definition );
					}
				}
				else
				{
					flag = this.l( this.l(), "SEL_FIELDS" ) == 0;
					if ( flag )
					{
						int rowNumber;
						for ( rowNumber = 0; rowNumber < base.P(); rowNumber++ )
						{
							base.W( rowNumber );
							SelectionField selectionField = new SelectionField();
							TextValue spName = new TextValue();
							TextValue fieldName = new TextValue();
							TextValue fieldText = new TextValue();
							TextValue length = new TextValue();
							TextValue kind = new TextValue();
							TextValue fieldType = new TextValue();
							int columnIndex;
							for ( columnIndex = 0; columnIndex < this.oU().R(); columnIndex++ )
							{
								TextValue columnName = new TextValue();
								TextCursor cursor = new TextCursor();
								RowValues column = (RowValues) this.oU().t( columnIndex );
								columnName.H( column.x() );
								cursor.J( column.t() );
								flag = this.l( columnName.l(), "KIND" ) == 0;
								if ( flag )
								{
									kind.H( cursor.U() );
								}
								else
								{
									flag = this.l( columnName.l(), "SPNAME" ) == 0;
									if ( flag )
									{
										spName.H( cursor.U() );
									}
									else
									{
										flag = this.l( columnName.l(), "FTEXT" ) == 0;
										if ( flag )
										{
											fieldText.H( cursor.U() );
										}
										else
										{
											flag = this.l( columnName.l(), "FNAME" ) == 0;
											if ( flag )
											{
												fieldName.H( cursor.U() );
											}
											else
											{
												flag = this.l( columnName.l(), "LENGTH" ) == 0;
												if ( flag )
												{
													length.H( cursor.U() );
												}
												else
												{
													flag = this.l( columnName.l(), "TYPE" ) == 0;
													if ( flag )
													{
														fieldType.H( cursor.U() );
													}
												}
											}
										}
									}
								}
							}
							// Rows whose SPNAME gives true for ee("%") are left out of
							// selectionFields, so selection indexes count only the kept rows.
							flag = !spName.ee( "%" );
							if ( flag )
							{
								selectionField.O( ResultSet.Q( fieldType.eL( 0 ) ) );
								selectionField.t( fieldText.l() );
								selectionField.Q( spName.l() );
								selectionField.A( fieldName.l() );
								selectionField.s( length.x() );
								// KIND "S" is stored as 0 and any other kind as 1; ExecuteQuery
								// turns this value back into KIND text through SelectionField.Q.
								flag = kind.U( "S" );
								if ( flag )
								{
									selectionField.W( 0 );
								}
								else
								{
									selectionField.W( 1 );
								}
								this.selectionFields.Add( selectionField );
							}
						}
					}
				}
			}
			// Set only after every table has been processed, so an exception above leaves
			// ExecuteQuery blocked for a newly set name.
			this.hasQueryInfo = true;
		}

		/// <summary>
		/// Represents the necessary condition to call the Sap query function and get the catalog information.
		/// </summary>
		public void LoadCatalog()
		{
			int rowNumber;
			bool flag;
			// The catalog call needs no query name and neither reads nor sets hasQueryInfo, so it
			// can run before LoadFieldList.
			this.Y( "RSAQ_REMOTE_QUERY_CALL_CATALOG" );
			base.H();
			// The function area is always the wildcard "*"; user group and query name also fall
			// back to "*" when their c() is zero.
			this.Y( "GENERIC_FUNCAREA", "*" );
			flag = this.workSpace == 1;
			if ( flag )
			{
				this.Y( "WORKSPACE", "X" );
			}
			flag = this.userGroup.c() == 0;
			if ( !flag )
			{
				this.Y( "GENERIC_USERGROUP", this.userGroup.l() );
			}
			else
			{
				this.Y( "GENERIC_USERGROUP", "*" );
			}
			flag = this.queryName.c() == 0;
			if ( !flag )
			{
				this.Y( "GENERIC_QUERYNAME", this.queryName.l() );
			}
			else
			{
				this.Y( "GENERIC_QUERYNAME", "*" );
			}
			this.E();
			// The list is cleared only after the call, so if a step before this line throws,
			// entries from an earlier call remain.
			this.catalogEntries.Clear();
			// Only the table at index 0 is read; each of its rows becomes one CatalogEntry from
			// NUM, QUERY and VARIANT, and other columns are ignored.
			this.c( 0 );
			for ( rowNumber = 0; rowNumber < base.P(); rowNumber++ )
			{
				base.W( rowNumber );
				CatalogEntry entry = new CatalogEntry();
				int columnIndex;
				for ( columnIndex = 0; columnIndex < this.oU().R(); columnIndex++ )
				{
					TextValue columnName = new TextValue();
					TextCursor cursor = new TextCursor();
					RowValues column = (RowValues) this.oU().t( columnIndex );
					columnName.H( column.x() );
					cursor.J( column.t() );
					flag = this.l( columnName.l(), "NUM" ) == 0;
					if ( flag )
					{
						entry.c( cursor.U() );
					}
					else
					{
						flag = this.l( columnName.l(), "QUERY" ) == 0;
						if ( flag )
						{
							entry.A( cursor.U() );
						}
						else
						{
							flag = this.l( columnName.l(), "VARIANT" ) == 0;
							if ( flag )
							{
								entry.U( cursor.U() );
							}
						}
					}
				}
				this.catalogEntries.Add( entry );
			}
		}
		#endregion
		#region Redirected Methods

		/// <summary>
		/// Represents a method to determine the original name of a parameter field.
		/// </summary>
		protected internal override string GetFieldName( FieldRequest request )
		{
			int index;
			string name;
			// Only requests for which c("QueryFieldsOriginalName") is true are answered here; all
			// others go to the base implementation.
			bool flag = ! request.c( "QueryFieldsOriginalName" );
			if ( !flag )
			{
				index = request.V();
				// An index outside the current field list, or a request whose m() is false, gives
				// an empty string rather than an exception.
				flag = index >= 0 && index < this.fields.R();
				if ( !flag )
				{
					name = "";
				}
				else
				{
					FieldDefinition definition = (FieldDefinition) this.fields.t( index );
					flag = ! request.m();
					if ( !flag )
					{
						name = definition.l();
					}
					else
					{
						name = "";
					}
				}
			}
			else
			{
				name = base.GetFieldName( request );
			}
			return name;
		}
		#endregion
	}
	
	/// <summary>
	/// Growable list of int values; the backing array starts at 10 slots and gets half again each
	/// time it fills.
	/// </summary>
	sealed class IntList
	{
		/// <summary>
		/// Initializes an empty list.
		/// </summary>
		public IntList()
		{
			this.Reset();
		}

		/// <summary>
		/// Clears the list.
		/// </summary>
		public void Reset()
		{
			// Reset replaces the array rather than clearing it, so capacity returns to 10 after
			// any growth.
			this.items = new int[ 10 ];
			this.count = 0;
		}

		/// <summary>
		/// Represent values accessed by specified index.
		/// </summary>
		public int GetItem( int index )
		{
			int value = this.items[index];
			return value;
		}

		/// <summary>
		/// Represents the method to add a number to the array list.
		/// </summary>
		public void Add( int value )
		{
			bool full = this.count == this.items.Length;
			int[] grown;
			if ( full )
			{
				// The new length is the old length plus half of it, rounded down: 10 becomes 15,
				// then 22, then 33.
				grown = new int[this.items.Length + this.items.Length / 2];
				ArrayUtil.t( this.items, 0, grown, 0, this.items.Length );
				this.items = grown;
			}
			// After any growth count is below the array length, so this write always has a slot.
			this.items[this.count] = value;
			this.count++;
		}

		/// <summary>
		/// The stored values.
		/// </summary>
		private int[] items = null;

		/// <summary>
		/// The number of stored values.
		/// </summary>
		private int count = 0;
	}
}
