/*
 * Data class with its own Id rather than inheriting BaseEntity, plus BatchId, SerialNo, State and
 * CreateTime.
 */
using System;

namespace Com.Welrivex.Db {
    public class MainOp {

        public long Id { get; set; }

        //批次ID
        public long BatchId { get; set; }
        //流水号
        public int SerialNo { get; set; }
        //状态
        public int State { get; set; }
        //创建时间
        public DateTime CreateTime { get; set; }
    }
}
