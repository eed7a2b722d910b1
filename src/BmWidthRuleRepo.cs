/*
 * Reads and writes bmwidthrule rows. Each call builds SQL text and runs it through a helper from
 * SqlHelperFactory.Create(). Reads name the five columns explicitly rather than using select *.
 * Writes report success when at least one row was affected.
 */
using System.Collections.Generic;
using System.Linq;
using Yitter.IdGenerator;

namespace Com.Welrivex.Db {
    public class BmWidthRuleRepo {

        /// <summary>
        /// 根据Id获取腹模宽度规则
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public BmWidthRule GetById(long id) {
            string sql = $"SELECT id, minWidth, maxWidth, bmWidth, state FROM bmwidthrule WHERE id = {id}";
            var list = SqlHelperFactory.Create().GetList<BmWidthRule>(sql);
            // A null list from the helper gives null; otherwise this returns the first match, or
            // null when the id is absent.
            if(list == null) {
                return null;
            }
            return list.FirstOrDefault();
        }

        /// <summary>
        /// 获取所有的腹模宽度规则
        /// </summary>
        /// <returns></returns>
        public List<BmWidthRule> GetAll() {
            string sql = $@"SELECT id, minWidth, maxWidth, bmWidth, state FROM bmwidthrule";
            return SqlHelperFactory.Create().GetList<BmWidthRule>(sql).ToList();
        }


        /// <summary>
        /// 添加腹模宽度规则
        /// </summary>
        /// <returns></returns>
        public bool Add(BmWidthRule l) {
            // The id is generated here and written back onto the argument before the insert, so
            // any Id the caller set is replaced.
            l.Id = YitIdHelper.NextId();
            string sql = $@"INSERT INTO bmwidthrule (id, minWidth, maxWidth, bmWidth, state)
            VALUES ({l.Id}, {l.minWidth},{l.maxWidth},{l.bmWidth}, {l.state})";
            return SqlHelperFactory.Create().ExecuteNonQuery(sql) > 0;
        }


        /// <summary>
        /// 根据Id删除腹模宽度规则
        /// </summary>
        /// <returns></returns>
        public bool Delete(long id) {
            // False when no row has this id.
            string sql = $"DELETE FROM bmwidthrule WHERE id = {id}";
            return SqlHelperFactory.Create().ExecuteNonQuery(sql) > 0;
        }


        /// <summary>
        /// 更新腹模宽度规则
        /// </summary>
        /// <returns></returns>
        public bool Update(BmWidthRule l) {
            // Rewrites all four value columns of the row matched by Id; the id itself is never
            // changed.
            string sql = $@"
            UPDATE bmwidthrule 
            SET minWidth = {l.minWidth},
                maxWidth = {l.maxWidth},
                bmWidth = {l.bmWidth},
                state = {l.state}
            WHERE id = {l.Id}";
            return SqlHelperFactory.Create().ExecuteNonQuery(sql) > 0;
        }

    }
}
