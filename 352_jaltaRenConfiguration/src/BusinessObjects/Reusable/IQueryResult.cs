/*
 * Disposable cursor over query rows that reads fields by CSLA property info or by field name.
 */
using System;
using System.Data;
using Csla;

namespace jaltaRen.Configuration.BusinessObjects.Reusable{
	public interface IQueryResult : IDisposable{
		IDataReader GetReader();
		bool NextRecord();
		TProperty GetField<TProperty>(PropertyInfo<TProperty> aPropertyInfo);
	  T GetField<T>(string aFieldName);
	}
}
