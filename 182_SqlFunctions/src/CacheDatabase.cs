using System;

namespace SqlFunctions
{
    #region # 类 CacheDatabase : 相关支持方法定义
    /// <summary>
    /// 
    /// 类 CacheDatabase : 相关支持方法定义
    /// 
    /// 说明 : 相关支持方法
    /// 
    /// </summary>
    internal sealed class CacheDatabase
    {
        #region construction
        /// <summary>
        /// All members are static; the private constructor keeps the class from being instantiated.
        /// </summary>
        private CacheDatabase() { }
        #endregion

        #region && 公共方法 &&

        /// <summary> 
        /// static DbSession Open(string fullname) - 获取SQLite数据库封装类
        /// </summary>  
        public static DbSession Open(string fullname)
        {
            // A null name skips the directory check and reaches DbSession unchanged.
            if (null != fullname)
            {
                // When the name is an existing directory, the file cache.db inside it is used: for
                // a directory D the result is D, then a separator if D does not already end with
                // one, then cache.db. Any other name is used exactly as given.
                if (new FileHandle(fullname).DirectoryExists())
                {
                    if (!fullname.EndsWith(FileHandle.DirectorySeparatorText()))
                        fullname += FileHandle.DirectorySeparatorText();

                    fullname += "cache.db";
                }
            }
            // The session comes back with its connection not yet opened.
            DbSession rContent = new DbSession(fullname);

            return rContent;
        }


        /// <summary> 
        /// bool TableExists(DbSession T, string sName) - 判断某名称的表是否存在于 sqlite
        /// </summary>  
        public static bool TableExists(DbSession T, string sName)
        {
            // Looks the name up in SQLite's schema table sqlite_master, bound as @p1. That table
            // also lists indexes, views and triggers, so a match on any of those returns true as
            // well.
            String sql = BuildSelect("sqlite_master", "[name]=@p1");
            T.Prepare(sql);
            // AddParameter has to follow Prepare, because Prepare clears any pending parameters.
            T.AddParameter(sName);
            T.ExecuteQuery();
            // True when at least one matching row comes back.
            return T.Read();
        }

        /// <summary> 
        /// static string BuildSelect(string sTableName, string sWhere) - SELECT ... 语句构建器
        /// </summary>  
        public static string BuildSelect(string sTableName, string sWhere)
        {
            // Example: BuildSelect("sqlite_master", "[name]=@p1") gives SELECT * FROM
            // sqlite_master WHERE [name]=@p1; while a null or empty condition leaves out the WHERE
            // clause.
            String sql = "SELECT * FROM " + sTableName;
            if (!(null == sWhere || sWhere.Equals("")))
            {
                sql += " WHERE " + sWhere;
            }
            sql += ";";
            return sql;
        }

        /// <summary> 
        /// void DropTable(DbSession T, string sName) - 在 sqlite 中对一张特定的表执行删除整张表的操作
        /// </summary>  
        public static void DropTable(DbSession T, string sName)
        {
            // IF EXISTS makes dropping an absent table do nothing instead of raising an error.
            String sql = "DROP TABLE IF EXISTS [" + sName + "] ;";
            T.Prepare(sql);
            T.Execute();
        }


        /// <summary> 
        /// void ExecuteStatement(DbSession T, string sql) - 在 sqlite 中执行 非查询语句
        /// </summary>  
        public static void ExecuteStatement(DbSession T, string sql)
        {
            if (T.IsConnectionClosed()) // 确保该数据库处于连接状态
                T.OpenIfClosed();

            T.Prepare(sql);
            T.Execute();
        }

        /// <summary> 
        /// void CloseQuietly(DbSession T) - sqlite 连接的清理资源
        /// </summary>
        public static void CloseQuietly(DbSession T)
        {
            // A null session is ignored and any exception from Release is swallowed, so this can
            // run in cleanup paths without replacing an earlier error.
            try
            {
                if (null != T)
                    T.Release();
            }
            catch (Exception)
            {
            }
        }


        /// <summary> 
        /// void ApplyPragmas(DbSession c) - 加速 sqlite 数据库的存取速度
        /// </summary>  
        public static void ApplyPragmas(DbSession c)
        {

            if (null == c)
                return;
            else
            {
                ExecuteStatement(c, @"PRAGMA journal_mode = OFF;");
                ExecuteStatement(c, @"PRAGMA synchronous = OFF;");
                ExecuteStatement(c, @"PRAGMA auto_vacuum = 1;");
                ExecuteStatement(c, @"PRAGMA count_changes = 0;");
            }
        }

        /// <summary> 
        /// void CreateTable(DbSession T, ObjectList header, string sName) - 创建表头
        /// </summary>  
        public static void CreateTable(DbSession T, ObjectList header, string sName)
        {
            // A null or empty header silently creates nothing.
            if (null == header || header.ItemCount() == 0)
            {
                return;
            }
            TextBuilder sb = new TextBuilder();
            sb.AppendString("CREATE TABLE [" + sName + "] (");

            for (int i = 0; i < header.ItemCount(); i++)
            {
                // Each header item is cast to string, so an item of any other type throws here.
                string lol = (string)header.GetItem(i);
                if (i > 0)
                {
                    sb.AppendString(",");
                }
                // Every column gets the TEXT type. Example: header a, b and name t produce CREATE
                // TABLE [t] ([a] TEXT,[b] TEXT);
                sb.AppendString("[" + lol + "] TEXT");
            }

            sb.AppendString(");");

            ExecuteStatement(T, sb.ToString()); // 创建没有数据的一张表
        }



        /// <summary> 
        /// string BuildInsert(string sName, ObjectList content) - 构建 INSERT INTO 语句
        /// </summary>  
        public static string BuildInsert(String sName, ObjectList content)
        {
            // Callers get null for a null or empty column list and must check for it before
            // passing the text to Prepare.
            if (null == content || content.ItemCount() == 0)
            {
                return null;
            }
            TextBuilder sb = new TextBuilder();
            sb.AppendString("INSERT INTO [" + sName + "] (");

            for (int i = 0; i < content.ItemCount(); i++)
            {
                string lol = (string)content.GetItem(i);
                if (i > 0)
                {
                    sb.AppendString(",");
                }
                sb.AppendString("[" + lol + "]");
            }
            sb.AppendString(") VALUES (");

            // Placeholders start at @p1 and follow column order, so values must be added in the
            // same order as the columns. Example: columns a, b into t give INSERT INTO [t]
            // ([a],[b]) VALUES (@p1,@p2);
            int tag = 1;
            for (int i = 0; i < content.ItemCount(); i++)
            {
                if (i > 0)
                {
                    sb.AppendString(",");
                }
                sb.AppendString("@p" + (tag++));
            }
            sb.AppendString(");");

            return sb.ToString();
        }






        #endregion


    }

    #endregion


}
