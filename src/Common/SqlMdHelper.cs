/*
 * Runs SQL against a SQLite database whose connection string is looked up by name in the config
 * file's connectionStrings through Create. Every call opens its own connection through Open and
 * disposes it before returning, so calls share no connection or transaction. Queries and commands
 * go through Dapper. ExecuteTransaction runs a list of statements as one unit.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using Dapper;
using Microsoft.Data.Sqlite;

namespace Com.Common {
    /// <summary>
    /// 数据库助手：配置文件 connectionStrings 中指定名称的 SQLite 数据库
    /// </summary>
    public class SqlMdHelper {

        private readonly string _connectionString;

        private SqlMdHelper(string connectionString) {
            _connectionString = connectionString;
        }

        /// <summary>
        /// 根据连接字符串名称创建
        /// </summary>
        public static SqlMdHelper Create(string name) {
            // The connectionStrings indexer returns null for an unknown name, so an unknown name
            // ends in a NullReferenceException here.
            return new SqlMdHelper(ConfigurationManager.ConnectionStrings[name].ConnectionString);
        }

        private SqliteConnection Open() {
            var conn = new SqliteConnection(_connectionString);
            conn.Open();
            return conn;
        }

        /// <summary>
        /// 查询列表
        /// </summary>
        public IEnumerable<T> GetList<T>(string sql) {
            using (var conn = Open()) {
                // Dapper buffers query results by default, so the rows are read before the using
                // block closes the connection.
                return conn.Query<T>(sql);
            }
        }

        /// <summary>
        /// 执行语句，返回影响行数
        /// </summary>
        public int ExecuteNonQuery(string sql) {
            using (var conn = Open()) {
                return conn.Execute(sql);
            }
        }

        /// <summary>
        /// 返回第一行第一列
        /// </summary>
        public object ExecuteScalar(string sql) {
            using (var conn = Open()) {
                using (var cmd = conn.CreateCommand()) {
                    cmd.CommandText = sql;
                    return cmd.ExecuteScalar();
                }
            }
        }

        public T ExecuteScalar<T>(string sql) {
            using (var conn = Open()) {
                return conn.ExecuteScalar<T>(sql);
            }
        }

        /// <summary>
        /// 在一个事务中执行全部语句，出错回滚并返回 false
        /// </summary>
        public bool ExecuteTransaction(List<string> sqls) {
            using (var conn = Open()) {
                using (var tran = conn.BeginTransaction()) {
                    try {
                        foreach (var sql in sqls) {
                            // Passing tran keeps every statement in the one transaction, so a
                            // failure in statement 3 of 5 also undoes statements 1 and 2.
                            conn.Execute(sql, transaction: tran);
                        }
                        tran.Commit();
                        return true;
                    } catch (Exception e) {
                        // Errors do not propagate: the caller gets false, and the message goes to
                        // Error.log.
                        tran.Rollback();
                        LogHelper.Error("SqlMdHelper.ExecuteTransaction 回滚，" + e.Message);
                        return false;
                    }
                }
            }
        }
    }
}
