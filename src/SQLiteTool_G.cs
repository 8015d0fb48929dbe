/*
 * Builds SQL statement text from table names, column lists, conditions and value lists, and runs
 * it through the inherited execute methods. Every argument is pasted into the statement as it
 * stands, except text that callers pass through StringToSQLString for quoting. An empty condition
 * drops the where clause, and each from and to pair becomes SQLite's LIMIT offset, count. The
 * shared Instance never loads a database, so it has no connection or command. It serves for
 * StringToSQLString, which needs neither, while the table tools subclass this class to get a
 * connected instance.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

/// <summary>
/// SQLite数据库工具类
/// </summary>
public class SQLiteTool_G : SQLiteMannger_G {
    #region 构造与实例
    /// <summary>
    /// 保护型无参构造函数
    /// </summary>
    protected SQLiteTool_G()
    {

    }

    /// <summary>
    /// 公开静态只读实例  饿汉式单例
    /// </summary>
    public static readonly SQLiteTool_G Instance = new SQLiteTool_G();
    #endregion

    #region 基于SQLiteCommand的增删改查

    /// <summary>
    /// 创建表
    /// </summary>
    public int SQLCreateTable(string tableName, string sqlAttribute)
    {
        // Returns the affected-row count SQLite reports, or 0 if execution failed; if not exists
        // makes a repeat call on an existing table do nothing.
        return this.ExecuteNonQuery(string.Format("create table if not exists {0} ({1});",
            tableName, sqlAttribute));
    }

    /// <summary>
    /// 表重命名
    /// </summary>
    public int SQLRenameTable(string tableName, string newName)
    {
        return ExecuteNonQuery(string.Format("alter table {0} rename to {1};", tableName, newName));
    }

    /// <summary>
    /// 增加表字段
    /// </summary>
    public int SQLAddTableAttribute(string tableName, string sqlAttribute)
    {
        return ExecuteNonQuery(string.Format("alter table {0} add column {1};", tableName, sqlAttribute));
    }

    /// <summary>
    /// 插入数据
    /// </summary>
    protected int SQLAddInfo(string tableName, string sqlValues)
    {
        // sqlValues must list a value for every column in table order, as the entity converters
        // produce.
        return ExecuteNonQuery(string.Format("insert into {0} values({1});", tableName, sqlValues));
    }

    /// <summary>
    /// 插入数据
    /// </summary>
    protected int SQLAddInfo(string tableName, string sqlAttribute, string sqlValues)
    {
        return ExecuteNonQuery(string.Format("insert into {0} ({1}) values({2});", tableName, sqlAttribute, sqlValues));
    }

    /// <summary>
    /// 删除数据
    /// </summary>
    public int SQLDeleteInfo(string tableName, string sqlCondition)
    {
        // Passing string.Empty deletes every row in the table.
        if (sqlCondition != string.Empty)
            return ExecuteNonQuery(string.Format("delete from {0} where {1};", tableName, sqlCondition));
        else
            return ExecuteNonQuery(string.Format("delete from {0};", tableName));
    }

    /// <summary>
    /// 删除数据
    /// </summary>
    public int SQLDeleteInfo(string tableName, string sqlCondition, int from, int count)
    {
        // In LIMIT a, b the second number is a count, not an end index: from 10 and count 5 target
        // rows 11 to 15 of the matching set.
        if (sqlCondition != string.Empty)
            return ExecuteNonQuery(string.Format("delete from {0} where {1} limit {2}, {3};", tableName, sqlCondition, from, count));
        else
            return ExecuteNonQuery(string.Format("delete from {0} limit {1}, {2};", tableName, from, count));
    }

    /// <summary>
    /// 更新数据
    /// </summary>
    protected int SQLUpdateInfo(string tableName, string sqlInfor, string sqlCondition)
    {
        // sqlInfor is one or more column = value assignments; with an empty condition every row
        // receives them.
        if (sqlCondition != string.Empty)
            return ExecuteNonQuery(string.Format("update {0} set {1} where {2};", tableName, sqlInfor, sqlCondition));
        else
            return ExecuteNonQuery(string.Format("update {0} set {1};", tableName, sqlInfor));
    }

    /// <summary>
    /// 查找数据
    /// </summary>
    protected List<Dictionary<string, object>> SQLQueryAllInfo(string tableName, string sqlAttribute, string sqlCondition)
    {
        // sqlAttribute is the select list, for example * for all columns; each returned row is a
        // dictionary from column name to value.
        if (sqlCondition != string.Empty)
            return ExecuteQuery(string.Format("select {0} from {1} where {2};", sqlAttribute, tableName, sqlCondition));
        else
            return ExecuteQuery(string.Format("select {0} from {1};", sqlAttribute, tableName));
    }

    /// <summary>
    /// 查找数据
    /// </summary>
    protected List<Dictionary<string, object>> SQLQueryAllInfo(string tableName, string sqlAttribute, string sqlCondition, int from, int count)
    {
        if (sqlCondition != string.Empty)
            return ExecuteQuery(string.Format("select {0} from {1} where {2} limit {3}, {4};", sqlAttribute, tableName, sqlCondition, from, count));
        else
            return ExecuteQuery(string.Format("select {0} from {1} limit {2}, {3};", sqlAttribute, tableName, from, count));
    }

    /// <summary>
    /// 查找数据
    /// </summary>
    protected List<Dictionary<string, object>> SQLQueryAllInfo(string tableName, string sqlAttribute, string sqlCondition, string sqlOrderAttribute, OrderWay orderWay)
    {
        // orderWay is written out as its enum member name, so that name must be valid SQL ordering
        // text.
        if (sqlCondition != string.Empty)
            return ExecuteQuery(string.Format("select {0} from {1} where {2} order by {3} {4};", sqlAttribute, tableName, sqlCondition, sqlOrderAttribute, orderWay.ToString()));
        else
            return ExecuteQuery(string.Format("select {0} from {1} order by {2} {3};", sqlAttribute, tableName, sqlOrderAttribute, orderWay.ToString()));
    }

    /// <summary>
    /// 查找数据
    /// </summary>
    protected List<Dictionary<string, object>> SQLQueryAllInfo(string tableName, string sqlAttribute, string sqlCondition, string sqlOrderAttribute, OrderWay orderWay, int from, int count)
    {
        if (sqlCondition != string.Empty)
            return ExecuteQuery(string.Format("select {0} from {1} where {2} order by {3} {4} limit {5}, {6};", sqlAttribute, tableName, sqlCondition, sqlOrderAttribute, orderWay.ToString(), from, count));
        else
            return ExecuteQuery(string.Format("select {0} from {1} order by {2} {3} limit {4}, {5};", sqlAttribute, tableName, sqlOrderAttribute, orderWay.ToString(), from, count));
    }

    /// <summary>
    /// select查询某一个属性
    /// </summary>
    public object SQLScalarInfo(string tableName, string sqlAttribute, string sqlCondition)
    {
        // Returns the first column of the first row, or null when no row matches or execution
        // fails.
        if (sqlCondition != string.Empty)
            return ExecuteScalar(string.Format("select {0} from {1} where {2};", sqlAttribute, tableName, sqlCondition));
        return ExecuteScalar(string.Format("select {0} from {1};", sqlAttribute, tableName));
    }

    /// <summary>
    /// insert select from表数据复制
    /// </summary>
    public int SQLCopyTableInfo(string targetTableName, string sqlAttribute1, string originalTableName, string sqlAttribute2)
    {
        // The two column lists pair up by position: the nth name in sqlAttribute1 receives the nth
        // expression in sqlAttribute2.
        return ExecuteNonQuery(string.Format("insert into {0} ({1}) select {2} from {3};", targetTableName, sqlAttribute1, sqlAttribute2, originalTableName));
    }

    /// <summary>
    /// delete from not in 删除重复数据
    /// </summary>
    public int SQLDeleteSameData(string tableName, string sqlAttribute, string sqlAttributes)
    {
        // For each group of sqlAttributes, keeps the row whose sqlAttribute value SQLite picks for
        // that group and deletes every row whose value is none of those picks. sqlAttribute must
        // be unique per row for exactly one row per group to remain.
        return ExecuteNonQuery(string.Format("delete from {0} where {1} not in (select {2} from {3} group by {4});", tableName, sqlAttribute, sqlAttribute, tableName, sqlAttributes));
    }

    /// <summary>
    /// 字符串转SQL字符
    /// </summary>
    public string StringToSQLString(string str)
    {
        // Wraps the text in single quotes and doubles any embedded ones, so it's becomes 'it''s';
        // null becomes an empty quoted string.
        return "'" + (str ?? string.Empty).Replace("'", "''") + "'";
    }
    #endregion
}
