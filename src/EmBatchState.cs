namespace Com.Welrivex.Db
{
    /// <summary>
    /// 批次状态
    /// </summary>
    public enum EmBatchState
    {
        /// <summary>
        /// 未生产
        /// </summary>
        Init = 0,
        /// <summary>
        /// 生产中
        /// </summary>
        Prod = 1,
        /// <summary>
        /// 生产完成
        /// </summary>
        Finish = 2 
    }
}
