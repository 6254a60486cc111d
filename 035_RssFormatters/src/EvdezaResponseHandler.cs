/*
 * Receives parse events for a CRM XML reply and turns them into output rows. The method string
 * given to the constructor decides how element events are routed: field values for "select", table
 * rows for "listtables" and column definitions for "listcolumns". Text is collected in
 * curDescription while inDescription is set. An error element with a message inside raises an
 * exception at the next end element. The exception is caught and only the first one is kept in
 * LastError, which the calling operations throw after parsing.
 */
using System;
using MelmeTro;
using RssFormatters;

namespace RssFormatters {
	/*************************************************
	*	EvdezaParser class
	*
	*
	************************************************/
	internal class EvdezaResponseHandler : ResponseHandlerBase	{ 
	   /// <summary>
	   /// The query this handler is registered with; its attribute entries are read by index in the
	   /// element handlers.
	   /// </summary>
	   private ResultQuery m_query;
	   private MelmeTro.RSBContext m_ctx;
	   private String curcolname;
	   private TextBuilder curDescription;
	   private bool inDescription=false;
	   /// <summary>
	   /// True until the first ID-like field of the current row has been written as "ID".
	   /// </summary>
	   private bool outputItem=true;
	   /// <summary>
	   /// Set when a table or column row has output pending, and cleared once EndColumnDefinition
	   /// pushes it.
	   /// </summary>
	   private bool outputSchema=false;
	   private bool is_error=false;
	   private bool is_message=false;
	   private String method;
	   private String m_tableName;
	   public MelmeTro.RSBException LastError=null;

	   public EvdezaResponseHandler(MelmeTro.RSBContext ctx, ResultQuery query, String mtd) {
		   m_tableName=ctx.GetInput("tablename");
			// In list-columns mode, six fixed columns are pushed before any response data,
			// starting with ID as the only key.
			if (StringHelper.vG(mtd, "listcolumns")) {
				ctx.SetOutput("ColumnName", "ID");
				ctx.SetOutput("TableName", m_tableName);
				ctx.SetOutput("IsKey", "True");
				ctx.SetOutput("SystemDataType", "string");
				ctx.SetOutput("IsReadOnly", "True");
				ctx.SetOutput("Description", "Primary key for this table.");
				ctx.PushItem();

				ctx.SetOutput("ColumnName", "SMOWNERID");
				ctx.SetOutput("TableName", m_tableName);
				ctx.SetOutput("IsKey", "False");
				ctx.SetOutput("SystemDataType", "string");
				ctx.SetOutput("IsReadOnly", "True");
				ctx.SetOutput("Description", "SMOWNERID.");
				ctx.PushItem();

				ctx.SetOutput("ColumnName", "SMCREATORID");
				ctx.SetOutput("TableName", m_tableName);
				ctx.SetOutput("IsKey", "False");
				ctx.SetOutput("SystemDataType", "string");
				ctx.SetOutput("IsReadOnly", "True");
				ctx.SetOutput("Description", "SMCREATORID.");
				ctx.PushItem();
				
				ctx.SetOutput("ColumnName", "Created_Time");
				ctx.SetOutput("TableName", m_tableName);
				ctx.SetOutput("IsKey", "False");
				ctx.SetOutput("SystemDataType", "datetime");
				ctx.SetOutput("IsReadOnly", "True");
				ctx.SetOutput("Description", "Created Time.");
				ctx.PushItem();

				ctx.SetOutput("ColumnName", "Modified_Time");
				ctx.SetOutput("TableName", m_tableName);
				ctx.SetOutput("IsKey", "False");
				ctx.SetOutput("SystemDataType", "datetime");
				ctx.SetOutput("IsReadOnly", "True");
				ctx.SetOutput("Description", "Modified Time.");
				ctx.PushItem();

				ctx.SetOutput("ColumnName", "MODIFIEDBY");
				ctx.SetOutput("TableName", m_tableName);
				ctx.SetOutput("IsKey", "False");
				ctx.SetOutput("SystemDataType", "string");
				ctx.SetOutput("IsReadOnly", "True");
				ctx.SetOutput("Description", "MODIFIEDBY.");
				ctx.PushItem();
			}
	      
	      method=mtd;
	      m_ctx=ctx;
	      m_query=query;
	      query.g(this);	      
	   }

	   public void BeginFieldValue (String data) {
			// On an FL element, the attribute whose name matches "val" gives the column name, and
			// text collection starts for its value.
			if (StringHelper.vG(data, "FL")) {
				int fcount=m_query.x();
				for (int i=0; i<fcount; i++) {
					String attrName=m_query.j(i);
					if (StringHelper.vG(attrName, "val")) {
						curcolname=m_query.B(i);
						inDescription=true;
						curDescription=new TextBuilder();
					}
				}
			}
		}

