namespace Com.Welrivex.Db
{
    /// <summary>
    /// 系统运行模式
    /// </summary>
    public enum EmSysRunModel
    {
        /// <summary>
        /// Only these three modes exist, and both Dev and Test use the "Dev" database connection.
        /// </summary>
        Dev,
        Test,
        Prod
    }
}
