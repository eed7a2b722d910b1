/*
 * Reads and writes batch rows. Each call builds its SQL text with the values inlined and runs it
 * through a helper from SqlHelperFactory.Create(). Add assigns a YitIdHelper id before inserting.
 * UpdateBegin and UpdateEnd set the state and stamp the local time. Delete and DeleteById clear
 * batch rows together with their bbmop, tbmop and mainop rows in one transaction, so the child
 * tables are emptied along with their batch.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Yitter.IdGenerator;

namespace Com.Welrivex.Db {
    public class BatchRepo {

        /// <summary>
        /// 获取当前批次
        /// </summary>
        /// <returns></returns>
        public Batch GetByCur() {
            // Takes the first row of an unfiltered, unordered select, so "current" is whichever
            // row the database returns first; an empty table gives null.
            return GetByList().FirstOrDefault();
        }


        public List<Batch> GetByList() {
            string sql = "select * from batch";
            return SqlHelperFactory.Create().GetList<Batch>(sql).ToList();
        }


        public List<Batch> GetListByState(int state) {
            string sql = $"select * from batch where state = {state}";
            return SqlHelperFactory.Create().GetList<Batch>(sql).ToList();
        }


        public Batch GetById(long id) {
            string sql = $"select *  from batch where id = {id}";
            // FirstOrDefault gives null when no row has this id.
            return SqlHelperFactory.Create().GetList<Batch>(sql).FirstOrDefault();
        }


        /// <summary>
        /// 更新开始时间
        /// </summary>
        /// <returns></returns>
        public bool UpdateBegin(long id) {
            // Stored as text from DateTime.Now.ToString(), so its format follows the current
            // culture.
            var beginTime = DateTime.Now.ToString();
            var state = (int)EmBatchState.Prod;
            // Sets the state to EmBatchState.Prod in the same statement as beginTime; true only if
            // a row changed, so an unknown id gives false.
            string sql = $"update batch set state = {state},beginTime = '{beginTime}' where id = {id} ";
            return SqlHelperFactory.Create().ExecuteNonQuery(sql) > 0;
        }

        /// <summary>
        /// 更新结束时间
        /// </summary>
        /// <returns></returns>
        public bool UpdateEnd(long id) {
            var endTime = DateTime.Now.ToString();
            var state = (int)EmBatchState.Finish;
            string sql = $"update batch set state = {state},endTime = '{endTime}' where id = {id} ";
            return SqlHelperFactory.Create().ExecuteNonQuery(sql) > 0;
        }

        /// <summary>
        /// 更新
        /// </summary>
        /// <returns></returns>
        public bool Update(Batch batch) {
            // Writes the size, count, MaleFlag, Content and State columns only; imstaskId,
            // completeQty and the time columns keep their stored values, and completeQty changes
            // only through UpdateCompleteQty.
            string sql = $@"update batch set productLength = {batch.ProductLength},productWidth = {batch.ProductWidth},
                productHeight = {batch.ProductHeight},productCount = {batch.ProductCount},maleFlag = {batch.MaleFlag},
                content = '{batch.Content}',state = {batch.State}
                where id = {batch.Id} ";
            return SqlHelperFactory.Create().ExecuteNonQuery(sql) > 0;
        }


        /// <summary>
        /// 添加
        /// </summary>
        /// <returns></returns>
        public bool Add(Batch batch) {
            // Replaces any Id on the argument, so the caller can read the stored id after the
            // call.
            batch.Id = YitIdHelper.NextId();
            // Content and CreateTime are written inside quotes as text; every other value is
            // written as a bare number.
            string sql = string.Format(@"insert into batch(id,imstaskId,productLength,productWidth,productHeight,productCount,
                    completeQty,maleFlag,content,state,createTime) values 
                    ({0},{1},{2},{3},{4},{5},
                    {6},{7},'{8}',{9},'{10}')", batch.Id, batch.ImstaskId, batch.ProductLength, batch.ProductWidth, batch.ProductHeight, batch.ProductCount,
                    batch.CompleteQty, batch.MaleFlag, batch.Content, batch.State, batch.CreateTime);
            return SqlHelperFactory.Create().ExecuteNonQuery(sql) > 0;
        }


        /// <summary>
        /// 更新产量
        /// </summary>
        /// <returns></returns>
        public bool UpdateCompleteQty(long id, int completeQty) {
            string sql = $"update batch set completeQty = {completeQty} where id = {id} ";
            return SqlHelperFactory.Create().ExecuteNonQuery(sql) > 0;
        }

        /// <summary>
        /// The four deletes run in one transaction, so either all four tables are cleared or, if
        /// the transaction fails, none of them.
        /// </summary>
        public bool Delete() {
            var sqls = new List<string>();
            sqls.Add("delete from batch;");
            sqls.Add("delete from bbmop;");
            sqls.Add("delete from tbmop;");
            sqls.Add("delete from mainop;");
            return SqlHelperFactory.Create().ExecuteTransaction(sqls);
        }

        /// <summary>
        /// The same four tables as Delete, limited to one batch: the batch row by id and its child
        /// rows by batchId.
        /// </summary>
        public bool DeleteById(long id) {
            var sqls = new List<string>();
            sqls.Add($"delete from batch where id = {id};");
            sqls.Add($"delete from bbmop where batchId = {id};");
            sqls.Add($"delete from tbmop where batchId = {id};");
            sqls.Add($"delete from mainop where batchId = {id};");
            return SqlHelperFactory.Create().ExecuteTransaction(sqls);
        }
    }
}
