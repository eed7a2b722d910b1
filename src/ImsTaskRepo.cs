/*
 * Lists imstask production tasks that still have quantity outstanding and adds finished quantities
 * to a task, all through the helper from SqlHelperFactory.Create().
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Com.Welrivex.Db
{
    /// <summary>
    /// 生产任务repo
    /// </summary>
    public class ImsTaskRepo
    {
        /// <summary>
        /// 获取可以导入的数据
        /// 计划完成数大于实际完成数的数据
        /// </summary>
        /// <returns></returns>
        public List<ImsTask> GetImportable()
        {
            // For example, planQty 10 with completedQty 7 leaves 3 and is listed, while 10 of 10
            // is not; results are ordered by scheduleDate, then id.
            string sql = @"select * from imstask
                where planQty - completedQty > 0
                order by scheduleDate, id";
            return SqlHelperFactory.Create().GetList<ImsTask>(sql).ToList();
        }

        public ImsTask GetById(long id)
        {
            string sql = $"select * from imstask where id = {id}";
            return SqlHelperFactory.Create().GetList<ImsTask>(sql).FirstOrDefault();
        }

        public bool AddCompletedQty(long id, int qty, string completedTime)
        {
            if (qty <= 0)
            {
                // Zero or negative quantities return false without touching the database.
                return false;
            }
            string updateTime = DateTime.Now.ToString();
            // A null time becomes an empty string, and single quotes are doubled so the text stays
            // inside the quoted SQL literal.
            string safeCompletedTime = (completedTime ?? string.Empty).Replace("'", "''");
            // The database adds to the stored value instead of writing a total computed here; for
            // example, 7 plus 3 gives 10.
            string sql = $@"update imstask set completedQty = completedQty + {qty},
                completedTime = '{safeCompletedTime}', updateTime = '{updateTime}'
                where id = {id}";
            return SqlHelperFactory.Create().ExecuteNonQuery(sql) > 0;
        }
    }
}
