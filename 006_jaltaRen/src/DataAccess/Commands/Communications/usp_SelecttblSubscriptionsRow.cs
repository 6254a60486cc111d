/*
 * Holds one row of subscription data read from a SqlDataReader, keeping each of seven columns as a
 * SqlTypes value that can be null. The reader constructor fills the fields by column position. A
 * column that is DB null, or a reader that is null or closed, leaves its field at the SqlTypes
 * Null default. Properties expose every field for reading and writing.
 */
using System;

namespace jaltaRen.DataAccess.Commands.Communications
{
	[Serializable]
	public class usp_SelecttblSubscriptionsRow
	{
		/// <summary>
		/// Initializes a new instance of the usp_SelecttblSubscriptionsRow class.
		/// </summary>
		public usp_SelecttblSubscriptionsRow()
		{
		}
		/// <summary>
		/// Reads only the reader's current row; nothing here calls Read, so the caller must
		/// position the reader first and advance it afterwards.
		/// </summary>
		public usp_SelecttblSubscriptionsRow(System.Data.SqlClient.SqlDataReader reader) : this()
		{
			this.LoadFromReader(reader);
		}

		/// <summary>
		/// Columns are read by ordinal 0 to 6, so the query's select list must keep this order; a
		/// reordered column would fail its typed getter or land in the wrong field.
		/// </summary>
		protected void LoadFromReader(System.Data.SqlClient.SqlDataReader reader)
		{
			if (reader != null && !reader.IsClosed)
			{
				if (!reader.IsDBNull(0))
					_subscriptionID = reader.GetGuid(0);
				if (!reader.IsDBNull(1))
					_eventName = reader.GetString(1);
				if (!reader.IsDBNull(2))
					_deliveryMode = reader.GetString(2);
				if (!reader.IsDBNull(3))
					_endTo = reader.GetString(3);
				if (!reader.IsDBNull(4))
					_created = reader.GetDateTime(4);
				if (!reader.IsDBNull(5))
					_expires = reader.GetDateTime(5);
				if (!reader.IsDBNull(6))
					_filterExpression = reader.GetString(6);
			}
		}

		#region Variables

		/// <summary>
		/// Fields start as SqlTypes Null, so IsNull tells a column that was never read or was DB
		/// null apart from an empty value.
		/// </summary>
		protected System.Data.SqlTypes.SqlGuid _subscriptionID = System.Data.SqlTypes.SqlGuid.Null;
		protected System.Data.SqlTypes.SqlString _eventName = System.Data.SqlTypes.SqlString.Null;
		protected System.Data.SqlTypes.SqlString _deliveryMode = System.Data.SqlTypes.SqlString.Null;
		protected System.Data.SqlTypes.SqlString _endTo = System.Data.SqlTypes.SqlString.Null;
		protected System.Data.SqlTypes.SqlDateTime _created = System.Data.SqlTypes.SqlDateTime.Null;
		protected System.Data.SqlTypes.SqlDateTime _expires = System.Data.SqlTypes.SqlDateTime.Null;
		protected System.Data.SqlTypes.SqlString _filterExpression = System.Data.SqlTypes.SqlString.Null;

		#endregion

		#region Properties			

		public System.Data.SqlTypes.SqlGuid SubscriptionID
		{
			get { return _subscriptionID; }
			set { _subscriptionID = value; }
		}

		public System.Data.SqlTypes.SqlString EventName
		{
			get { return _eventName; }
			set { _eventName = value; }
		}

		public System.Data.SqlTypes.SqlString DeliveryMode
		{
			get { return _deliveryMode; }
			set { _deliveryMode = value; }
		}

		public System.Data.SqlTypes.SqlString EndTo
		{
			get { return _endTo; }
			set { _endTo = value; }
		}

		public System.Data.SqlTypes.SqlDateTime Created
		{
			get { return _created; }
			set { _created = value; }
		}

		public System.Data.SqlTypes.SqlDateTime Expires
		{
			get { return _expires; }
			set { _expires = value; }
		}

		public System.Data.SqlTypes.SqlString FilterExpression
		{
			get { return _filterExpression; }
			set { _filterExpression = value; }
		}

		#endregion
	}
}
