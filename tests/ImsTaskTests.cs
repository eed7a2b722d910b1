/*
 * Checks the import list and the completed-quantity update on imstask rows seeded by the
 * constructor, and the display texts ImsTask derives from its fields.
 */
using System.Linq;
using Com.Welrivex.Db;
using Xunit;

namespace Com.Welrivex.Db.Tests {
    public class ImsTaskTests : DbTest {

        public ImsTaskTests() {
            SqlHelperFactory.Create().ExecuteNonQuery(@"delete from imstask;
                insert into imstask (id, scheduleDate, planQty, completedQty, length, width1, thickness) values
                (4, '2026-12-02', 10, 0, 6000, 1150, 50), (3, '2026-12-02', 10, 9, 0, 0, 0),
                (2, '2026-12-01', 5, 5, 0, 0, 0), (1, '2026-12-03', 8, 1, 0, 0, 0);");
        }

        [Fact]
        public void ImportableTasksAndCompletedQty() {
            // Task 2 is fully completed (5 of 5) and left out. The rest come in scheduleDate
            // order, with 3 ahead of 4 on their shared date.
            Assert.Equal(new long[] { 3, 4, 1 }, DbManager.ImsTask.GetImportable().Select(x => x.Id));
            // A zero quantity is rejected. Adding 1 brings task 3 to 10 of 10, which drops it from
            // the importable list, and the quoted time text is stored unchanged.
            Assert.False(DbManager.ImsTask.AddCompletedQty(3, 0, "x"));
            Assert.True(DbManager.ImsTask.AddCompletedQty(3, 1, "2026-12-13 'night'"));
            var task = DbManager.ImsTask.GetById(3);
            Assert.Equal(10, task.completedQty);
            Assert.Equal("2026-12-13 'night'", task.completedTime);
            Assert.Equal(new long[] { 4, 1 }, DbManager.ImsTask.GetImportable().Select(x => x.Id));
            Assert.Equal("6000×1150×50", DbManager.ImsTask.GetById(4).spec);
        }

        [Fact]
        public void DisplayTexts() {
            var task = new ImsTask { planQty = 2, completedQty = 3, pipeCount = -1, hasMaleGroove = 1, isRockWool = 0, rockWoolDensity = 120.5, centerReinforcementQty = 4, topGlassMagnesium = "A" };
            // waitQty gives 0, not -1, when completed (3) exceeds planned (2). A pipe count of -1
            // and a null glass string both display as 未知.
            Assert.Equal(0, task.waitQty);
            Assert.Equal("未知", task.pipeCountText);
            Assert.Equal("是", task.hasMaleGrooveText);
            Assert.Equal("否", task.isRockWoolText);
            Assert.Equal("120.5", task.rockWoolDensityText);
            Assert.Equal("4", task.centerReinforcementQtyText);
            Assert.Equal("未知", task.bottomGlassMagnesiumText);
            Assert.Equal("A", task.topGlassMagnesiumText);
        }
    }
}
