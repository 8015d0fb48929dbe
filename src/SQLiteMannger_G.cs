/*
 * Owns one SQLite connection and a single reusable command per instance, and runs raw SQL text
 * through them. LoadDataBase must run first: on first launch it copies the bundled database out of
 * the APK assets to persistent storage, then creates the connection and command and opens the
 * connection. The execute methods all reuse that one command, so calls are not meant to overlap.
 * Each wraps its risky part in ExecuteException, which logs and swallows any exception and
 * substitutes a default result.
 */
using System;
using System.Collections.Generic;
using Mono.Data.Sqlite;
using System.Data;

/// <summary>
/// 数据库管理类
/// </summary>
public class SQLiteMannger_G {
    //连接
    private SqliteConnection connection;
    //操作对象
    private SqliteCommand command;
    //数据集
    private SqliteDataReader reader;

    #region 构造与析构

    /// <summary>
    /// 保护型无参构造函数
    /// </summary>
    protected SQLiteMannger_G()
    {

    }

    /// <summary>
    /// 析构函数
    /// </summary>
    ~SQLiteMannger_G()
    {
        // Releases the connection when the object is collected; Close tolerates a connection that
        // was never created.
        Close();
    }
    #endregion

    #region 异常处理
    /// <summary>
    /// 执行危险动作失败可能导致的异常
    /// </summary>
    private void ExecuteException(ExceptionHandle method, string errorMessage)
    {
        try
        {
            method.Invoke();
        }
        catch (Exception e)
        {
            // logMsg has an empty body, so the Unity warning is the only visible trace of a
            // failure.
            logMsg(errorMessage + ": " + e.Message + ": " + e.ToString());
            UnityEngine.Debug.LogWarning(errorMessage + e.ToString());
        }
    }

    /// <summary>
    /// 执行危险动作失败可能导致的异常的结果
    /// </summary>
    private T ExecuteException<T>(ExceptionHandle<T> method, string errorMessage)
    {
        try
        {
            return method.Invoke();
        }
        catch (Exception e)
        {
            logMsg(errorMessage + ": " + e.Message + ": " + e.ToString());
            UnityEngine.Debug.LogWarning(errorMessage + e.ToString());
            // A failure yields default(T): 0 rows for non-queries and null for scalars.
            return default(T);
        }
    }
    #endregion

    #region 连接或关闭
    /// <summary>
    /// 打开数据库
    /// </summary>
    protected void Open()
    {
        ExecuteException(() =>
        {
            // Only a closed or broken connection is reopened, so repeated calls on an open
            // connection do nothing.
            if (connection.State == ConnectionState.Closed || connection.State == ConnectionState.Broken)
                connection.Open();
        }, "打开数据库失败");
    }

    /// <summary>
    /// 关闭数据库
    /// </summary>
    protected void Close()
    {
        ExecuteException(() =>
        {
            if (connection != null && connection.State != ConnectionState.Closed)
                connection.Close();
        }, "关闭数据库失败");
    }

