/*
 * Exercises the bottom-mold, top-mold and main-line operation queues. It covers insert order and
 * ids, maximum and count queries, state updates by one id or many, and deletion by id, by serial
 * number or of all rows. The tests expect every queue to be empty after DbTest's setup.
 */
using System.Collections.Generic;
using System.Linq;
using Com.Welrivex.Db;
using Xunit;

namespace Com.Welrivex.Db.Tests {
    public class OpTests : DbTest {

        [Fact]
        public void BottomMoldQueue() {
            // On an empty table the maximum queries return 0, not null, so the sum is 0.
            Assert.Equal(0, DbManager.BBmOp.GetMaxSerialNo() + DbManager.BBmOp.GetMaxCapId() + DbManager.BBmOp.GetMaxSlId());
            var ops = new List<BBmOp> {
                new BBmOp { SerialNo = 1, SlId = 2, CapId = 3, State = (int)EmBmOpState.WaitSlCap },
                new BBmOp { SerialNo = 2, SlId = 5, CapId = 3, State = (int)EmBmOpState.Init },
                new BBmOp { SerialNo = 2, SlId = 4, CapId = 1, State = (int)EmBmOpState.CapIng },
                new BBmOp { SerialNo = 3, SlId = 4, CapId = 2, State = (int)EmBmOpState.CapFinish },
                new BBmOp { SerialNo = 4, SlId = 4, CapId = 2, State = (int)EmBmOpState.PutFinish },
            };
            Assert.True(DbManager.BBmOp.AddList(ops));
            // AddList gives each row a larger id than the one before it, in list order.
            Assert.True(ops.Zip(ops.Skip(1), (a, b) => a.Id < b.Id).All(x => x));
            Assert.Equal(4, DbManager.BBmOp.GetMaxSerialNo());
            Assert.Equal(3, DbManager.BBmOp.GetMaxCapId());
            Assert.Equal(5, DbManager.BBmOp.GetMaxSlId());
            Assert.Equal(3, DbManager.BBmOp.GetNotFinishCount());
            Assert.Equal(5, DbManager.BBmOp.GetById(ops[1].Id).SlId);
            // The ids are sorted so the check does not depend on the order GetListByCapId returns
            // them in.
            Assert.Equal(new[] { ops[0].Id, ops[1].Id }, DbManager.BBmOp.GetListByCapId(3).Select(x => x.Id).OrderBy(x => x));

            Assert.True(DbManager.BBmOp.UpdateStateByIds(new List<long> { ops[2].Id, ops[1].Id }, (int)EmBmOpState.SlIng));
            Assert.True(DbManager.BBmOp.UpdateStateById(ops[0].Id, (int)EmBmOpState.SlIng));
            var sling = DbManager.BBmOp.GetByState((int)EmBmOpState.SlIng);
            // The ids were passed in reverse, yet GetByState returns ops 0, 1 and 2 in id order.
            Assert.Equal(ops.Take(3).Select(x => x.Id), sling.Select(x => x.Id));
            // CreateTime was never set on these ops, so a non-default value shows it is filled in
            // on insert.
            Assert.NotEqual(default, sling[0].CreateTime);

            // Ops 1 and 2 share serial 2, so both are deleted. The maximum cap id stays 3 because
            // of op 0.
            Assert.True(DbManager.BBmOp.DeleteBySerialNo(2));
            Assert.Equal(3, DbManager.BBmOp.GetMaxCapId());
            Assert.Null(DbManager.BBmOp.GetById(ops[2].Id));
            Assert.True(DbManager.BBmOp.Delete());
            // Delete reports whether any row was removed: true for the two left, false on the now
            // empty table.
            Assert.False(DbManager.BBmOp.Delete());
        }

