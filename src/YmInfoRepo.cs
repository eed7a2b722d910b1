/*
 * Reads and writes yminfo rows, building the SQL text for each call and running it through
 * SqlHelperFactory. Add assigns a YitIdHelper id before inserting, and writes return true when at
 * least one row was affected.
 */
using System.Collections.Generic;
using System.Linq;
using Yitter.IdGenerator;

namespace Com.Welrivex.Db {
    public class YmInfoRepo {

        public List<YmInfo> GetByList() {
            string sql = "select * from yminfo";
            return SqlHelperFactory.Create().GetList<YmInfo>(sql).ToList();
        }


        public YmInfo GetById(long id) {
            string sql = $"select *  from yminfo where id = {id}";
            // Null when no row has this id.
            return SqlHelperFactory.Create().GetList<YmInfo>(sql).FirstOrDefault();
        }


        public YmInfo GetByLength(int length) {
            string sql = $"select *  from yminfo where length = {length}";
            // Exact length match. When several rows share that length, the first row returned is
            // used; no match gives null.
            return SqlHelperFactory.Create().GetList<YmInfo>(sql).FirstOrDefault();
        }


        /// <summary>
        /// 更新
        /// </summary>
        /// <returns></returns>
        public bool Update(YmInfo l) {
            // Rewrites every column except id, matched by Id.
            string sql = $@"update yminfo set length = {l.Length},width = {l.Width},height ={l.Height},useFlag = {l.UseFlag} where id = {l.Id}";
            return SqlHelperFactory.Create().ExecuteNonQuery(sql) > 0;
        }


        /// <summary>
        /// 添加
        /// </summary>
        /// <returns></returns>
        public bool Add(YmInfo l) {
            // Overwrites any Id on the argument, so the caller can read the stored id afterwards.
            l.Id = YitIdHelper.NextId();
            string sql = string.Format(@"insert into yminfo(id,length,width,height,useFlag) values 
                    ({0},{1},{2},{3},{4})", l.Id, l.Length, l.Width, l.Height, l.UseFlag);
            return SqlHelperFactory.Create().ExecuteNonQuery(sql) > 0;
        }


        public bool Delete(long id) {
            // False when no row has this id.
            string sql = $"delete from yminfo where id = {id}";
            return SqlHelperFactory.Create().ExecuteNonQuery(sql) > 0;
        }
    }
}
