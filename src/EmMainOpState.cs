namespace Com.Welrivex.Db
{
    /// <summary>
    /// 主线操作状态
    /// </summary>
    public enum EmMainOpState
    {
        /// <summary>
        /// These values are stored as ints in mainop.state, so they must not be renumbered.
        /// </summary>
        UnHandle = 0,
        Handled = 1
    }
}
