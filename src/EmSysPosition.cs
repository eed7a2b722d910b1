namespace Com.Welrivex.Db
{
    /// <summary>
    /// 系统运行位置
    /// </summary>
    public enum EmSysPosition
    {
        /// <summary>
        /// 主工位
        /// </summary>
        MAIN,
        /// <summary>
        /// 底模
        /// </summary>
        BBM,
        /// <summary>
        /// The config text for this value is "TOP", as mapped in SysParam.SysPosition.
        /// </summary>
        TOP,
        /// <summary>
        /// 第三条生产线
        /// </summary>
        TBM,
        /// <summary>
        /// 贴保护膜
        /// </summary>
        MD 
    }
}
