namespace Com.Welrivex.Db
{
    /// <summary>
    /// 顶模状态
    /// </summary>
    public enum TBMState
    {
        /// <summary>
        /// 成功
        /// </summary>
        TBM_SUCESS = 1
    }
}
