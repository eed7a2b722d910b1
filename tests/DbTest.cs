/*
 * A base class whose constructor xUnit runs before every test; it reruns schema.sql and clears
 * batches. Test parallelization is turned off because all tests share one database.
 */
using System;
using System.IO;
using Com.Welrivex.Db;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Com.Welrivex.Db.Tests {
    /// <summary>
    /// 所有测试共用一个数据库：建表并清空批次和操作表
    /// </summary>
    public abstract class DbTest {
        protected DbTest() {
            SqlHelperFactory.Create().ExecuteNonQuery(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "schema.sql")));
            DbManager.Batch.Delete();
        }
    }
}
