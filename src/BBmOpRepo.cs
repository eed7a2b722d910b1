/*
 * Reads and writes rows of the bbmop table, which follow the EmBmOpState stages, by building SQL
 * text and running it through a helper from SqlHelperFactory.Create(), which is called anew in
 * every method. The maximum serial, cap and flow numbers are read with ExecuteScalar, and an empty
 * result becomes 0. AddList gives each item a YitIdHelper id before building its insert. Multi-row
 * writes go to ExecuteTransaction as one list of statements. Single and batch state updates share
 * getUpdateStateByIdSql.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Yitter.IdGenerator;

namespace Com.Welrivex.Db
{
    /// <summary>
    /// 底模操作
    /// </summary>
    public class BBmOpRepo
    {
        /// <summary>
        /// 获取未完成数量
        /// </summary>
        /// <returns></returns>
        public int GetNotFinishCount()
        {
            // Counts rows still before the cap-finished stage; rows at PutFinish are not counted
            // as unfinished.
            int state = (int)EmBmOpState.CapFinish;
            // With CapFinish equal to 4, rows in states -1 (WaitSlCap) through 3 (CapIng) are
            // counted, and a row at 4 or 5 is not.
            string sql = $"select count(*) from bbmop where state < {state}";
            return SqlHelperFactory.Create().ExecuteScalar<int>(sql);
        }
        /// <summary>
        /// 获取底模序列号(记底膜为1)
        /// </summary>
        /// <returns></returns>
        public int GetMaxSerialNo()
        {
            string sql = $"select max(serialNo) from bbmop ";
            // On an empty table MAX yields NULL, which arrives as null or as a value whose text is
            // empty; both cases return 0 below.
            object v = SqlHelperFactory.Create().ExecuteScalar(sql);
            //如果为空，初始为0
            if (v == null || string.IsNullOrEmpty(v.ToString()))
            {
                return 0;
            }
            return Convert.ToInt32(v);
        }

        /// <summary>
        /// 获得最大的下芯序号
        /// </summary>
        /// <returns></returns>
        public int GetMaxCapId()
        {
            string sql = $"select max(capId) from bbmop ";
            // Same rule as GetMaxSerialNo: no rows, or only NULL capId values, give 0.
            object v = SqlHelperFactory.Create().ExecuteScalar(sql);
            //如果为空，初始为0
            if (v == null || string.IsNullOrEmpty(v.ToString()))
            {
                return 0;
            }
            return Convert.ToInt32(v);
        }

        /// <summary>
        /// 获得最大的素流序号
        /// </summary>
        /// <returns></returns>
        public int GetMaxSlId()
        {
            string sql = $"select max(slId) from bbmop ";
            // Same rule for slId; for example, rows with slId 3 and 7 give 7, and no rows give 0.
            object v = SqlHelperFactory.Create().ExecuteScalar(sql);
            //如果为空，初始为0
            if (v == null || string.IsNullOrEmpty(v.ToString()))
            {
                return 0;
            }
            return Convert.ToInt32(v);
        }

        /// <summary>
        /// 根据数据库自动ID获取
        /// </summary>
        /// <param name="Id"></param>
        /// <returns></returns>
        public BBmOp GetById(long Id)
        {
            // Only id, slId, capId and state are selected, so the other properties of the returned
            // BBmOp keep their default values.
            string sql = $@"select id,slId,capId,state from bbmop 
                        where id = {Id} ";
            //该表是动态拼接下芯条目生成，存在id重复问题
            IEnumerable<BBmOp> bbmOps = SqlHelperFactory.Create().GetList<BBmOp>(sql);
            if (bbmOps == null)
            {
                return null;
            }
            // When several rows share the id, the first row the query returns is used; no match
            // gives null.
            return bbmOps.FirstOrDefault();
        }

        /// <summary>
        /// 获取合流工位状态的数据
        /// </summary>
        /// <param name="state"></param>
        /// <returns></returns>
        public List<BBmOp> GetByState(int state)
        {
            // Rows are sorted by id ascending; ids are assigned from YitIdHelper in AddList.
            string sql = $@"select id,slId,slLength,cutLength,compentLength,lostFlag,capId,capCount,state,createTime from bbmop 
                        where state = {state} order by id";
            return SqlHelperFactory.Create().GetList<BBmOp>(sql).ToList();
        }

        /// <summary>
        /// 根据下芯序号获取下芯状态bbmop信息
        /// </summary>
        /// <param name="capId"></param>
        /// <returns></returns>
        public List<BBmOp> GetListByCapId(int capId)
        {
            // A capId can match several rows, so a list is returned, with only these five columns
            // filled on each item.
            string sql = $@"select id,capId,capCount,compentLength,state from bbmop 
                        where capId = {capId}";
            return SqlHelperFactory.Create().GetList<BBmOp>(sql).ToList();
        }

        /// <summary>
        /// 根据工位状态id 修改
        /// </summary>
        /// <param name="id"></param>
        /// <param name="state"></param>
        /// <returns></returns>
        public bool UpdateStateById(long id, int state)
        {
            string sql = getUpdateStateByIdSql(id, state);
            // True only when a row had that id; an unknown id gives false without an error.
            return SqlHelperFactory.Create().ExecuteNonQuery(sql) > 0;
        }

        public bool UpdateStateByIds(List<long> ids, int state)
        {
            // One update statement per id is queued, and all of them go to ExecuteTransaction in a
            // single call instead of separate ExecuteNonQuery calls.
            var strs = new List<string>(ids.Count);
            foreach (var id in ids)
            {
                strs.Add(getUpdateStateByIdSql(id, state));
            }
            return SqlHelperFactory.Create().ExecuteTransaction(strs);
        }

        

        public bool AddList(List<BBmOp> list)
        {
            var strs = new List<string>();
            foreach (var item in list)
            {
                // Each item gets a new id written back to the caller's object, so after the call
                // the list holds the ids that were inserted.
                item.Id = YitIdHelper.NextId();
                // createTime is not in the column list, unlike the insert in MainOpRepo.AddList.
                strs.Add($@"INSERT INTO bbmop (id, batchId, serialNo, slId, slLength,compentLength,cutLength,lostFlag, capId, capCount,state) 
                VALUES ({item.Id}, {item.BatchId}, {item.SerialNo}, {item.SlId}, {item.SlLength}, {item.CompentLength},{item.CutLength},{item.LostFlag}, 
                {item.CapId}, {item.CapCount}, {item.State});");
            }
            return SqlHelperFactory.Create().ExecuteTransaction(strs);
        }

        /// <summary>
        /// 全部删除
        /// </summary>
        /// <returns></returns>
        public bool Delete()
        {
            // Removes every row; returns false when the table was already empty, since no rows are
            // affected.
            string sql = $"delete from bbmOp;";
            return SqlHelperFactory.Create().ExecuteNonQuery(sql) > 0;
        }

        /// <summary>
        /// 根据序号删除
        /// </summary>
        /// <param name="serialNo"></param>
        /// <returns></returns>
        public bool DeleteBySerialNo(int serialNo)
        {
            // Every row with this serial number is removed, however many there are.
            string sql = $"delete from bbmOp where serialNo = {serialNo};";
            return SqlHelperFactory.Create().ExecuteNonQuery(sql) > 0;
        }

        /// <summary>
        /// 获取修改bbmop 状态语句
        /// </summary>
        /// <param name="id"></param>
        /// <param name="state"></param>
        /// <returns></returns>
        private string getUpdateStateByIdSql(long id, int state)
        {
            // Shared by UpdateStateById and UpdateStateByIds, so a single update and a batch
            // update produce the same statement text.
            return $"update bbmop set state = {state} where id = {id};";
        }
        
    }
}
