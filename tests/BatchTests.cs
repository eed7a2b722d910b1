/*
 * Tests the batch lifecycle, from adding a batch with JSON content through start, completion and
 * deletion. It also checks that deleting batches clears the operation queues, and how the history
 * archive limits its size and rolls back on failure. Every test starts from the state DbTest
 * leaves: schema applied and batches cleared.
 */
using System.Collections.Generic;
using System.Linq;
using Com.Welrivex.Db;
using Xunit;

namespace Com.Welrivex.Db.Tests {
    public class BatchTests : DbTest {

        private static Batch AddBatch() {
            var batch = new Batch { ProductLength = 6000, ProductWidth = 1150, ProductCount = 20, CreateTime = "2026-12-13 08:00:00" };
            batch.Content = batch.SerializeContent(new BatchContent { BBmLength = 6000.5f, UseYmFlag = 1 });
            Assert.True(DbManager.Batch.Add(batch));
            return batch;
        }

        /// <summary>
        /// The table name is concatenated into the SQL, so only fixed names are passed. count(*)
        /// comes back as a SQLite integer and is read as long.
        /// </summary>
        private static long Count(string table) {
            return SqlHelperFactory.Create().ExecuteScalar<long>("select count(*) from " + table);
        }

        [Fact]
        public void BatchLifecycle() {
            var batch = AddBatch();
            DbManager.BBmOp.AddList(new() { new BBmOp { BatchId = batch.Id, SerialNo = 1 } });

            var cur = DbManager.Batch.GetByCur();
            Assert.Equal(batch.Id, cur.Id);
            Assert.Equal(6000.5f, cur.GetContnet().BBmLength);
            Assert.Equal(1, cur.GetContnet().UseYmFlag);

            // ProductCount is changed before the batch starts. The final read still shows 30, so
            // the later state and quantity updates leave that column alone.
            cur.ProductCount = 30;
            Assert.True(DbManager.Batch.Update(cur));
            Assert.True(DbManager.Batch.UpdateBegin(batch.Id));
            Assert.Equal((int)EmBatchState.Prod, DbManager.Batch.GetById(batch.Id).State);
            Assert.Single(DbManager.Batch.GetListByState((int)EmBatchState.Prod));
            Assert.True(DbManager.Batch.UpdateCompleteQty(batch.Id, 7));
            Assert.True(DbManager.Batch.UpdateEnd(batch.Id));
            var done = DbManager.Batch.GetById(batch.Id);
            Assert.Equal((int)EmBatchState.Finish, done.State);
            Assert.Equal(30, done.ProductCount);
            Assert.Equal(7, done.CompleteQty);
            Assert.NotNull(done.EndTime);

            Assert.True(DbManager.Batch.DeleteById(batch.Id));
            Assert.Empty(DbManager.Batch.GetByList());
            // A maximum serial of 0 after deleting the batch shows that DeleteById also removed
            // the bottom-mold op added for it.
            Assert.Equal(0, DbManager.BBmOp.GetMaxSerialNo());
        }

        [Fact]
        public void DeleteAllClearsEveryQueue() {
            var batch = AddBatch();
            DbManager.TBmOp.AddList(new() { new TBmOp { BatchId = batch.Id } });
            DbManager.MainOp.AddList(new() { new MainOp { BatchId = batch.Id } });
            Assert.True(DbManager.Batch.Delete());
            Assert.Equal(0, Count("batch") + Count("tbmop") + Count("mainop"));
        }

        [Fact]
        public void ContentEmptyOrBrokenGivesNull() {
            // GetContnet returns null instead of throwing for both empty and malformed JSON.
            Assert.Null(new Batch { Content = "" }.GetContnet());
            Assert.Null(new Batch { Content = "{broken" }.GetContnet());
        }

        [Fact]
        public void DeleteHisKeepsSeventyNewestAndDoesNotDoubleCurrent() {
            SqlHelperFactory.Create().ExecuteTransaction(new List<string> { "delete from his_batch", "delete from his_bbmop", "delete from his_tbmop" });
            var ids = new List<long>();
            // Each round replaces the current batch with a new one holding one bottom-mold op and
            // one top-mold op, then archives it. After 71 rounds the history holds 71 batches.
            for (int i = 0; i < 71; i++) {
                DbManager.Batch.Delete();
                var batch = AddBatch();
                ids.Add(batch.Id);
                DbManager.BBmOp.AddList(new() { new BBmOp { BatchId = batch.Id } });
                DbManager.TBmOp.AddList(new() { new TBmOp { BatchId = batch.Id } });
                DbManager.His.DeleteHis();
            }
            Assert.Equal(71, DbManager.His.GetIdListByAll().Count);

            // 当前批次在历史中被替换，不重复
            DbManager.BBmOp.AddList(new() { new BBmOp { BatchId = ids[70] } });
            // The current batch now holds two bottom-mold ops. Archiving again drops ids[0] and
            // replaces the current batch's copy, leaving ids[1] to ids[70]: 70 batches, 69 + 2 =
            // 71 bottom-mold rows and 70 top-mold rows.
            DbManager.His.DeleteHis();
            Assert.Equal(ids.Skip(1), DbManager.His.GetIdListByAll().Select(x => x.Id).OrderBy(x => x));
            Assert.Equal(71, Count("his_bbmop"));
            Assert.Equal(70, Count("his_tbmop"));

            // his_batch 已有当前批次，或任一语句失败：事务回滚，整体不生效
            Assert.False(DbManager.His.AddList());
            // With his_tbmop dropped, archiving a fresh batch fails. The unchanged counts of 70
            // and 71 show nothing from that attempt stayed in his_batch or his_bbmop.
            SqlHelperFactory.Create().ExecuteNonQuery("drop table his_tbmop");
            DbManager.Batch.Delete();
            AddBatch();
            Assert.False(DbManager.His.AddList());
            Assert.Equal(70, Count("his_batch"));
            Assert.Equal(71, Count("his_bbmop"));
        }
    }
}
