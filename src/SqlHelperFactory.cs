/*
 * Picks the database helper for the current run mode, which is read fresh from SysParam on every
 * call, so each repository call gets its own helper.
 */
using Com.Common;

namespace Com.Welrivex.Db
{
    /// <summary>
    /// 根据系统配置获取数据库助手
    /// </summary>
    public class SqlHelperFactory
    {
        /// <summary>
        /// 根据配置获取不同数据库
        /// </summary>
        /// <returns></returns>
        public static SqlMdHelper Create()
        {
            //兼容开发和测试模式
            if (SysParam.SysRunModel == EmSysRunModel.Dev)
            {
                return SqlMdHelper.Create("Dev");
            }
            else if (SysParam.SysRunModel == EmSysRunModel.Test)
            {
                // Test mode uses the same "Dev" configuration as development.
                return SqlMdHelper.Create("Dev");
            }
            //生产模式
            else
            {
                // Every mode other than Dev and Test lands here.
                return SqlMdHelper.Create("Prod");
            }
        }

      
    }
}
