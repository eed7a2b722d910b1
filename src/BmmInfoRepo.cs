/*
 * Reads and writes bmminfo rows, each holding a length, a height and a use flag, through the
 * helper from SqlHelperFactory.Create(). Add gives each record a YitIdHelper id before inserting,
 * and every write reports success as at least one affected row.
 */
using System.Collections.Generic;
using System.Linq;
using Yitter.IdGenerator;

namespace Com.Welrivex.Db
{
    /// <summary>
    /// 底膜信息
    /// </summary>
    public class BmmInfoRepo
    {
        /// <summary>
        /// 根据获取全部数据
        /// </summary>
        /// <returns></returns>
        public List<BmmInfo> GetByList()
        {
            string sql = "select * from bmminfo";
            return SqlHelperFactory.Create().GetList<BmmInfo>(sql).ToList();
        }

        public BmmInfo GetById(long id)
        {
            string sql = $"select *  from bmminfo where id = {id}";
            // No matching id gives null from FirstOrDefault.
            return SqlHelperFactory.Create().GetList<BmmInfo>(sql).FirstOrDefault();
        }
        public BmmInfo GetByLength(int length)
        {
            string sql = $"select *  from bmminfo where length = {length}";
            // If several rows share the length, the first one returned is used; no match gives
            // null.
            return SqlHelperFactory.Create().GetList<BmmInfo>(sql).FirstOrDefault();
        }
        /// <summary>
        /// 更新
        /// </summary>
        /// <param name="l"></param>
        /// <returns></returns>
        public bool Update(BmmInfo l)
        {
            // All three columns are overwritten from l and matched by l.Id; false if no row has
            // that id.
            string sql = $"update bmminfo set length = {l.Length},height ={l.Height},useFlag = {l.UseFlag} where id = {l.Id}";
            return SqlHelperFactory.Create().ExecuteNonQuery(sql) > 0;
        }

        /// <summary>
        /// 插入
        /// </summary>
        /// <param name="l"></param>
        /// <returns></returns>
        public bool Add(BmmInfo l)
        {
            // The new id is written back into l, so the caller can use it after a successful
            // insert.
            l.Id = YitIdHelper.NextId();
            string sql = $@"insert into bmminfo(id,length,height,useFlag) values 
                    ({l.Id},{l.Length},{l.Height},{l.UseFlag})";
            return SqlHelperFactory.Create().ExecuteNonQuery(sql) > 0;
        }

        /// <summary>
        /// 删除
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public bool Delete(long id)
        {
            string sql = $"delete from bmminfo where id = {id}";
            return SqlHelperFactory.Create().ExecuteNonQuery(sql) > 0;
        }
    }
}
