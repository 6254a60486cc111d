/*
 * Extension methods that run one SQL command either on an already open connection or on a
 * connection string. For a connection string, OpenConnection opens a new SqlConnection for that
 * single command and disposes it afterwards. Every public method ends in RunCommand. RunCommand
 * builds the command, binds the parameters and the timeout, and then hands the command to a
 * callback that produces the result. That result is either a converted scalar, an affected-row
 * count or a value computed from a data reader. The connection-string overloads reach RunCommand
 * by calling the matching connection overloads inside OpenConnection.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using jaltaRen.Framework.Common.Collections;

namespace jaltaRen.Framework.Common.Data
{
	public static class DataBaseUtil
	{
		public static T ExecuteScalar<T>(
			this string connectionString,
			string commandText,
			Func<object, T> valueConverter,
			IEnumerable<Pair<string, object>> parameters = null,
			CommandType commandType = CommandType.Text
			)
		{
			return OpenConnection( 
				connectionString, 
				connection =>  
				connection
					.ExecuteScalar(
						commandText, 
						valueConverter,
						parameters,
						commandType
							)
				);
		}
      
      /// <summary>
      /// This overload passes no timeout, so the command keeps the provider's default. The
      /// converter receives the raw ExecuteScalar result, which is null when there are no rows and
      /// DBNull when the value is a database null.
      /// </summary>
      public static T ExecuteScalar<T>(
			this IDbConnection connection,
			string commandText,
			Func<object, T> scalarConverter,
			IEnumerable<Pair<string, object>> parameters = null,
			CommandType commandType = CommandType.Text
			)
		{
			return RunCommand( 
				connection, 
				commandText, 
				command =>
					scalarConverter( command.ExecuteScalar() ),
					commandType, 
					null, 
					parameters
				);
		}		

      public static int ExecuteNonQuery(
			this string connectionString,
			string commandText,
			IEnumerable<Pair<string, object>> parameters = null,
			CommandType commandType = CommandType.Text,
			TimeSpan? commandTimeout = null
			)
		{
			return OpenConnection(
				connectionString,
				connection =>
				connection
					.ExecuteNonQuery(
						commandText,
						parameters,
						commandType,
						commandTimeout
							)
					);
		}

		public static int ExecuteNonQuery(
			this IDbConnection connection,
			string commandText,
			IEnumerable<Pair<string, object>> parameters = null,
			CommandType commandType = CommandType.Text,
			TimeSpan? commandTimeout = null
			)
		{
			return RunCommand( 
				connection, 
				commandText, 
				command => command.ExecuteNonQuery(),
				commandType, 
				commandTimeout, 
				parameters
				);
		}
      
      public static T ExecuteReader<T>(
			this string connectionString,
			string commandText,
			Func<IDataReader, T> readerOperation,
			IEnumerable<Pair<string, object>> parameters = null,
			CommandType commandType = CommandType.Text,
			TimeSpan? commandTimeout = null
			)
		{
			return OpenConnection(
				connectionString,
				connection =>
				connection
					.ExecuteReader(
						commandText,
						readerOperation,
						parameters,
						commandType,
						commandTimeout
							)
				);
		}
      
      public static T ExecuteReader<T>(
			this IDbConnection connection,
			string commandText,
			Func<IDataReader, T> readerOperation,
			IEnumerable<Pair<string, object>> parameters = null,
			CommandType commandType = CommandType.Text,
			TimeSpan? commandTimeout = null
			)
		{
			// The reader is disposed as soon as readerOperation returns, so readerOperation must
			// finish reading before it returns. A lazily evaluated sequence over the reader would
			// fail once the reader is closed.
			return RunCommand( 
				connection,
				commandText,
				command => { using( IDataReader reader = command.ExecuteReader() ) 
				            return readerOperation( reader ); },
				commandType,
				commandTimeout,
				parameters
				);
		}
		
		private static T OpenConnection<T>(
			this string connectionString,
			Func<IDbConnection, T> connectionOperation	
			)
		{ 
			// The connection is disposed when the operation returns, so the result must not depend
			// on the connection staying open.
			using( SqlConnection connection = new SqlConnection( connectionString ) )
			{ 
				connection.Open();
				return connectionOperation( connection );
			}
		}
		
		private static T RunCommand<T>(
			this IDbConnection connection,
			string commandText, 
			Func<IDbCommand, T> commandOperation,
			CommandType commandType, 
			TimeSpan? commandTimeout, 
			IEnumerable<Pair<string, object>> parameters
			)
		{
			using( IDbCommand command = connection.CreateCommand() )
			{
				command.CommandType = commandType;
				command.CommandText = commandText;
				
				if( !parameters.IsNullOrEmpty() )
					parameters
						.ForEach(
							pair =>
							{
								IDbDataParameter param = command.CreateParameter();
								// Callers pass bare names because the "@" is added here. For
								// example, the pair ("id", 5) binds @id = 5, while a name that
								// already starts with "@" becomes "@@id".
								param.ParameterName = "@" + pair.First;
								param.Value = pair.Second;
								
								command.Parameters.Add( param );
							}
							);
			
				// TotalSeconds is cut down to whole seconds, so 90.7 seconds becomes 90. Anything
				// under one second becomes 0, which SqlClient treats as no limit.
				if( commandTimeout != null )
					command.CommandTimeout = 
						( int )commandTimeout.Value.TotalSeconds;
						
				// The callback runs while the command is still alive; its result is returned
				// before the using block disposes the command.
				return commandOperation( command );
			}
		}
	}
}
