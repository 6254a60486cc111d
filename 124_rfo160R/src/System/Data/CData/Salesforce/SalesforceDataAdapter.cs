/*
 * Data adapter for the Salesforce command and connection types, holding the select, insert, update
 * and delete commands that the inherited fill and update logic runs. Each command is exposed both
 * typed and through IDbDataAdapter, whose setters cast to SalesforceCommand. GetConnection gives
 * the base class a connection from the first command that has one. The row updating and updated
 * events are kept in the component's event list under private keys and raised through the
 * overridden On methods.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Data.Common;
using System.Drawing.Design;

namespace System.Data.CData.Salesforce
{
	/// <summary>
	/// The toolbox item and designer are named by assembly-qualified strings that a designer host
	/// resolves, rather than by compile-time references.
	/// </summary>
	[
		ToolboxItem("System.Data.CData.Salesforce.SalesforceDataAdapterToolboxItem, System.Data.CData.Salesforce.Designer, Version=16.0.0.40, Culture=neutral, PublicKeyToken=cdc168f89cffe9cf"),
		Designer("System.Data.CData.Salesforce.SalesforceDataAdapterDesigner, System.Data.CData.Salesforce.Designer, Version=16.0.0.40, Culture=neutral, PublicKeyToken=cdc168f89cffe9cf")
	]
	public class SalesforceDataAdapter : ProviderInternals.DataAdapterBase, IDbDataAdapter, IDataAdapter
	{
		private SalesforceCommand selectCommand;
		private SalesforceCommand insertCommand;
		private SalesforceCommand updateCommand;
		private SalesforceCommand deleteCommand;

		/// <summary>
		/// Unique object identities used as keys into the Events list; the objects themselves carry
		/// no data.
		/// </summary>
		private static readonly object EventRowUpdated = new object();
		private static readonly object EventRowUpdating = new object();
		
		
		[
		ParenthesizePropertyName(true),
		Description("Information about the component. Click to visit the product web page."),
		DefaultValue("CData ADO.NET Provider for Salesforce 2016 - www.provider-vendor.example"),
		Editor(typeof(AboutSalesforceConnectionTypeEditor), typeof(UITypeEditor))
		]
		public string About
		{      	
			// The getter returns fixed text and the setter discards any value, so the grid can
			// show the text with its about editor but never changes it.
			get 
			{
		   		return "CData ADO.NET Provider for Salesforce 2016 [Build 6375]";
		   	}
		   	set {}
		}

		public SalesforceDataAdapter()
		{
		}

		/// <summary>
		/// Sets only the select command; the other commands stay null until they are assigned.
		/// </summary>
		public SalesforceDataAdapter(SalesforceCommand command): base()
		{
			this.selectCommand = command;
		}
		
		public SalesforceDataAdapter(string commandText, SalesforceConnection connection)
		{
			this.selectCommand = new SalesforceCommand(commandText, connection);
		}
		
		public SalesforceDataAdapter(string commandText, string connectionString)
		{
			// Creates a new connection from the string for the select command to use.
			this.selectCommand = new SalesforceCommand(commandText, new SalesforceConnection(connectionString));
		}

		/// <summary>
		/// Leaves storage of the batch size to the base class helpers.
		/// </summary>
		override public int UpdateBatchSize
		{
			get
			{
				return GetUpdateBatchSize();
			}
			set
			{
				SetUpdateBatchSize(value);
			}
		}

		public SalesforceCommand SelectCommand
		{
			get
			{
				return this.selectCommand;
			}
			set
			{
				this.selectCommand = value;
			}
		}

		IDbCommand IDbDataAdapter.SelectCommand
		{
			get
			{
				return (SalesforceCommand)this.selectCommand;
			}
			set
			{
				// Setting a command of another IDbCommand type throws InvalidCastException; null
				// is accepted.
				this.selectCommand = (SalesforceCommand)value;
			}
		}

		public SalesforceCommand InsertCommand
		{
			get
			{
				return this.insertCommand;
			}
			set
			{
				this.insertCommand = value;
			}
		}
		
		IDbCommand IDbDataAdapter.InsertCommand
		{
			get
			{
				return (SalesforceCommand)this.insertCommand;
			}
			set
			{
				this.insertCommand = (SalesforceCommand)value;
			}
		}

		public SalesforceCommand UpdateCommand
		{
			get
			{
				return this.updateCommand;
			}
			set
			{
				this.updateCommand = value;
			}
		}
		
		IDbCommand IDbDataAdapter.UpdateCommand
		{
			get
			{
				return (SalesforceCommand)this.updateCommand;
			}
			set
			{
				this.updateCommand = (SalesforceCommand)value;
			}
		}

		public SalesforceCommand DeleteCommand
		{
			get
			{
				return this.deleteCommand;
			}
			set
			{
				this.deleteCommand = value;
			}
		}
		
		IDbCommand IDbDataAdapter.DeleteCommand
		{
			get
			{
				return (SalesforceCommand)this.deleteCommand;
			}
			set
			{
				this.deleteCommand = (SalesforceCommand)value;
			}
		}

		/// <summary>
		/// Returns the provider's own event argument subclasses, so handlers receive those types
		/// during Update.
		/// </summary>
		override protected RowUpdatedEventArgs CreateRowUpdatedEvent(DataRow dataRow, IDbCommand command, StatementType statementType, DataTableMapping tableMapping)
		{
			return new TemplateRowUpdatedEventArgs(dataRow, command, statementType, tableMapping);
		}

		override protected RowUpdatingEventArgs CreateRowUpdatingEvent(DataRow dataRow, IDbCommand command, StatementType statementType, DataTableMapping tableMapping)
		{
			return new TemplateRowUpdatingEventArgs(dataRow, command, statementType, tableMapping);
		}

		override protected void OnRowUpdating(RowUpdatingEventArgs value)
		{
			// The handler is looked up on each call, so adding or removing through the RowUpdating
			// event takes effect on the next row; nothing is raised when there is no handler or
			// the arguments are null.
			RowUpdatingEventHandler handler = (RowUpdatingEventHandler)this.Events[EventRowUpdating];
			if ((null != handler) && (null != value))
			{
				handler(this, value);
			}
		}
		
		override protected void OnRowUpdated(RowUpdatedEventArgs value)
		{
			RowUpdatedEventHandler handler = (RowUpdatedEventHandler)this.Events[EventRowUpdated];
			if ((null != handler) && (null != value))
			{
				handler(this, value);
			}
		}
		
		override protected ProviderInternals.ConnectionBase GetConnection()
		{
			// Checks commands in the order select, insert, update, delete and returns the first
			// non-null connection, e.g. an adapter with only an update command still yields that
			// command's connection; returns null when no command has one.
			if (selectCommand != null && selectCommand.Connection != null)
			{
				return selectCommand.Connection;
			}
			else if (insertCommand != null && insertCommand.Connection != null)
			{
				return insertCommand.Connection;
			}
			else if (updateCommand != null && updateCommand.Connection != null)
			{
				return updateCommand.Connection;
			}
			else if (deleteCommand != null && deleteCommand.Connection != null)
			{
				return deleteCommand.Connection;
			}

			return null;
		}
		
		public event RowUpdatingEventHandler RowUpdating
		{
			add
			{
				Events.AddHandler(EventRowUpdating, value);
			}
			remove
			{
				Events.RemoveHandler(EventRowUpdating, value);
			}
		}

		public event RowUpdatedEventHandler RowUpdated
		{
			add
			{
				Events.AddHandler(EventRowUpdated, value);
			}
			remove
			{
				Events.RemoveHandler(EventRowUpdated, value);
			}
		}
	}
}
