using System;

namespace SalesforceOps{
	/// <summary>
	/// Класс, реализующий мнимый вызов приложения источника 
	/// для получение таблицы
	/// </summary>
	internal class SalesforceSelectOperation : BulkOperationBase, ICommand, IResultCollector{
		private CommandContext request = null;
		private bool restoreSoql	= false;
		private bool isJoin	= false;
		private bool isGroupBy		= false;
		private bool isInnerJoin		= false;

		private string soqlText = "";
		private string subQueryName = "";
		private NodeDictionary fieldMap = new NodeDictionary();
		private NodeDictionary childFieldMap = new NodeDictionary();
		private ConnectionProperties queryProps = null;
		private string joinOnRight = null;

		public string GetDescription(){
			string description = "";
			return description;
			
		}

		/// <summary>
		/// Процедура создает вызов приложения источника.  
		/// Создается целая структура 
		/// Пары имя - значение, Параметр и Вызов. 
		/// Целью является создать  операцию под именем XXX и затем 
		/// выполнить данную операцию.  Ассоциация между операциями
		/// и значениями параметров операций представляется 
		/// комиссией разработчиков семантической схемы источника данных 
		/// (в простом случае, параметры являются совпадающими имен полями)
		/// </summary>
		/// <param name="key">
		/// Тип: CommandContext
		/// Описание: параметры, вычисленные во время предварительного этапа разбора выражения запроса
		/// </param>
		public void Execute(CommandContext key){
			this.request = key;
			LanguageService languageService = (LanguageService)key.yc("language.service");
			queryProps = languageService.yy("_query");
			ConnectionProperties connection = languageService.yy("_connection");
			base.Initialize(key);

            string sfcolset             = queryProps.yZ("SelectColumns");
            string sfquery_table        = queryProps.yZ("table");
            string sfconnectPseudo      = connection.yZ("pseudocolumns");
			string sfquery              = key.yA("SOQL");
            if(!(sfquery == null || sfquery.Equals(""))){
                soqlText = sfquery;
            }

            if(sfconnectPseudo != null && sfconnectPseudo.Equals("*=*")){
                restoreSoql = true;
            }

            isJoin  = BoolParser.Ec(queryProps.yZ("isJoin"));
            isGroupBy = !(ConnectionUtils.xR(queryProps.yZ("GroupBy")));
            if ( isJoin ){
                string sfjoinType2 = queryProps.yZ("SFJoinType").ToUpper();
                isInnerJoin = sfjoinType2.IndexOf("INNER") > -1;
            }
            
            if(sfcolset.Equals("*")){
                //Build column list from the table metadata if no columns have been specified
                if(isJoin){
                    throw new ParseFailure("salesforceadops.select:invalid_join", "Invalid join query: You must explicitly specify the columns for a join query.");
                }
                sfcolset = "";
                ConnectionProperties describeParams = key.nK();
                ConnectionUtils.yD(connection,describeParams,false);
                describeParams.nD("query:table",sfquery_table);
                describeParams.nD("connectionobject",connection.yZ("connectionobject"));
                ConnectionProperties[] columns = ((CommandRunner)key).yP((ICommand)new DescribeTableRequest(),describeParams);
                bool skipPseudo = "*=*".Equals(connection.yZ("pseudocolumns"));
                for(int i=0;i<columns.Length;i++){
                    ConnectionProperties column = columns[i];
                    string enc_cur_column_name = column.yZ("columnName");
                    if(skipPseudo && BoolParser.Ec(column.yZ("IsPseudoColumn"))){
                        continue;
                    }
                    if( sfcolset.Length > 0) sfcolset += ", ";
                    sfcolset += enc_cur_column_name;
                }
            }else{
                sfcolset = queryProps.yZ("SFFields");
            }

			if(isJoin){
				subQueryName      = queryProps.yZ("SFSubQR");
				string sfJoinMap   = queryProps.yZ("SFFieldMap");
				string[] maps	= null;
				if(sfJoinMap != null && sfJoinMap.Length > 0){
					maps = ConnectionUtils.G(sfJoinMap,true,";");
					foreach(string map in maps){
						string[] pair = ConnectionUtils.G(map,true,"=");
						if(pair[0].IndexOf("_records")>0){
							childFieldMap.nM(pair[0],pair[1]);
						}else if(!pair[0].Equals(pair[1])){
							fieldMap.nM(pair[0],pair[1]);
						}
					}
				}
			}
			
			string qclause = @"SELECT " + sfcolset + " FROM " + sfquery_table;
			if(!(sfquery == null || sfquery.Equals(""))){
				qclause += " " + sfquery;
			}else{
				string where_clause			= queryProps.yZ("SFCriteria");
				string order_by_clause		= queryProps.yZ("SFOrderBy");

                string group_by_clause      = queryProps.yZ("GroupBy");
                string limit_clause         = queryProps.yZ("Limit");
				string offset_clause         = queryProps.yZ("Offset");

				if(!(where_clause == null || where_clause.Equals(""))){
					qclause += " WHERE " + where_clause;
				}
				if(!(group_by_clause == null || group_by_clause.Equals(""))){
					qclause += " GROUP BY " + group_by_clause;
				}
				if(!(order_by_clause == null || order_by_clause.Equals(""))){
					qclause += " ORDER BY " + order_by_clause;
				}
				if(!(limit_clause == null || limit_clause.Equals(""))){
					qclause += " LIMIT " + limit_clause;
				}
				if(!(offset_clause == null || offset_clause.Equals(""))){
					qclause += " OFFSET " + offset_clause;
				}				
			}

			// create the "action" parameter list
			this.Request.nD("batchsize",	"2000");
			this.Request.nD("query", qclause);
			string method_name = "salesforceQuery";
			if (key.yA("rows@next") != null) {
				this.Request.nD("querylocator",	key.yA("rows@next"));
				method_name = "salesforceQueryMore";
			}
			
			if( isInnerJoin ){
				joinOnRight = queryProps.yZ("SFJoinOnRight");
				if(joinOnRight.Length > 0){
					joinOnRight = ConnectionUtils.xE(joinOnRight);
				}
			}
			
			((CommandRunner)key).B(BulkOperationBase.CreateOperation(method_name), this.Request, this);
		}

