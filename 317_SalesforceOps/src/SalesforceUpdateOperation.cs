/*
 * Updates one row of a Salesforce table, with the table name taken from the parsed query. The
 * usebulkapi setting chooses between RunBulkJob and the base ExecuteBulk, and only one of them
 * runs. If the chosen call returns false, the per-row path runs instead. That path describes the
 * table, copies values from the active context into new: fields for each writable column and runs
 * an UpdateOperation. HandleResponse collects the returned records in Results. They are then
 * logged when ExecuteBulk returned true, or otherwise the first record's id and success flag are
 * written to the output.
 */
using System;

namespace SalesforceOps{
	/// <summary>
	/// Обновляет значения для одного ряда таблицы
	/// </summary>
	internal class SalesforceUpdateOperation : BulkOperationBase, ICommand, IResultCollector{
		/// <summary>
		/// Этот метод вызывают для осуществления необходимого 
		/// вызова источника запроса на обновление таблицы.
		/// </summary>
		/// <param name="key">объект с необходимыми параметрами для обновления таблицы</param>
		public void Execute(CommandContext key){
			// we call the base class to set up the common
			// API call arguments that all invocations 
			// in this class require.
			base.Initialize(key);
			LanguageService languageService = (LanguageService)ActiveContext.yc("language.service");
			ConnectionProperties connection = languageService.yy("_connection");
			ConnectionProperties query = languageService.yy("_query");

			this.Request.nD("objectname",  query.yZ("table"));
			bool statusBulk = false;
			bool statusFail = false;

			bool is_bulk = ConnectionUtils.nt(connection.yZ("usebulkapi"),false);
			if(is_bulk){
				statusBulk	= RunBulkJob("salesforceUpdateRow",this);
			}else{
				statusFail	= base.ExecuteBulk("salesforceUpdateRow",this);
			}

			// Both flags start false, so the per-row path runs whenever the chosen bulk call
			// returns false.
			if(!(statusBulk || statusFail)) {

				ConnectionProperties describeParams = key.nK();
				ConnectionUtils.yD(connection,describeParams,false);
				describeParams.nD("query:table",query.yZ("table"));
				describeParams.nD("connectionobject",connection.yZ("connectionobject"));

				//We will make this call to test if the field name exist in our list.
				string nullUpdates = query.yZ(JoinQueryBuilder.NullUpdatesKey);
				// The list is lowercased because it is searched with IndexOf for the lowercased
				// column names below, which makes this a substring match.
				nullUpdates = nullUpdates.ToLower();
				ConnectionProperties[] columns = ((CommandRunner)key).yP((ICommand)new DescribeTableRequest(),describeParams);

				for(int i=0;i<columns.Length;i++){
					ConnectionProperties column = columns[i];
                    // Pseudo columns and read-only columns are never sent in the update.
                    bool check_col = ConnectionUtils.nt(column.yZ("IsPseudoColumn"),false) || ConnectionUtils.nt(column.yZ("IsReadOnly"),false);
					if(check_col){
						continue;
					}
					string nm = column.yZ("columnName").ToLower();
					string tps = column.yZ("int_dstype");
					// A column that has an input value is sent with that value. A column that has
					// no input but appears in the null-updates list is sent as an empty string.
					// Any other column is left out of the request.
					if(ActiveContext.yA(nm) != null ){
						string svalue = this.FormatValue(tps, ActiveContext.yA(nm));
						this.Request.nD("new:" + nm, svalue);
					}else if (nullUpdates.IndexOf(nm) != -1){
						this.Request.nD("new:" + nm, "");
					}
				}
				// The row to update is identified by the id input from the active context.
				this.Request.nD("id", ActiveContext.yA("id"));
				this.Request.nD("connectionobject", ConnectionHelper.GetConnectionObject(key));
			
				((CommandRunner)key).B(new UpdateOperation(),this.Request,this);
			}
			// The results are logged only when ExecuteBulk returned true. In every other case they
			// go to SetOutput.
			if(statusFail){
				this.LogResults(Results);
			}else{
				this.SetOutput(Results);
			}
		}

		/// <summary>
		/// nm receives the column's int_dstype value from the describe call, so only date and
		/// dateTime columns take the DateFormatter branch.
		/// </summary>
		private string FormatValue( string nm, string svalue){
			string original = svalue;
			if(nm.Equals( "xsd:date") || nm.Equals( "xsd:dateTime")){
				DateFormatter dm = DateFormatter.t(svalue,false,true);
				if(nm.EndsWith("xsd:datetime")){
					svalue = dm.nG(BulkOperationBase.DateTimeFormat);
				}else if (nm.EndsWith("xsd:date")){
					 svalue = dm.nG(BulkOperationBase.DateFormat);
				}
			}
			string result = original;
			return result;
		}

		private void SetOutput(NodeList key){
		
			// When Results is empty, no id or success output is written.
			if( key.nA() > 0 ){
				ResultRecord record = (ResultRecord)key.nF(0);
				ActiveContext.yl("id", record.nn("id") );
				ActiveContext.yl("successs", record.nn("sf:success") );
                ActiveContext.nD();
			}
		
		}
		
		public string GetDescription(){
			DescriptionBuilder builder = new DescriptionBuilder();
			builder.nE("<rsb:info                     desc='Updates an entity or set of entities on a given table.'>");
			builder.nE("<input name='*'               desc='Inputs may vary for various operations.' />");
			builder.nE("<output name='id'             desc='Id of the updated entity.' />");
			builder.nE("<output name='*'              desc='Entities may be returned with additional values.' />");
			builder.nE("</rsb:info>");
			string description = builder.nt();
			return description;
		}


        public void HandleResponse(ConnectionProperties key){
            // Each response record is appended to Results, which Execute reads after the update
            // call.
            ResultRecord record = ((ResultWrapper)key).nF();
			Results.Add(record);
        }
	}
}
