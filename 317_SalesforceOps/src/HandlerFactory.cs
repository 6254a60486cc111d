namespace SalesforceOps{
	/// <summary>
	/// Фабрика, создающая адаптер семантической схемы 
	/// источника данных
	/// </summary>	
	internal sealed class HandlerFactory : HandlerFactoryBase{
		public override SchemaProviderBase CreateHandler(){		
			SchemaProviderBase handler = (SchemaProviderBase)new SchemaSourceAdapter();	
			return handler;
		}
    }
}
