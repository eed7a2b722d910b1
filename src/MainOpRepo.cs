/*
 * Manages mainop rows, the main-line operation records with batch, serial number, state and
 * creation time, through the helper from SqlHelperFactory.Create(). Reads return lists or the
 * first match. AddList assigns YitIdHelper ids and sends all inserts to ExecuteTransaction. Single
 * and batch state updates share getUpdateStateByIdSql. Deletes can target one id, one serial
 * number or the whole table.
 */
using System.Collections.Generic;
using System.Linq;
using Yitter.IdGenerator;

namespace Com.Welrivex.Db
{
    /// <summary>
    /// 主线操作表
    /// </summary>
    public class MainOpRepo
    {
        /// <summary>
        /// 获取最后一个批次号
        /// </summary>
        /// <returns></returns>
        public int GetTopSerialNo()
        {
            //获取最后一条记录的批次号
            string sql = "SELECT serialNo FROM mainop  ORDER BY id DESC LIMIT 1 ";
            // The serial number comes from the row with the largest id, not from the largest
            // serialNo; for example, ids 5 and 9 with serials 4 and 2 give 2.
            object v = SqlHelperFactory.Create().ExecuteScalar(sql);
            //如果为空，初始创建
            if (v == null || string.IsNullOrEmpty(v.ToString()))
            {
                return 0;
            }
            return System.Convert.ToInt32(v);
        }
        /// <summary>
        /// 获取主线操作记录
        /// </summary>
        /// <returns></returns>
        public List<MainOp> GetAll()
        {
            // Newest id first, unlike the bbmop state query, which sorts ascending.
            string sql = "select id,batchId,serialNo,state,createTime from mainop order by id desc";
            return SqlHelperFactory.Create().GetList<MainOp>(sql).ToList();
        }
        /// <summary>
        /// 根据ID获取
        /// plc端生成的主工位ID也可以重复导致数据错误
        /// 存储在MainQueue类里
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public MainOp GetById(long id)
        {
            string sql = $@"select id,batchId,serialNo,state,createTime from mainop
                        where id = {id} ";
            IEnumerable<MainOp>  m = SqlHelperFactory.Create().GetList<MainOp>(sql);
            if (m == null)
            {
                return null;
            }
            // A duplicated id yields whichever matching row comes first; no match gives null.
            return m.FirstOrDefault() ;
        }

        /// <summary>
        /// 根据序号照直主操作
        /// 序号不统一，一次导入了多个不同类型同个批次的料框
        /// 生成的序号是按照批次生成的
        /// obsolete
        /// </summary>
        /// <param name="serialNo"></param>
        /// <returns></returns>
        public List<MainOp> GetBySerialNo(int serialNo)
        {
            string sql = $@"select id,batchId,serialNo,state,createTime from mainop
                        where serialNo = {serialNo}";
            // Several rows can share a serial number, so every match is returned.
            return SqlHelperFactory.Create().GetList<MainOp>(sql).ToList();
        }
        
        /// <summary>
        /// 根据状态获取数据
        /// </summary>
        /// <param name="state"></param>
        /// <returns></returns>
        public List<MainOp> GetByState(int state)
        {
            string sql = $@"select id,batchId,serialNo,state,createTime from mainop
                        where state = {state}";
            // There is no order clause, so rows come in whatever order the database returns.
            return SqlHelperFactory.Create().GetList<MainOp>(sql).ToList();
        }

        /// <summary>
        /// 根据状态集合修改
        /// </summary>
        /// <param name="id"></param>
        /// <param name="state"></param>
        /// <returns></returns>
        public bool UpdateStateById(long id, int state)
        {
            string sql = getUpdateStateByIdSql(id, state);
            // False when no row has that id.
            return SqlHelperFactory.Create().ExecuteNonQuery(sql) > 0;
        }

        public bool UpdateStateByIds(List<long> ids, int state)
        {
            // Builds one update per id and runs them together through ExecuteTransaction.
            var strs = new List<string>(ids.Count);
            foreach (var id in ids)
            {
                strs.Add(getUpdateStateByIdSql(id, state));
            }
            return SqlHelperFactory.Create().ExecuteTransaction(strs);
        }
     
        /// <summary>
        /// 生成主工位操作记录
        /// </summary>
        /// <param name="list"></param>
        /// <returns></returns>
        public bool AddList(List<MainOp> list)
        {
            var strs = new List<string>();
            foreach (var item in list)
            {
                // Overwrites each item's Id with a fresh one, which the caller sees afterwards.
                item.Id = YitIdHelper.NextId();
                // CreateTime is turned into text by interpolation and its single quotes are
                // doubled, because unlike the other values it is written inside a quoted literal.
                string createTime = $"{item.CreateTime}".Replace("'", "''");
                strs.Add($@"INSERT INTO mainop (id, batchId, serialNo, state, createTime)
                VALUES ({item.Id}, {item.BatchId}, {item.SerialNo}, {item.State}, '{createTime}');");
            }
            return SqlHelperFactory.Create().ExecuteTransaction(strs);
        }

        /// <summary>
        /// 通过ID删除主工位记录
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public bool DeleteById(long id)
        {
            // False when no row has that id.
            string sql = $"delete from mainop where id = {id};";
            return SqlHelperFactory.Create().ExecuteNonQuery(sql) > 0;
        }
        /// <summary>
        /// 根据批次号删除
        /// </summary>
        /// <param name="serialNo"></param>
        /// <returns></returns>
        public bool DeleteBySerialNo(int serialNo)
        {
            string sql = $"delete from mainop where serialNo = {serialNo};";
            // Every row with the serial number is removed; false if none matched.
            return SqlHelperFactory.Create().ExecuteNonQuery(sql) > 0;
        }

        public bool Delete()
        {
            string sql = $"delete from mainop;";
            // Clears the whole table; false when it was already empty.
            return SqlHelperFactory.Create().ExecuteNonQuery(sql) > 0;
        }

        /// <summary>
        /// 获取修改状态sql
        /// </summary>
        /// <param name="id"></param>
        /// <param name="state"></param>
        /// <returns></returns>
        private string getUpdateStateByIdSql(long id, int state)
        {
            // Same statement shape as the bbmop builder, but against mainop.
            return $"update mainop set state = {state} where id = {id};";
        }
    }
}
