/*
 * Reads and writes tbmop rows: counts of rows below the success state, maximum serialNo and slId
 * values, lookups by id or state, state updates and deletes. Batch inserts and multi-id state
 * updates run as one transaction through ExecuteTransaction. Single updates and deletes go through
 * ExecuteNonQuery and report whether any row changed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Yitter.IdGenerator;

namespace Com.Welrivex.Db {
    public class TBmOpRepo {

        /// <summary>
        /// 获取未完成的个数
        /// </summary>
        /// <returns></returns>
        public int GetNotFinishCount() {
            // Counts rows whose numeric state is less than TBMState.TBM_SUCESS, so the result
            // depends on the numeric order of the TBMState values.
            var state = (int)TBMState.TBM_SUCESS;
            var sql = $"select count(*) from tbmop where state < {state}";
            return SqlHelperFactory.Create().ExecuteScalar<int>(sql);
        }


        /// <summary>
        /// 获取最大的流水号
        /// </summary>
        /// <returns></returns>
        public int GetMaxSerialNo() {
            var sql = "select max(serialNo) from tbmop ";
            var dval = SqlHelperFactory.Create().ExecuteScalar(sql);
            // max() over an empty table yields SQL NULL, which may arrive as null or as DBNull.
            // Both give 0 here, since DBNull's string form is empty.
            if (dval == null || string.IsNullOrEmpty(dval.ToString())) {
                return 0;
            }
            return Convert.ToInt32(dval);
        }

        /// <summary>
        /// 获取最大的原料ID
        /// </summary>
        /// <returns></returns>
        public int GetMaxSlId() {
            // Same empty-table handling as GetMaxSerialNo: no rows gives 0.
            var sql = "select max(slId) from tbmop ";
            var dval = SqlHelperFactory.Create().ExecuteScalar(sql);
            if (dval == null || string.IsNullOrEmpty(dval.ToString())) {
                return 0;
            }
            return Convert.ToInt32(dval);
        }


        public TBmOp GetById(long Id) {
            // Selects only six columns; the other properties, such as BatchId, SerialNo and
            // cutLength, keep their default of 0.
            string sql = $@"select id,slId,slLength,compentLength,lostFlag,state from tbmop 
                        where id = {Id} ";
            var list = SqlHelperFactory.Create().GetList<TBmOp>(sql);
            if (list == null) {
                return null;
            }
            return list.FirstOrDefault();
        }

        public List<TBmOp> GetByState(int state) {
            // Ordered by id. batchId and serialNo are not selected, so they stay 0 on the returned
            // objects.
            string sql = $@"select id,slId,slLength,cutLength,compentLength,lostFlag,state,createTime from tbmop 
                        where state = {state} order by id";
            return SqlHelperFactory.Create().GetList<TBmOp>(sql).ToList();
        }

        public bool UpdateStateById(long id, int state) {
            string sql = getUpdateStateByIdSql(id, state);
            return SqlHelperFactory.Create().ExecuteNonQuery(sql) > 0;
        }

        public bool UpdateStateByIds(List<long> ids, int state) {
            // With an empty ids list no statement is built, and the result depends on
            // ExecuteTransaction alone.
            var sqls = new List<string>(ids.Count);
            foreach(var id in ids) {
                sqls.Add(getUpdateStateByIdSql(id,state));
            }
            return SqlHelperFactory.Create().ExecuteTransaction(sqls);
        }

        public bool AddList(List<TBmOp> list) {
            var sqls = new List<string>();
            foreach (var item in list) {
                // Each item gets a fresh id written back onto it. createTime is not in the column
                // list, so the table decides its stored value.
                item.Id = YitIdHelper.NextId();
                sqls.Add($@"INSERT INTO tbmop (id, batchId, serialNo, slId, slLength,compentLength,cutLength,lostFlag,state) 
                VALUES ({item.Id}, {item.BatchId}, {item.SerialNo}, {item.SlId}, {item.SlLength}, {item.CompentLength},{item.CutLength},{item.LostFlag}, {item.State});");
            }
            return SqlHelperFactory.Create().ExecuteTransaction(sqls);
        }

        public bool Delete() {
            string sql = "delete from tbmop;";
            // True only when at least one row was removed, so an already empty table gives false.
            return SqlHelperFactory.Create().ExecuteNonQuery(sql)>0;
        }

        public bool DeleteBySerialNo(int serialNo) {
            // Removes every row with this serial number, not just one.
            string sql = $"delete from tbmop where serialNo = {serialNo};";
            return SqlHelperFactory.Create().ExecuteNonQuery(sql)>0;
        }

        /// <summary>
        /// Shared by both update paths, so single and batched updates send identical statements.
        /// </summary>
        private string getUpdateStateByIdSql(long id, int state) {
            return $"update tbmop set state = {state} where id = {id};";
        }
    }
}
