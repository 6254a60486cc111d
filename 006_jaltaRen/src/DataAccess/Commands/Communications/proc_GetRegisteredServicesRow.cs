using System;
using System.Data;
using System.Data.SqlClient;
using System.Data.SqlTypes;


namespace jaltaRen.DataAccess.Commands.Communications
{

	/// <summary>
	/// The strongly-typed data row type of <see cref="proc_GetRegisteredServicesRow"/>.
	/// 
	/// Generation Date:  1/30/2012 4:22:50 PM
	/// </summary>
	[Serializable()]
	public class proc_GetRegisteredServicesRow
	{
// ReSharper disable InconsistentNaming
// ReSharper disable PossibleNullReferenceException
		/// <summary>
		/// Class constructor.
		/// </summary>
		public proc_GetRegisteredServicesRow()
		{}
	
		
		/// <summary>
		/// SqlDataReader constructor for serialization of typed rows.
		/// </summary>
		public proc_GetRegisteredServicesRow(SqlDataReader reader)
		{
			LoadFromReader(reader);
		}

		
		/// <summary>
		/// Loads this object from the current row of the specified reader.
		/// </summary>
		protected void LoadFromReader(SqlDataReader reader)
		{
			// A null or closed reader leaves every column at its SQL null default instead of
			// throwing.
			if (!(reader == null || reader.IsClosed)) 
			{
				// Columns are read by position, so the query must return ServiceIdentifier,
				// ListeningUri, IsListening and IsUserService in that order.
				if (!reader.IsDBNull(0))
					_serviceIdentifier = reader.GetString(0);

				if (!reader.IsDBNull(1))
					_listeningUri = reader.GetString(1);

				// A database null keeps the field as SqlBoolean.Null, which is neither true nor
				// false.
				if (!reader.IsDBNull(2))
					_isListening = reader.GetBoolean(2);

				if (!reader.IsDBNull(3))
					_isUserService = reader.GetBoolean(3);
							}
		}

		
		/// <summary>
		/// ServiceIdentifier column value.
		/// </summary>
		public SqlString ServiceIdentifier
		{
			get	{ return _serviceIdentifier; }
			set	{ _serviceIdentifier = value; }
		}

		
		/// <summary>
		/// ListeningUri column value.
		/// </summary>
		public SqlString ListeningUri
		{
			get	{ return _listeningUri; }
			set	{ _listeningUri = value; }
		}

		
		/// <summary>
		/// IsListening column value.
		/// </summary>
		public SqlBoolean IsListening
		{
			get	{ return _isListening; }
			set	{ _isListening = value; }
		}

		
		/// <summary>
		/// IsUserService column value.
		/// </summary>
		public SqlBoolean IsUserService
		{
			get	{ return _isUserService; }
			set	{ _isUserService = value; }
		}

		
		/// <summary>
		/// The current value of the ServiceIdentifier property.
		/// </summary>
		protected SqlString _serviceIdentifier = SqlString.Null;

		
		/// <summary>
		/// The current value of the ListeningUri property.
		/// </summary>
		protected SqlString _listeningUri = SqlString.Null;

		
		/// <summary>
		/// The current value of the IsListening property.
		/// </summary>
		protected SqlBoolean _isListening = SqlBoolean.Null;

		
		/// <summary>
		/// The current value of the IsUserService property.
		/// </summary>
		protected SqlBoolean _isUserService = SqlBoolean.Null;
// ReSharper restore PossibleNullReferenceException
// ReSharper restore InconsistentNaming
	}
}
