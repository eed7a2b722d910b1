using System.Linq;
using Com.Welrivex.Db;
using Xunit;

namespace Com.Welrivex.Db.Tests {
    public class BatchTests : DbTest {

        [Fact]
        public void BatchLifecycle() {
            var batch = new Batch { ProductLength = 6000, ProductWidth = 1150, ProductCount = 20, CreateTime = "2026-12-13 08:00:00" };
            batch.Content = batch.SerializeContent(new BatchContent { BBmLength = 6000.5f, UseYmFlag = 1 });
            Assert.True(DbManager.Batch.Add(batch));
            DbManager.BBmOp.AddList(new() { new BBmOp { BatchId = batch.Id, SerialNo = 1 } });

            var cur = DbManager.Batch.GetByCur();
            Assert.Equal(batch.Id, cur.Id);
            Assert.Equal(6000.5f, cur.GetContnet().BBmLength);
            Assert.Equal(1, cur.GetContnet().UseYmFlag);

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
            Assert.Equal(0, DbManager.BBmOp.GetMaxSerialNo());
        }
    }
}