		/// <summary>
		/// Подпрограмма прочитывает полученный результат после 
		/// вызова функции источника.  На взятой базе 
		/// этого результата строка возвращается со 
		/// значениями столбца, значения которых также установлены 
		/// сервером запросов для возвращения вызывающему. 
		/// В случае, когда этот тип источника данных не принимает атрибуты с пустыми строчками,
		/// Сервер запросов постарается создать  "типизированные" значения (на взятой базе манипуляции 
		/// тип для каждого столбца и его метаданной)
		/// </summary>
		/// <param name="key">
		/// Тип: ConnectionProperties
		/// Описание: Одна строка исходных данных.  
		/// Этот формат представляется в формате Пары имя-значение.  
		/// </param>
		public void HandleResponse(ConnectionProperties key){
			key.nD("rows@next", key.yZ("querylocator"));
			if(restoreSoql){
				key.nD("SOQL", soqlText);
			}
			if(isJoin && !this.isGroupBy ){
				ChildNodeCursor cursor = fieldMap.nc();
				while(cursor.nw()){
					string left = (string)cursor.nA();
					string right = (string)fieldMap.nE(left);
					key.nD( right , key.yZ(left) );
				}

                NodeDictionary fieldmap = childFieldMap;

 				if(fieldmap.nU() > 0){
                    
 					string sizeValue = key.yZ(subQueryName + "_size" );
					int tcount = 0;
					if(!(sizeValue == null || sizeValue.Equals(""))){
 						tcount = BoolParser.Ew(sizeValue);
					}
 					
 					if(this.isInnerJoin && tcount==0){
 						return;
 					}

                    ConnectionProperties inrow = ActiveContext.nK();
 					ConnectionUtils.yD(key,inrow,true);
 					
                    for(int j=0;j<tcount;j++){
 						if(j!=0){
 							ConnectionUtils.yD(inrow,key,false);
 						}
 						cursor = fieldmap.nc();
 						while(cursor.nw()){
 							string left = (string)cursor.nA();
 							string right = (string)fieldmap.nE(left);
 							int lsize = inrow.nQ(left);
 							if(lsize > j ){
 								string childcol = inrow.nK(left, j );
 								key.nD(right, childcol );
 							}
 						}
                        ActiveContext.nD();
                        key = ActiveContext.nn();
 					}
                    if(tcount==0){
                        ActiveContext.nD();
                    }
				}else{
                    if(this.isInnerJoin && key.nQ(joinOnRight) == 0){
                        return;
                    }
                    ActiveContext.nD();
                }
			}else{
                if(isGroupBy && ActiveContext.nn().nQ("sf:id") > 1){
                    string one_column = ActiveContext.nn().nK("sf:id", 0 );
                    ActiveContext.nn().nn("sf:id");
                    ActiveContext.yl("sf:id",one_column);
                } 
                ActiveContext.nD();
            }
		}

	}
}
