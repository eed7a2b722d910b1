namespace Com.Welrivex.Db
{
    /// <summary>
    /// 底模通讯状态
    /// </summary>
    public enum EmBmOpState
    {
        /// <summary>
        /// A negative value, so it sorts below Init and still counts as unfinished in
        /// GetNotFinishCount, which uses state &lt; CapFinish.
        /// </summary>
        WaitSlCap= -1,
        /// <summary>
        /// 未动作
        /// </summary>
        Init = 0,
        /// <summary>
        /// 流进行
        /// </summary>
        SlIng = 1,
        /// <summary>
        /// 流结束
        /// </summary>
        SlFinish = 2,
        /// <summary>
        /// 下芯进行
        /// </summary>
        CapIng = 3,
        /// <summary>
        /// 下芯结束
        /// 
        /// 用于标记主线生成的条目下芯结束
        /// 这些条目的下芯已经在plc生成
        /// </summary>
        CapFinish = 4,
        /// <summary>底膜数据放回结束
        /// 
        /// 用于在生成成片输送线时
        /// </summary>
        PutFinish = 5
    }
}