        [Fact]
        public void TopMoldQueue() {
            Assert.Equal(0, DbManager.TBmOp.GetMaxSerialNo() + DbManager.TBmOp.GetMaxSlId());
            var ops = new List<TBmOp> {
                new TBmOp { SerialNo = 1, SlId = 7, SlLength = 100, State = 0 },
                new TBmOp { SerialNo = 2, SlId = 3, State = 0 },
                new TBmOp { SerialNo = 3, SlId = 3, State = 1 },
                new TBmOp { SerialNo = 4, SlId = 3, State = 2 },
            };
            Assert.True(DbManager.TBmOp.AddList(ops));
            Assert.Equal(4, DbManager.TBmOp.GetMaxSerialNo());
            Assert.Equal(7, DbManager.TBmOp.GetMaxSlId());
            // The two rows in state 0 count as unfinished; the rows in states 1 and 2 do not.
            Assert.Equal(2, DbManager.TBmOp.GetNotFinishCount());
            // Assert.IsType checks that the row comes back as exactly TBmOp and casts it for the
            // SlLength read.
            Assert.Equal(100, Assert.IsType<TBmOp>(DbManager.TBmOp.GetById(ops[0].Id)).SlLength);

            Assert.True(DbManager.TBmOp.UpdateStateByIds(new List<long> { ops[1].Id, ops[0].Id }, (int)TBMState.TBM_SUCESS));
            Assert.True(DbManager.TBmOp.UpdateStateById(ops[3].Id, (int)TBMState.TBM_SUCESS));
            Assert.Equal(0, DbManager.TBmOp.GetNotFinishCount());
            var done = DbManager.TBmOp.GetByState((int)TBMState.TBM_SUCESS);
            Assert.Equal(ops.Select(x => x.Id), done.Select(x => x.Id));
            Assert.NotEqual(default, Assert.IsType<TBmOp>(done[0]).CreateTime);

            Assert.True(DbManager.TBmOp.DeleteBySerialNo(1));
            Assert.Null(DbManager.TBmOp.GetById(ops[0].Id));
            Assert.True(DbManager.TBmOp.Delete());
            Assert.Equal(0, DbManager.TBmOp.GetMaxSerialNo());
        }

        [Fact]
        public void MainLineQueue() {
            Assert.Equal(0, DbManager.MainOp.GetTopSerialNo());
            var time = new System.DateTime(2026, 12, 13, 8, 30, 0);
            var ops = new List<MainOp> {
                new MainOp { BatchId = 9, SerialNo = 5, CreateTime = time },
                new MainOp { BatchId = 9, SerialNo = 5 },
                new MainOp { BatchId = 9, SerialNo = 3 },
            };
            Assert.True(DbManager.MainOp.AddList(ops));
            // Serials are 5, 5 and 3 in insert order, and the top serial is 3, the newest row's
            // value rather than the maximum. After op 2 is deleted it becomes 5.
            Assert.Equal(3, DbManager.MainOp.GetTopSerialNo());
            // GetAll lists the newest row first.
            Assert.Equal(ops.Select(x => x.Id).Reverse(), DbManager.MainOp.GetAll().Select(x => x.Id));
            // A CreateTime set by the caller is kept as given.
            Assert.Equal(time, DbManager.MainOp.GetById(ops[0].Id).CreateTime);
            Assert.Equal(2, DbManager.MainOp.GetBySerialNo(5).Count);

            Assert.True(DbManager.MainOp.UpdateStateByIds(new List<long> { ops[0].Id, ops[2].Id }, (int)EmMainOpState.Handled));
            Assert.Equal(new[] { ops[1].Id }, DbManager.MainOp.GetByState((int)EmMainOpState.UnHandle).Select(x => x.Id));
            Assert.True(DbManager.MainOp.UpdateStateById(ops[1].Id, (int)EmMainOpState.Handled));
            Assert.Equal(3, DbManager.MainOp.GetByState((int)EmMainOpState.Handled).Count);

            Assert.True(DbManager.MainOp.DeleteById(ops[2].Id));
            Assert.Equal(5, DbManager.MainOp.GetTopSerialNo());
            Assert.True(DbManager.MainOp.DeleteBySerialNo(5));
            Assert.Empty(DbManager.MainOp.GetAll());
            Assert.False(DbManager.MainOp.Delete());
        }
    }
}
