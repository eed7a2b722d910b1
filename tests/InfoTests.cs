/*
 * Covers add, lookup by id or length, update and delete for the BmmInfo, YmInfo and BmWidth
 * repositories. Each test starts from empty bmminfo, yminfo and bmwidthrule tables.
 */
using System.Linq;
using Com.Welrivex.Db;
using Xunit;

namespace Com.Welrivex.Db.Tests {
    public class InfoTests : DbTest {

        public InfoTests() {
            SqlHelperFactory.Create().ExecuteNonQuery("delete from bmminfo; delete from yminfo; delete from bmwidthrule;");
        }

        [Fact]
        public void BellyMoldSizes() {
            var info = new BmmInfo { Length = 3000, Height = 50, UseFlag = 1 };
            // Add fills in info.Id, which the later GetById, Update and Delete calls rely on.
            Assert.True(DbManager.BmmInfo.Add(info));
            DbManager.BmmInfo.Add(new BmmInfo { Length = 2000 });
            Assert.Equal(2, DbManager.BmmInfo.GetByList().Count);
            // GetByLength matches the row with length 3000, not the second row with length 2000.
            Assert.Equal(info.Id, DbManager.BmmInfo.GetByLength(3000).Id);
            info.Height = 75;
            Assert.True(DbManager.BmmInfo.Update(info));
            Assert.Equal(75, DbManager.BmmInfo.GetById(info.Id).Height);
            Assert.True(DbManager.BmmInfo.Delete(info.Id));
            // GetById returns null for a missing id rather than throwing.
            Assert.Null(DbManager.BmmInfo.GetById(info.Id));
        }

        [Fact]
        public void DomainMoldSizes() {
            var info = new YmInfo { Length = 3000, Width = 1150, Height = 50, UseFlag = 1 };
            Assert.True(DbManager.YmInfo.Add(info));
            DbManager.YmInfo.Add(new YmInfo { Length = 2000 });
            Assert.Equal(2, DbManager.YmInfo.GetByList().Count);
            Assert.Equal(1150, DbManager.YmInfo.GetByLength(3000).Width);
            info.Width = 1200;
            Assert.True(DbManager.YmInfo.Update(info));
            Assert.Equal(1200, DbManager.YmInfo.GetById(info.Id).Width);
            Assert.True(DbManager.YmInfo.Delete(info.Id));
            // After deletion GetByLength returns null, so callers of the length lookup must handle
            // a missing size.
            Assert.Null(DbManager.YmInfo.GetByLength(3000));
        }

        [Fact]
        public void BellyMoldWidthRules() {
            var rule = new BmWidthRule { minWidth = 900, maxWidth = 1000, bmWidth = 950, state = 0 };
            Assert.True(DbManager.BmWidth.Add(rule));
            // stateName is derived from state: 0 reads 使用 and 1 reads 禁用.
            Assert.Equal("使用", DbManager.BmWidth.GetById(rule.Id).stateName);
            rule.state = 1;
            rule.maxWidth = 1100;
            Assert.True(DbManager.BmWidth.Update(rule));
            // Single also asserts that the update did not add a second rule.
            var read = DbManager.BmWidth.GetAll().Single();
            Assert.Equal(1100, read.maxWidth);
            Assert.Equal("禁用", read.stateName);
            Assert.True(DbManager.BmWidth.Delete(rule.Id));
            Assert.Null(DbManager.BmWidth.GetById(rule.Id));
        }
    }
}
