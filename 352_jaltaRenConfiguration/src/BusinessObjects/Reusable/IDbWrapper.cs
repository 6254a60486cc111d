/*
 * Abstracts ADO.NET work: opening a connection, building commands for a type and command kind, and
 * adding, setting or nulling parameters named by string or by CSLA property info.
 */
using System.Data;
using Csla.Core;

namespace jaltaRen.Configuration.BusinessObjects.Reusable {
	public interface IDbWrapper {
		IDbConnection CreateConnection();

		IDbCommand CommandFrom(IDbConnection connection, System.Type type, CommandTypes commandType);
		IDbCommand CommandFrom(IDbConnection connection);
		void AddParamWithValue(IDbCommand command, string name, object value);
		void AddParamWithValue<T>(IDbCommand command, Csla.PropertyInfo<T> propertyInfo, T value);
		void SetParamValue<T>(IDbCommand command, Csla.PropertyInfo<T> propertyInfo, T value);
		void SetParamValue(IDbCommand command, string name, object value);
		void SetParamNull(IDbCommand command, string name);
		void SetParamNull(IDbCommand command, IPropertyInfo propertyInfo);
	}

	/// <summary>
	/// Only the delete and insert kinds exist.
	/// </summary>
	public enum CommandTypes{
		Delete,
		Insert
	}
}