	   public void EndRowOrField (String data) {
			String element=data;
			// The end of a Row pushes the collected outputs and re-arms outputItem for the next
			// row.
			if (StringHelper.vG(element, "Row")) {
				outputItem=true;
				m_ctx.PushItem();
			} else if (StringHelper.vG(element, "FL")) {
				inDescription=false;
				// Spaces in CRM labels become underscores so they can be used as column names;
				// EvdezaQueryBuilder turns them back.
				curcolname=curcolname.Replace(" ", "_");
				
				// Only the first field in a row whose name ends in "ID" goes to the "ID" output.
				// For example, LEADID becomes ID, and later ID-suffixed fields keep their own
				// names.
				if (outputItem && curcolname.EndsWith("ID")) {
					m_ctx.SetOutput("ID", curDescription.ToString());
					outputItem=false;
				} else {
					m_ctx.SetOutput(curcolname, curDescription.ToString());							
				}				
			}
	    }

		public void ReadTableRow(String data) {
			// A row element's "pl" attribute supplies both TableName and SchemaName for one table.
			if (StringHelper.vG(data, "row")) {
				int fcount=m_query.x();
				for (int i=0; i<fcount; i++) {
					String fl=m_query.j(i);
					if (StringHelper.vG(fl, "pl")) {
						m_ctx.SetOutput("TableName", m_query.B(i));
						m_ctx.SetOutput("SchemaName", m_query.B(i));
						outputSchema=true;
					}
				}
			}
		}
						
		public void ReadColumnDefinition (String data) {
			// Each fl element starts a column row with this handler's table name and IsKey False,
			// then fills Required, IsReadOnly and ColumnName from its attributes. Spaces in the
			// label become underscores.
			if (StringHelper.vG(data, "fl")) {
				outputSchema=true;
				m_ctx.SetOutput("TableName", m_tableName);
				m_ctx.SetOutput("IsKey", "False");
				int fcount=m_query.x();
				for (int i=0; i<fcount; i++) {
					String attrName=m_query.j(i);
					if (StringHelper.vG(attrName, "req")) {
						m_ctx.SetOutput("Required", m_query.B(i));
					} else if (StringHelper.vG(attrName, "isreadonly")) {
						m_ctx.SetOutput("IsReadOnly", m_query.B(i));
					} else if (StringHelper.vG(attrName, "label")) {
						String colname=m_query.B(i).Replace (' ', '_');
						m_ctx.SetOutput("ColumnName", colname);
					}
				}
			}
		}

		public void EndColumnDefinition (String data) {
			// Pushes at the first end element after a row was flagged, so each flagged table or
			// column is pushed once.
			if (outputSchema) {
				m_ctx.PushItem();
				outputSchema=false;
			}
		}
		
		public void OnStartElement(String uri, String localName, String qName, bool array) {                                               
			try {
	 			String method=this.method;
	 			// "error" and "message" are checked before the method routing, so error replies
	 			// are handled the same way in every mode.
	 			if (StringHelper.vG(localName, "error")) {
					is_error=true;
				} else if (is_error && StringHelper.vG(localName, "message")) {
					is_message=true;
					inDescription=true;
					curDescription=new TextBuilder();
				} else if (StringHelper.vG(method, "select")){
	 				BeginFieldValue(localName);
	 			} else if (StringHelper.vG(method, "listtables")) {
	 				ReadTableRow(localName);								
				} else if (StringHelper.vG(method, "listcolumns")) {	       		   				
	 				ReadColumnDefinition(localName);
	 			}
			} catch (MelmeTro.RSBException optimusEx) {
				if ((LastError==null)) {
					LastError=optimusEx;
				}
			}
		}
			
		public void OnEndElement(String uri, String localName, String qName, bool array) {	   
			try {
	 			String method=this.method;
	 			
		 		// Thrown here so that the catch below records it as LastError.
		 		if (is_message) {
		 			throw new MelmeTro.RSBException(EvdezaErrorCodes.InvalidResponseError[0], "Evdeza Response: "+curDescription.ToString());
				}

	 			if (StringHelper.vG(method, "select")){
					EndRowOrField(localName);
	 			} else if (StringHelper.vG(method, "listtables") || StringHelper.vG(method, "listcolumns")) {
	 				EndColumnDefinition(localName);
				}
			} catch (MelmeTro.RSBException optimusEx) {
				if ((LastError==null)) {
					LastError=optimusEx;
				}
			}
	       
		}
		
		/// <summary>
		/// Binary content goes through FormatterHelpers.Gu and then Vj before being appended, and
		/// only while text is being collected.
		/// </summary>
		public void OnBinaryData(byte[] data) {
			if (inDescription) {
				curDescription.vf(FormatterHelpers.Vj(FormatterHelpers.Gu(data)));
			}
		}
		                                                                                                                                                                
		public void OnValue(String data, String characters) {
		 	if (inDescription) {
				curDescription.vf(characters);
			}
		}
								
		// Stubs
		public void OnBeginElement(String data) {}
		public void OnWarning(int data, String characters) {}
		public void OnBeginElementWithAttributes(String data, String[] characters) {}
		public void OnTextNode(String data) {}
		public void OnCommentStart(String data) {}
		public void OnCommentEnd(String data) {}
		public void OnDataEnd(String data) {}
		public void OnProcessingInstruction(String data, String qName) {}
	}
}
