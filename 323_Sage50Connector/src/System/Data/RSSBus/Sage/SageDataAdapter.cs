/*
 * Data adapter that stores typed SageCommand objects for select, insert, update and delete. It
 * exposes them both as typed properties and, through explicit IDbDataAdapter members, as
 * IDbCommand. The base DbDataAdapter reaches the commands through those interface members during
 * Fill and Update. For each updated row, Update asks this class for event-argument objects and
 * calls OnRowUpdating and OnRowUpdated, which look up handlers in the component's Events list
 * under two private keys.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using System.Drawing.Design;

namespace System.Data.RSSBus.Sage
{
    [ToolboxItem("System.Data.RSSBus.Sage.SageDataAdapterToolboxItem, System.Data.RSSBus.Sage.Designer, Version=1.0.0.40, Culture=neutral, PublicKeyToken=cdc168f89cffe9cf")] 
    [Designer("System.Data.RSSBus.Sage.SageDataAdapterDesigner, System.Data.RSSBus.Sage.Designer, Version=1.0.0.40, Culture=neutral, PublicKeyToken=cdc168f89cffe9cf")]
	public class SageDataAdapter : System.Data.Common.DbDataAdapter, System.Data.IDbDataAdapter, System.Data.IDataAdapter
	{
		/// <summary>
		/// Identity-only keys into the Events list; the keys are shared by every adapter, but each
		/// instance keeps its own handlers.
		/// </summary>
		private static readonly object EventRowUpdated = new object();
        private static readonly object EventRowUpdating = new object();
	    /// <summary>
	    /// Backing fields shared by the typed and interface properties, so setting either view
	    /// replaces the same command.
	    /// </summary>
	    private SageCommand selectCommand;
	    private SageCommand insertCommand;
	    private SageCommand updateCommand;
	    private SageCommand deleteCommand;

	    [Editor(typeof(AboutSageConnectionTypeEditor), typeof(UITypeEditor))]
		[Description("Information about the component. Click to visit the product web page.")]
		[ParenthesizePropertyName(true), DefaultValue("RSSBus ADO.NET Provider for Sage - www.provider.example")]
		public string About {
			get {
				return "RSSBus ADO.NET Provider for Sage [Build 5450]";
			}
			set {
			}
		}

		public SageDataAdapter() {}

	    /// <summary>
	    /// These constructors set only the select command; insert, update and delete stay null
	    /// until assigned.
	    /// </summary>
	    public SageDataAdapter(SageCommand command) {
	        selectCommand = command;
	    }

	    public SageDataAdapter(string commandText, SageConnection connection) {
	        selectCommand = new SageCommand(commandText, connection);
	    }

	    public SageDataAdapter(string commandText, string connectionString) {
	        // Creates its own SageConnection from the string; the connection is not opened here.
	        selectCommand = new SageCommand(commandText, new SageConnection(connectionString));
	    }

	    public SageCommand SelectCommand {
	        get {
	            return selectCommand;
	        }
	        set {
	            selectCommand = value;
	        }
	    }

	   

	    IDbCommand IDbDataAdapter.SelectCommand {
	        get {
	            return selectCommand;
	        }
	        set {
	            // The interface setter casts, so an IDbCommand that is not a SageCommand throws
	            // InvalidCastException, while null is accepted; the insert, update and delete
	            // setters below follow the same rule.
	            selectCommand = (SageCommand) value;
	        }
	    }

	    public SageCommand InsertCommand {
	        get {
	            return insertCommand;
	        }
	        set {
	            insertCommand = value;
	        }
	    }

	    
	    IDbCommand IDbDataAdapter.InsertCommand {
	        get {
	            return insertCommand;
	        }
	        set {
	            insertCommand = (SageCommand) value;
	        }
	    }

	    public SageCommand UpdateCommand {
	        get {
	            return updateCommand;
	        }
	        set {
	            updateCommand = value;
	        }
	    }

	    
	    IDbCommand IDbDataAdapter.UpdateCommand {
	        get {
	            return updateCommand;
	        }
	        set {
	            updateCommand = (SageCommand) value;
	        }
	    }

	    public SageCommand DeleteCommand {
	        get {
	            return deleteCommand;
	        }
	        set {
	            deleteCommand = value;
	        }
	    }

	   

	    IDbCommand IDbDataAdapter.DeleteCommand {
	        get {
	            return deleteCommand;
	        }
	        set {
	            deleteCommand = (SageCommand) value;
	        }
	    }

	    /// <summary>
	    /// Called by the base Update for each row to build the arguments passed to the events
	    /// below.
	    /// </summary>
	    protected override System.Data.Common.RowUpdatedEventArgs CreateRowUpdatedEvent(DataRow dataRow, IDbCommand command, StatementType statementType, System.Data.Common.DataTableMapping tableMapping) {
	        return new TemplateRowUpdatedEventArgs(dataRow, command, statementType, tableMapping);
	    }
	    
	    protected override System.Data.Common.RowUpdatingEventArgs CreateRowUpdatingEvent(DataRow dataRow, IDbCommand command, StatementType statementType, System.Data.Common.DataTableMapping tableMapping) {
	        return new TemplateRowUpdatingEventArgs(dataRow, command, statementType, tableMapping);
	    }

	    /// <summary>
	    /// Invokes handlers only when some are registered and the arguments are non-null; a handler
	    /// can change value.Status to skip the row or stop the update.
	    /// </summary>
	    protected override void OnRowUpdating(System.Data.Common.RowUpdatingEventArgs value) {
	        RowUpdatingEventHandler handler = (RowUpdatingEventHandler) this.Events[EventRowUpdating];
	        if ((handler != null) && (value != null)) {
	            handler(this, value);
	        }
	    }

	    protected override void OnRowUpdated(System.Data.Common.RowUpdatedEventArgs value) {
	        RowUpdatedEventHandler handler = (RowUpdatedEventHandler) this.Events[EventRowUpdated];
	        if ((handler != null) && (value != null)) {
	            handler(this, value);
	        }
	    }

	    /// <summary>
	    /// Handlers are combined in the Events list, so several subscribers each receive every row.
	    /// </summary>
	    public event RowUpdatingEventHandler RowUpdating {
	        add {
	            this.Events.AddHandler(EventRowUpdating, value);
	        }
	        remove {
	            this.Events.RemoveHandler(EventRowUpdating, value);
	        }
	    }

	    public event RowUpdatedEventHandler RowUpdated {
	        add {
	            this.Events.AddHandler(EventRowUpdated, value);
	        }
	        remove {
	            this.Events.RemoveHandler(EventRowUpdated, value);
	        }
	    }
	}
}