    /// <summary>
    /// 连接数据库
    /// </summary>
    protected void LoadDataBase(string DataBaseName)
    {
        // Both branches run the same steps and differ only in the local file name;
        // KnifeHitDataBase takes the second branch.
        if (DataBaseName == "NewPlayerDataBase")
        {
            if (!DataBaseName.EndsWith(".sqlite"))//判断文件
                DataBaseName += ".sqlite";
            string fileName = UnityEngine.Application.persistentDataPath + "/1.0.10.sqlite";
            string DbConnectionString = "URI=file:" + fileName + ";FailIfMissing=True";
            //判断数据库文件是否存在，不存在创建一个
            if (!System.IO.File.Exists(fileName))
            {
                //获取数据库文件押缩包
                string sourcePath = "jar:file://" + UnityEngine.Application.dataPath + "!/assets/";
                UnityEngine.WWW _sqlite3DB = new UnityEngine.WWW(sourcePath + DataBaseName);
                while (!_sqlite3DB.isDone) { }
                if (string.IsNullOrEmpty(_sqlite3DB.error))
                    System.IO.File.WriteAllBytes(fileName, _sqlite3DB.bytes);
            }

            //连接数据库并负值
            ExecuteException(() =>
            {
                if (connection == null)
                    connection = new SqliteConnection(DbConnectionString);
                if (connection != null)//说明连接成功
                {
                    if (command == null)
                        command = connection.CreateCommand();
                    Open();
                }
            }, "连接数据库失败");
        }
        else
        {
            if (!DataBaseName.EndsWith(".sqlite"))//判断文件
                DataBaseName += ".sqlite";
            // The local copy is wowo1 in persistentDataPath. The copy happens only when that file
            // is missing, so later updates survive restarts and the bundled file is never copied
            // over them.
            string fileName = UnityEngine.Application.persistentDataPath + "/wowo1";
            string DbConnectionString = "URI=file:" + fileName + ";FailIfMissing=True";
            //判断数据库文件是否存在，不存在创建一个
            if (!System.IO.File.Exists(fileName))
            {
                //获取数据库文件押缩包
                string sourcePath = "jar:file://" + UnityEngine.Application.dataPath + "!/assets/";
                // The bundled file sits inside the APK, so it is read through WWW with a jar:file
                // URL. The loop blocks the calling thread until the read finishes, and only then
                // are the bytes written out, unless the read failed: then no file is made (nor by
                // the connection, FailIfMissing) and the next launch copies again.
                UnityEngine.WWW _sqlite3DB = new UnityEngine.WWW(sourcePath + DataBaseName);
                while (!_sqlite3DB.isDone) { }
                if (string.IsNullOrEmpty(_sqlite3DB.error))
                    System.IO.File.WriteAllBytes(fileName, _sqlite3DB.bytes);
            }

            //连接数据库并负值
            ExecuteException(() =>
            {
                // Connection and command are created once and kept, so a second LoadDataBase call
                // on the same instance reuses them.
                if (connection == null)
                    connection = new SqliteConnection(DbConnectionString);
                if (connection != null)//说明连接成功
                {
                    if (command == null)
                        command = connection.CreateCommand();
                    Open();
                }
            }, "连接数据库失败");
        }
    }
    #endregion

    /// <summary>
    /// 打印日志
    /// </summary>
    public static void logMsg(string msg)
    {
    }

    #region 执行命令和查询

    /// <summary>
    /// 通知执行，主要用于插入，删除，更新SQL语句
    /// </summary>
    protected int ExecuteNonQuery(string sql)
    {
        // Precondition: LoadDataBase has created the command. CommandText is set outside the
        // guarded block, so a missing command throws to the caller instead of being logged.
        command.CommandText = sql;
        return ExecuteException(() =>
        {
            return command.ExecuteNonQuery();
        }, "执行非查询语句失败");
    }

    /// <summary>
    /// 通知执行，SQL中的@p0, @p1 ...依次绑定为values的参数
    /// </summary>
    protected int ExecuteNonQuery(string sql, params object[] values)
    {
        for (int i = 0; i < values.Length; i++)
            command.Parameters.Add(new SqliteParameter("@p" + i, values[i]));
        int result = ExecuteNonQuery(sql);
        command.Parameters.Clear();
        return result;
    }

    /// <summary>
    /// 查询执行
    /// </summary>
    protected List<Dictionary<string, object>> ExecuteQuery(string sql)
    {
        List<Dictionary<string, object>> result = new List<Dictionary<string, object>>();
        command.CommandText = sql;
        // Rows are added to result as they are read, so if reading fails partway the caller gets
        // the rows collected so far rather than an error.
        ExecuteException(() =>
        {
            using (reader = command.ExecuteReader())
            while (reader.Read())
            {
                // Each row maps a column name to the value exactly as the reader boxes it, and the
                // entity converters rely on those runtime types.
                Dictionary<string, object> row = new Dictionary<string, object>();
                //移动代表一行的字段
                for (int column = 0; column < reader.FieldCount; column++)
                {
                    //添加字段名和值
                    row.Add(reader.GetName(column), reader.GetValue(column));
                }
                result.Add(row);
            }
            reader.Close();//每执行一次使用完关闭流
        }, "数据库查询失败");
        return result;
    }

    /// <summary>
    /// 执行聚合函数执行
    /// </summary>
    protected object ExecuteScalar(string sql)
    {
        command.CommandText = sql;
        return ExecuteException(() =>
        {
            return command.ExecuteScalar();
        }, "数据库查询失败");
    }

    /// <summary>
    /// 删除数据库
    /// </summary>
    protected void DropDataBase(string dataBaseName)
    {
        command.CommandText = string.Format("drop database {0};", dataBaseName);
        ExecuteException(() =>
        {
            command.ExecuteNonQuery();
        }, "删除数据库失败");
    }
    #endregion
}
