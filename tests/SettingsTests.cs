/*
 * Tests settings persistence: SysParam values written and read back through appSettings, the
 * fallback for unreadable run mode and position, how the run mode chooses a database, and
 * ParamJsonRepo's JSON file, including its backup of a corrupt file. The class does not derive
 * from DbTest, so no schema or cleanup runs first. Tests that change the run mode restore Dev in
 * finally, because the value is saved in the config file and later tests would read it.
 */
using System.IO;
using System.Linq;
using Com.Common;
using Com.Welrivex.Db;
using Xunit;

namespace Com.Welrivex.Db.Tests {
    public class SettingsTests {

        [Fact]
        public void SysParamReadsBackEverySetting() {
            try {
                foreach (EmSysRunModel model in System.Enum.GetValues(typeof(EmSysRunModel))) {
                    SysParam.SysRunModel = model;
                    Assert.Equal(model, SysParam.SysRunModel);
                }
                foreach (EmSysPosition position in System.Enum.GetValues(typeof(EmSysPosition))) {
                    SysParam.SysPosition = position;
                    Assert.Equal(position, SysParam.SysPosition);
                }
                // Writing raw text under the property names shows that SysParam reads those
                // appSettings keys. Text it does not recognize gives Dev and MAIN.
                AppConfigHelper.SetValueByKey(nameof(SysParam.SysRunModel), "unknown");
                AppConfigHelper.SetValueByKey(nameof(SysParam.SysPosition), "bbm");
                Assert.Equal(EmSysRunModel.Dev, SysParam.SysRunModel);
                Assert.Equal(EmSysPosition.MAIN, SysParam.SysPosition);

                SysParam.SysUpdateUrl = "http://127.0.0.1:9000/u";
                SysParam.OpcUrl = "opc.tcp://127.0.0.1:4841";
                SysParam.BBmPlcIp = "127.0.0.2";
                SysParam.TBmPlcIp = "127.0.0.3";
                SysParam.BBmStart = true;
                SysParam.ProductInterval = 1; SysParam.RemainBmmMinLength = 2; SysParam.ProductLength = 3;
                SysParam.ProductWidth = 4; SysParam.BBmLength = 5; SysParam.BBmWidth = 6; SysParam.BBmHeight = 7;
                SysParam.BBmCutMinLength = 8; SysParam.BBmRemainLength = 9; SysParam.BBmCapMaxLength = 10;
                SysParam.CompentCapFirstMaxLength = 11; SysParam.BBmLostSuperLength = 12;
                Assert.Equal("http://127.0.0.1:9000/u", SysParam.SysUpdateUrl);
                Assert.Equal("opc.tcp://127.0.0.1:4841", SysParam.OpcUrl);
                Assert.Equal("127.0.0.2", SysParam.BBmPlcIp);
                Assert.Equal("127.0.0.3", SysParam.TBmPlcIp);
                Assert.True(SysParam.BBmStart);
                // The twelve numeric settings are written as 1 to 12 and compared in the same
                // order, so two swapped keys would show as out of sequence.
                Assert.Equal(Enumerable.Range(1, 12), new[] { SysParam.ProductInterval, SysParam.RemainBmmMinLength, SysParam.ProductLength,
                    SysParam.ProductWidth, SysParam.BBmLength, SysParam.BBmWidth, SysParam.BBmHeight, SysParam.BBmCutMinLength,
                    SysParam.BBmRemainLength, SysParam.BBmCapMaxLength, SysParam.CompentCapFirstMaxLength, SysParam.BBmLostSuperLength });
            } finally {
                SysParam.SysRunModel = EmSysRunModel.Dev;
            }
        }

        [Fact]
        public void RunModeChoosesDatabase() {
            try {
                SysParam.SysRunModel = EmSysRunModel.Dev;
                var marker = "create table if not exists dev_marker (id integer)";
                // The marker table is created under Dev. Test sees it (count 1), so Test and Dev
                // share a database; Prod sees none, so it uses another one.
                SqlHelperFactory.Create().ExecuteNonQuery(marker);
                var sql = "select count(*) from sqlite_master where name = 'dev_marker'";
                SysParam.SysRunModel = EmSysRunModel.Test;
                Assert.Equal(1, SqlHelperFactory.Create().ExecuteScalar<int>(sql));
                SysParam.SysRunModel = EmSysRunModel.Prod;
                Assert.Equal(0, SqlHelperFactory.Create().ExecuteScalar<int>(sql));
            } finally {
                SysParam.SysRunModel = EmSysRunModel.Dev;
            }
        }

        [Fact]
        public void ParamJson() {
            // File.Delete does not throw when the file is absent, so the test starts with no file
            // and no backup, whatever ran before.
            File.Delete(ParamJsonRepo.FilePath);
            File.Delete(ParamJsonRepo.FilePath + ".bak");
            ParamJsonRepo.EnsureFile();
            Assert.Empty(ParamJsonRepo.GetKeys());
            // With no stored key, GetValue returns the fallback passed in, whose DelayTime is 60.
            Assert.Equal(60, ParamJsonRepo.GetValue(IdHelper.BBM_DelayTime_Key, new BBM_DelayTimeParam()).DelayTime);

            ParamJsonRepo.SetValue(IdHelper.BBM_DelayTime_Key, new BBM_DelayTimeParam { DelayTime = 90 });
            ParamJsonRepo.SetValue("count", 3);
            // Setting count twice overwrites it, leaving one key with value 4.
            ParamJsonRepo.SetValue("count", 4);
            Assert.Equal(90, ParamJsonRepo.GetValue<BBM_DelayTimeParam>(IdHelper.BBM_DelayTime_Key).DelayTime);
            Assert.True(ParamJsonRepo.TryGetValue("count", out int count));
            Assert.Equal(4, count);
            // Reading the int stored under count as BBM_DelayTimeParam returns false instead of
            // throwing.
            Assert.False(ParamJsonRepo.TryGetValue("count", out BBM_DelayTimeParam _));
            // Keys are listed in the order they were first set.
            Assert.Equal(new[] { IdHelper.BBM_DelayTime_Key, "count" }, ParamJsonRepo.GetKeys());

            Assert.True(ParamJsonRepo.Remove("count"));
            Assert.False(ParamJsonRepo.Remove("count"));
            Assert.False(ParamJsonRepo.ContainsKey("count"));
            Assert.True(ParamJsonRepo.ContainsKey(IdHelper.BBM_DelayTime_Key));

            // A corrupt file reads as having no keys, and its text is kept in the .bak file.
            File.WriteAllText(ParamJsonRepo.FilePath, "{ broken");
            Assert.Empty(ParamJsonRepo.GetKeys());
            Assert.Equal("{ broken", File.ReadAllText(ParamJsonRepo.FilePath + ".bak"));
        }
    }
}
