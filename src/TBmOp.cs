using System;

namespace Com.Welrivex.Db {
    /// <summary>
    /// Same shape as BBmOp without the cap fields. TBmOpRepo.GetById loads only some of these
    /// columns.
    /// </summary>
    public class TBmOp:BaseEntity {
        /// <summary>
        /// 批次Id
        /// </summary>
        public long BatchId { get; set; }

        /// <summary>
        /// 流水号
        /// </summary>
        public int SerialNo { get; set; }

        public int SlId { get; set; }

        /// <summary>
        /// 钢卷长度
        /// </summary>
        public int SlLength { get; set; }

        /// <summary>
        /// 成品顶模长度
        /// </summary>
        public int CompentLength { get; set; }

        /// <summary>
        /// 顶模切割下来的长度
        /// </summary>
        public int CutLength { get; set; }

        /// <summary>
        /// 废料处理标识 0 未处理 1 已处理
        /// </summary>
        public int LostFlag { get; set; }

        /// <summary>
        /// 顶模状态   0 开始  1 成功 2 失败
        /// </summary>
        public int State { get; set; }

        public DateTime CreateTime { get; set; }

        /// <summary>
        /// True only when LostFlag is exactly 1.
        /// </summary>
        public bool IsLost {
            get {
                return LostFlag == 1;
            }
        }

    }
}
