/*
 * Keeps the his_ tables as an archive of the live batch, bbmop and tbmop tables. DeleteHis trims
 * old archive entries and then copies all live rows in.
 */
using System.Collections.Generic;
using System.Linq;

namespace Com.Welrivex.Db {
    public class HisBatchRepo {
        public void DeleteHis() {
            // Ids are sorted in descending order and the first 70 are skipped, so the 70 largest
            // ids stay; with 75 entries, the 5 smallest are deleted.
            var hisListAll = GetIdListByAll().Select(x => x.Id).OrderByDescending(x => x).Skip(70).ToList();
            var curIds = DbManager.Batch.GetByList().Select(x => x.Id);//防止当前批次处于历史批次里,如果处于的话删除
            // The live ids are removed from the archive first because AddList copies those same
            // rows in again.
            hisListAll.AddRange(curIds);
            foreach (var id in hisListAll) {
                Delete(id);
            }
            // Runs after the deletes. It copies with SELECT *, so the archive and live tables need
            // matching column layouts. Each Delete above is its own transaction.
            AddList();
        }

        public List<Batch> GetIdListByAll() {
            string sql = "select id from his_batch";
            return SqlHelperFactory.Create().GetList<Batch>(sql).ToList();
        }


        public bool Delete(long id) {
            var sqls = new List<string>();
            sqls.Add($"delete from his_batch where id = {id};");
            sqls.Add($"delete from his_bbmop where batchId = {id};");
            sqls.Add($"delete from his_tbmop where batchId = {id};");
            return SqlHelperFactory.Create().ExecuteTransaction(sqls);
        }

        public bool AddList() {
            var sqls = new List<string>();
            sqls.Add("INSERT INTO his_batch SELECT * FROM batch ;");
            sqls.Add("INSERT INTO his_bbmop SELECT * FROM bbmop ;");
            sqls.Add("INSERT INTO his_tbmop SELECT * FROM tbmop ;");
            return SqlHelperFactory.Create().ExecuteTransaction(sqls);
        }
    }
}
