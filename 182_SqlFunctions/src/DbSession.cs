/*
 * Wraps one SQLite connection with a single current command and a single result reader, giving a
 * prepare, bind, execute, read cycle. Callers run Prepare, then AddParameter once per placeholder
 * in order, then Execute or ExecuteQuery, then Read and the getters after a query. Both Prepare
 * and _Fill close any open reader, so only one result set is live at a time. Parameters are named
 * by position, @p1 for the first value added, and are cleared after each execution.
 */
using System;
using System.Data.Common;
using System.Data;

namespace SqlFunctions
{
    #region # 类 DbSession : SQLite 数据库 [自己定义的修改版]
    /// <summary>
    ///
    /// 类 DbSession : 
    /// 
    /// 功能（自己定义的修改版）：
    /// 1.SQLite 提供数据库存储缓存;
    /// 
    /// </summary>
    internal class DbSession
    {
        #region # 成员变量及其属性
        /// <summary>
        /// Created in the constructor but opened only by OpenIfClosed.
        /// </summary>
        private CsharpSqliteConnection _connection = null;
        private DbDataReader _dataReader = null;
        /// <summary>
        /// Holds the row count from the last non-query. It is -1 after Prepare and after a query.
        /// </summary>
        private int _result = 0;
        private DbCommand _dbCommand = null;

        //数据库文件
        private string _path = null;
        //SQL语句参数数组
        private ObjectList _paramContainer = new ObjectList();

        #endregion
        // 构造 
        public DbSession(string fullname)
        {
            // Only the connection object is built here; nothing opens until OpenIfClosed.
            this._path = "data source=file:" + fullname;
            this._connection = new CsharpSqliteConnection(_path);

        }

        #region # 公开成员方法



        /// <summary> 
        /// bool IsConnectionClosed() - 判断数据库连接是否不存在或未初始化
        /// </summary>
        /// <returns> 若不存在或未初始化则返回 true；否则返回 false </returns>
        public bool IsConnectionClosed()
        {
            // A null connection and the Closed state both return true. Any other state, such as
            // Open, returns false.
            return (null == _connection || _connection.State == ConnectionState.Closed);
        }
        /// <summary> 
        /// void OpenIfClosed() - 打开数据库连接
        /// </summary>  
        public void OpenIfClosed()
        {
            if (!IsConnectionClosed())
                return;

            _connection.Open();
        }


        /// <summary> 
        /// void Release() - 关闭数据库连接, 释放连接的相关资源
        /// </summary>  
        public void Release()
        {
            // The reader is closed first, then the command, then the connection, so each object
            // goes before the one it depends on.
            if (null != _dataReader)
                _dataReader.Close();
            if (null != _dbCommand)
                _dbCommand.Dispose();
            if (null != _connection)
            {
                _connection.Close();
                _connection.Dispose();
            }
        }

        /// <summary> 
        /// void Prepare(string sql) - 准备 SQL 命令
        /// </summary>     
        public void Prepare(string sql)
        {
            // Closing the old reader ends any result set still being read.
            if (null != _dataReader)
                _dataReader.Close();
            if (null != _dbCommand)
                _dbCommand.Dispose();

            // Values added before Prepare are discarded here, so AddParameter calls must come
            // after it.
            _paramContainer.Clear();
            _result = -1;

            _dbCommand = _connection.CreateCommand();
            _dbCommand.CommandText = sql;
        }

        /// <summary> 
        /// void Execute() - 执行命令（非 SQL SELECT 查询语句）
        /// </summary>  
        public void Execute()
        {
            _Fill(false);
        }

        /// <summary> 
        /// void ExecuteQuery() - 执行查询（SELECT 命令）
        /// </summary>  
        public void ExecuteQuery()
        {
            _Fill(true);
        }

        /// <summary> 
        /// void AddParameter(object obj) - 参数按次序绑定 SQL 语句
        /// </summary>  
        public void AddParameter(object value)
        {
            _paramContainer.Add(value);
        }
        #endregion

        #region # 私有成员方法
        /// <summary> 
        /// void _Fill(bool bQuery) - 填充查询语句或执行语句
        /// </summary>  
        private void _Fill(bool bQuery)
        {
            // Without a prepared command nothing runs and pending parameters are kept.
            if (null == _dbCommand)
                return;

            // 绑定参数到command对象
            if (_paramContainer != null)
            {
                // Bindings are rebuilt from scratch on every call, so a repeated run of the same
                // command never carries old values.
                _dbCommand.Parameters.Clear();
                if (null != _dataReader)
                {
                    _dataReader.Close();
                    _dataReader = null;
                }

                _result = -1;

                int nParam = 1;
                for (int i = 0; i < _paramContainer.ItemCount(); ++i)
                {
                    object value = (object)_paramContainer.GetItem(i);

                    DbParameter param = _dbCommand.CreateParameter();
                    // Names follow the order values were added: the first becomes @p1 and the
                    // second @p2, matching the placeholders that TableExists and BuildInsert
                    // write. A null value is bound as DBNull.Value, so it is stored as SQL NULL.
                    param.ParameterName = "@p" + (nParam++);
                    param.DbType = System.Data.DbType.Object;
                    param.Value = value == null ? DBNull.Value : value;

                    _dbCommand.Parameters.Add(param);
                }
            }

            if (bQuery)   // 执行查询语句
                _dataReader = _dbCommand.ExecuteReader();
            else          // 执行非查询语句
                _result = _dbCommand.ExecuteNonQuery();

            // Values are dropped after every execution, so running the same prepared command again
            // needs its parameters added again.
            _paramContainer.Clear();

        }
        #endregion

        #region # 公开成员方法 - 涉及 DbDataReader 成员的一组相关方法的封装

        /// <summary> 
        /// bool Read() - 推进当前查询结果集中的游标指向下一条记录
        /// </summary>  
        public bool Read()
        {
            // Returns false when no reader exists, for example after a non-query Execute, and also
            // once the last row has been passed.
            if (null == _dataReader)
                return false;
            return _dataReader.Read();
        }

        /// <summary> 
        /// int GetFieldCount() - 获取当前查询结果集中字段的个数
        /// </summary>  
        public int GetFieldCount()
        {
            // Throws instead of returning a default when no query result exists.
            if (null == _dataReader)
                throw new InvalidOperationException("No result set is currently available.");
            return _dataReader.FieldCount;

        }

        /// <summary> 
        /// string GetColumnName(int nIndex) - 获取当前查询结果集中特定字段的名称
        /// </summary>  
        public string GetColumnName(int nIndex)
        {
            if (null == _dataReader)
                throw new InvalidOperationException("No result set is currently available.");
            // Column indexes are zero-based, as in DbDataReader.
            return _dataReader.GetName(nIndex);

        }

        /// <summary> 
        /// string GetString(int nIndex) - 获取当前查询结果集中特定字段的值
        /// </summary>  
        public string GetString(int nIndex)
        {
            if (null == _dataReader)
                throw new InvalidOperationException("No result set is currently available.");
            // No conversion is done here; the reader's own GetString reads the column value.
            return _dataReader.GetString(nIndex);
        }

        #endregion


    }
    #endregion

}
