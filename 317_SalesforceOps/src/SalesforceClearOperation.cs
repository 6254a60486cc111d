namespace SalesforceOps{
	/// <summary>
	/// Класс, реализующий мнимый вызов приложения источника 
	/// для возвращения информации о семантической схеме источника. 
	/// Результат - ряды и совокупность столбцов
	/// </summary>
	internal class SalesforceClearOperation : BulkOperationBase, ICommand, IResultCollector{
        
		/// <summary>
		/// Создайте частный вызов источника.  
		/// Целой структурой является  Пары имя-значение, Параметр и Вызов. 
		/// Целью является создать  операцию для выполнения этой операции.  
		/// Ассоциация между операциями и рядом с параметрами операций
		/// представляется комиссией разработчиков семантической схемы источника данных 
		/// (короткой формой для простых случаев проекта является употребление атрибутов в названии)
		/// </summary>
		/// <param name="key">
		/// Тип: CommandContext
		/// Описание: Параметры, вычисленные во время предварительного этапа разбора выражения запроса
		/// </param>
		public void Execute(CommandContext key){
			// we call the base class to set up the common
			// API call arguments that all invocations 
			// in this class require.
			base.Initialize(key);
			LanguageService languageService = (LanguageService)ActiveContext.yc("language.service");
			ConnectionProperties connection = languageService.yy("_connection");
			// Let the base API call go to the server
			// and get the table list.
            Results.Clear();
            ((CommandRunner)key).B(new TableListHandler(),this.Request,this);
		}

		public string GetDescription(){
			string description = "";
			return description;
		}
        public void HandleResponse(ConnectionProperties key){

		}
	} 
}
